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
		if(GUI.Button(new Rect(600,450,100,100),"Pause")){
			pause=true;
		}
	}
}
