using UnityEngine;

/// <summary>
/// A button on a screen, named as the item ("Play", "Shop", "PAUSE", ...). A click reports it to the
/// screen's manager.
/// </summary>
public class GUIItem : MonoBehaviour {

	public GUIItemsManager _manager;

	void OnMouseDown () {
		if(_manager != null){
			_manager.OnSelectedEvent(this);
		}
	}
}
