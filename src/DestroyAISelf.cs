using UnityEngine;

public class DestroyAISelf : MonoBehaviour {
	private float time;
	public float _timeInterval;
	public bool goToOneDestination;

	// Use this for initialization
	void  Start (){
		if(TimeManagement.instance!=null){
			time=TimeManagement.instance.timeInPlayingMode;
		}
	}
	
	// Update is called once per frame
	void  Update (){
		// Destroys the whole group after _timeInterval seconds; that value has to be set in the
		// inspector, since it defaults to 0.
		if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval){
			
			Destroy(gameObject);
		}
	
	}
}
