using UnityEngine;

/// <summary>
/// Base of a screen's manager: Init finds the screen manager and hands this manager to the screen's
/// GUIItems, which report their clicks to OnSelectedEvent.
/// </summary>
public class GUIItemsManager : MonoBehaviour {

	protected eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Loading;
	protected ScreenManager _screenManager;

	public void Init () {
		_screenManager = GameObject.Find("Screen Manager").GetComponent<ScreenManager>();
		foreach(Transform child in transform){
			GUIItem item = child.GetComponent<GUIItem>();
			if(item != null){
				item._manager = this;
			}
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
	}

	public virtual void OnSelectedEvent (GUIItem item) {
	}
}
