using UnityEngine;

public class GUIHandler : MonoBehaviour {
	public bool pause;
	// Use this for initialization
	void  Start (){
		// Collisions between layers 8 and 13 are switched off for the whole physics scene.
		Physics.IgnoreLayerCollision(8,13);
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
	
	void OnGUI(){
		GUI.Button(new Rect(600,450,100,100),"Pause");
		// Set on every OnGUI call whether or not the button is pressed, so pause stays true.
		pause=true;
	}
}
