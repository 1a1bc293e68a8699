/*
 * Fires the throws that a linked AINew has flagged. It requires throwB to be set, the group not to
 * be leaving, and _timeIntervalForThrow to have passed since timeAtCreate.
 */
using UnityEngine;

public class DestroyAIBombCondition : MonoBehaviour {
	public AINew _aiCondition;
	public float time;
	public DestroyAISelf des;
	// Use this for initialization
	void  Start (){
		
	}
	
	// Update is called once per frame
	void  Update (){
		des=GameObject.FindWithTag("AIGROUP").GetComponent<DestroyAISelf>();
		if(TimeManagement.instance.timeInPlayingMode-_aiCondition.timeAtCreate>_aiCondition._timeIntervalForThrow && _aiCondition.throwB==true&& des.goToOneDestination==false){
			
			_aiCondition.throwBomb();
			// Restamping the time spaces out repeated throws.
			_aiCondition.timeAtCreate=TimeManagement.instance.timeInPlayingMode;
		}
	}
}
