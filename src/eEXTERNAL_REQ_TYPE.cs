/// <summary>
/// The requests that the game hands to the device platform.
/// </summary>
public enum eEXTERNAL_REQ_TYPE {
	Send_Score,
	Show_Score,
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Show_FullScreen_Ads,
	InAppConsumable,
	InAppNonConsumable,
	ApplicationQuit
}
