using UnityEngine;

/// <summary>
/// Shows one screen at a time: LoadScreen removes the screen shown and puts in a copy of the screen
/// prefab of that name, which is named "name(Clone)". "mainPage" is shown first.
/// </summary>
public class ScreenManager : MonoBehaviour {

	public GameObject[] _screens;
	public GameObject _currentScreen;

	void Start () {
		LoadScreen("mainPage");
	}

	public void LoadScreen (string name) {
		foreach(GameObject screen in _screens){
			if(screen.name == name){
				Destroy(_currentScreen);
				_currentScreen = Instantiate(screen, Vector3.zero, Quaternion.identity) as GameObject;
			}
		}
	}

	public void pause () {
		_currentScreen.GetComponent<MainScreenGUIItemsManager>().pauseGame();
	}
}
