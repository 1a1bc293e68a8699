/// <summary>
/// A screen's items manager is Settled once Init has handed it to its items.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE {
	Loading,
	Settled
}
