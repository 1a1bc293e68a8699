using UnityEngine;

public class DestroyGui : MonoBehaviour {
	private float time;
	public float _timeinterval=0.5f;
	// Use this for initialization
	void  Start (){
		// Counts time with Time.time, not the play clock, so the GUI still times out while the
		// game is paused.
		time=Time.time;
	}
	
	// Update is called once per frame
	void  Update (){
		if(Time.time-time>_timeinterval){
			
			Destroy(gameObject);
		}
	
	}
}
