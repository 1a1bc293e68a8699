using UnityEngine;

public class FrameRate : MonoBehaviour {
	// Use this for initialization
	void  Start (){
		// Asks the engine to run at 60 frames per second.
		Application.targetFrameRate=60;
	}
	
	// Update is called once per frame
	void  Update (){
	
	}
}
