/*
 * Sends a NavMeshAgent enemy to _target after a delay and raises the flag for a bomb throw. Update
 * mirrors the pause state into the agent's speed and sets the destination once, after
 * _timeinterval seconds of play. When _targetTransform is within 0.5 units of _target, it either
 * spawns a cut mark once for the CUT type, or consumes fire to set throwB and stamp timeAtCreate.
 * DestroyAIBombCondition then calls throwBomb.
 */
using UnityEngine;

public class AINew : MonoBehaviour {
	
	public NavMeshAgent _self;
	public Transform _target;
	public Transform _targetTransform ;
	public Transform _targetNew ;
	public float time;
	public float _timeinterval=8.0f;
	public float _timeIntervalForThrow=2.0f;
	private bool ai;
	public bool fire;
	public Transform _bomb;
	public float timeAtCreate;
	public bool throwB ;
	public static AINew instance;
	public bool throwPersonDestroy ;
	public DestroyAISelf des;
	private float aiGO;
	public Transform _aiTranslate;
	public Transform cutMarkBytrail;
	private float speedOfAI;
	public enum Ai{
		SIMPLE,
		SHOOT,
		CUT
	}
	public Ai AiType;
	private bool cut;
	private float timeTillFire;
	
	void  Start (){
		// Cached so that speed can be restored after a pause sets it to 0.
		speedOfAI=_self.speed;

		if(TimeManagement.instance!=null){
		time=TimeManagement.instance.timeInPlayingMode;
		}
		instance=this;
		aiGO=Random.Range(0,2);
	
	}
	
	
	
	// Update is called once per frame
	void  Update (){
		if(Scoring.instance!=null){
			if(Scoring.instance.pause==true){
				
				_self.speed=0;
			}
			else{
				
				_self.speed=speedOfAI;
			}
		}
		_targetTransform.eulerAngles=new Vector3(0,0,0);
	// The ai flag makes this fire once. With the default of 8, the agent sets off 8 seconds of
	// play after Start.
	if(TimeManagement.instance.timeInPlayingMode-time>_timeinterval && ai==false){
				
				_self.destination=_target.position;
				time=TimeManagement.instance.timeInPlayingMode;
				ai=true;
				
			}
			
			if(Vector3.Distance(_target.position,_targetTransform.position)<0.5f && AiType==Ai.CUT &&cut==false){
				Instantiate(cutMarkBytrail,new Vector3(0.0f,0.0f,0.0f),Quaternion.identity);
				cut=true;
			}
			
			// select Distant
			if(Vector3.Distance(_target.position,_targetTransform.position)<0.5f && fire==true && TimeManagement.instance.timeInPlayingMode-timeAtCreate>_timeIntervalForThrow && throwPersonDestroy==false && Scoring.instance.pause==false){
			fire=false;
			timeAtCreate=TimeManagement.instance.timeInPlayingMode;
			print(timeAtCreate);
			throwB=true;
			
			Health.instance.timeAtbombStart=TimeManagement.instance.timeInPlayingMode;
		}
		// aiGO comes from the integer overload of Random.Range, so it is exactly 0 or 1. The slide
		// runs at 8 units per second.
		if(aiGO==0 && des.goToOneDestination){
			
			_aiTranslate.Translate(8*Time.deltaTime,0,0);
		}
		else if(aiGO==1 && des.goToOneDestination){
			
			_aiTranslate.Translate(-8*Time.deltaTime,0,0);
		}
	}
	public void throwBomb(){
			
		Instantiate(_bomb,_targetTransform.position+new Vector3(0,0.5f,0),Quaternion.identity);

	}
	void OnCollisionEnter(Collision other) {
		if(other.collider.tag=="skn"){
			// This destroys only this component, not the GameObject, so Update stops running for
			// it.
			Destroy(this);
		}
		
	}
}
