using UnityEngine;

public class DstroyTime : MonoBehaviour {
	private float time;
	public float _timeInterval=1.0f;
	// Use this for initialization
	void  Start (){
		
		if(TimeManagement.instance!=null){
		time=TimeManagement.instance.timeInPlayingMode;
		}
	}
	
	// Update is called once per frame
	void  Update (){
// Waits until TimeManagement exists; if the instance was missing at Start, time stays at 0.
if(TimeManagement.instance!=null){
		if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval || Scoring.instance.pause==true){
			
			Destroy(transform.gameObject);
		}
	}
	}
}
