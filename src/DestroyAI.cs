/*
 * Removes a spawned object after _timeInterval seconds of play, or at once if the game is paused.
 * For the broken-enemy type, Start first pushes each child that has ground within 1 unit below it
 * outward from the center.
 */
using UnityEngine;

public class DestroyAI : MonoBehaviour {
	private float time;
	public float _timeInterval=1.0f;

	public Obsticals _type;
	
	#region ENUM
	public enum Obsticals{
		_BROKENAI,
		_OTHER

	};
	#endregion

	// Use this for initialization
	void  Start (){
	
		time=TimeManagement.instance.timeInPlayingMode;

		if(_type==Obsticals._BROKENAI){
		foreach (Transform piece in transform) {
		RaycastHit hit;
			if (Physics.Raycast(piece.position, -Vector3.up, out hit,1)) {

			// The force is the offset times 500, so a piece 0.2 units away is pushed with 100.
			piece.rigidbody.AddForce((piece.position-transform.position)*500f);

			
			}
		}
		}
	
	}
	
	// Update is called once per frame
	void  Update (){
		if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval ||  Scoring.instance.pause==true){
			
			Destroy(transform.gameObject);
		}
	
	}
	
	
}
