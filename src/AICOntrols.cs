/*
 * Moves an enemy between ten inspector-assigned waypoint transforms in timed legs, each along a
 * single axis chosen by its current AI type. Update runs a small state machine per type: in STOP
 * it waits _timeInterval seconds of play time, then asks one of the random pickers to put a new
 * target in aiNewPlace and switches to MOVE; in MOVE it steps toward that target at _speed; on
 * arrival it returns to STOP and restarts the clock. The pickers share randomOldValue, so each
 * draw differs from the one before it, whichever picker made it. FOURTH_First and FOURTH_Second
 * hand over to each other after every leg. Once the linked DestroyAISelf sets goToOneDestination,
 * the object slides away sideways in a direction fixed at Start.
 */
using UnityEngine;

public class AICOntrols : MonoBehaviour { 
	private Transform self;
	
	public Transform _firstAiPosition;
	public Transform _secondAiposition;
	public Transform _thirdAiPosition;
	public Transform _fourthAiPosition;
	public Transform _fiveAiPosition;
	public Transform _sixAiPosition;
	public Transform _sevenAiPosition;
	public Transform _eightAiPosition;
	public Transform _nineAiPosition;
	public Transform _tenthAiPosition;

	public float _timeInterval=1.0f;
	private float sign=-1.0f;
	public float _speed=2.0f;
	/// <summary>
	/// Holds 0 or 1, drawn once in Start; it chooses which way the object leaves when
	/// goToOneDestination is set.
	/// </summary>
	private int aiGO;
	public DestroyAISelf des;

	 

	/// <summary>
	/// Each value chooses the axis and the picker that Update uses. FIRST moves on x, SECOND on z
	/// and THIRD on y. The FOURTH and FIVE values move on x or z and switch to another value when a
	/// leg ends.
	/// </summary>
	public enum AI{
		FIRST,
		SECOND,
		THIRD,
		FOURTH_First,
		FOURTH_Second,
		FIVE_First,
		FIVE_Second,
		FIVE_Third,
		NONE,
	}

	public enum AISelected{
		StartPoint,
		StopPointOne,
		StopPointTwo,
		StopPointThree,
		GoLeft,
		GoRight,
		ComeToPlayer,
		ComeBackToPlayer,
		STOP,
		MOVE
	}





	public Transform _aiTranslate;
	

	private bool right;
	/// <summary>
	/// Play-time stamp of the last state change. A STOP phase ends only once play time exceeds this
	/// stamp by _timeInterval.
	/// </summary>
	private float time;
	public AI _AiType;
	public AISelected _AiWork;
	private int aiRandomDirectionValue;
	/// <summary>
	/// Target waypoint position. Each type reads only one of its axes and keeps the other two
	/// coordinates where they are.
	/// </summary>
	private Vector3 aiNewPlace;
	private Vector3 aiOldPlace;
	private int randomNewValue;
	/// <summary>
	/// Starts at 1, so the first draw of any picker cannot be 1.
	/// </summary>
	private int randomOldValue=1;
	private float _timeForGeneral;
	public float _timeIntervalFromSomeTime=0.1f;
	public float randomDirectionForFourthTypeAI;
	private float oldRandomvalue;
	// Use this for initialization
	void  Start (){
		// The integer overload of Random.Range excludes the upper bound, so this gives 0 or 1.
		aiGO = Random.Range (0, 2);
		self = this.transform;
		_timeForGeneral = _timeInterval;
		// The clock uses the game's play timer, not Time.time.
		time = TimeManagement.instance.timeInPlayingMode;
	}
	
	
	
	// Update is called once per frame
	void  Update (){
		if(_AiType==AI.FIRST && Scoring.instance.pause==false){
			// For example, with _timeInterval 1 and time 10, the next leg starts on the first
			// frame after play time passes 11.
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval && _AiWork==AISelected.STOP){
				_AiWork= AISelected.MOVE;
				forRandomValueLeftRight();
				time=TimeManagement.instance.timeInPlayingMode;
			}
			if(_AiWork==AISelected.MOVE){
				
				// MoveTowards advances at most _speed*deltaTime and never overshoots. At speed 2
				// and 60 fps, that is about 0.033 units per frame.
				self.position=new Vector3(Mathf.MoveTowards(self.position.x,aiNewPlace.x,_speed*Time.deltaTime),self.position.y,self.position.z);
			}
			// An exact comparison is enough here, because MoveTowards returns the target value
			// itself on the frame it gets within one step.
			if(self.position.x==aiNewPlace.x && _AiWork==AISelected.MOVE){
				
				_AiWork= AISelected.STOP;
				time=TimeManagement.instance.timeInPlayingMode;
			}
		}
		if(_AiType==AI.SECOND && Scoring.instance.pause==false){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval && _AiWork==AISelected.STOP){
				_AiWork= AISelected.MOVE;
				forRandomValueComeDown();
				time=TimeManagement.instance.timeInPlayingMode;
			}
			if(_AiWork==AISelected.MOVE){
				
				self.position=new Vector3(self.position.x,self.position.y,Mathf.MoveTowards(self.position.z,aiNewPlace.z,_speed*Time.deltaTime));
			}
			// These axes use a 0.001 tolerance instead of an exact match.
			if(Mathf.Abs(self.position.z-aiNewPlace.z) <0.001f && _AiWork==AISelected.MOVE){
				
				_AiWork= AISelected.STOP;
				time=TimeManagement.instance.timeInPlayingMode;
			}
		}
		if(_AiType==AI.THIRD && Scoring.instance.pause==false){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval && _AiWork==AISelected.STOP){
				_AiWork= AISelected.MOVE;
				AiUpAndDown();
				time=TimeManagement.instance.timeInPlayingMode;
			}
			if(_AiWork==AISelected.MOVE){
				
				self.position=new Vector3(self.position.x,Mathf.MoveTowards(self.position.y,aiNewPlace.y,_speed*Time.deltaTime),self.position.z);
			}
			if(Mathf.Abs(self.position.y-aiNewPlace.y) <0.001f && _AiWork==AISelected.MOVE){
				
				_AiWork= AISelected.STOP;
				time=TimeManagement.instance.timeInPlayingMode;
			}
		}
		if(_AiType==AI.FOURTH_First && Scoring.instance.pause==false){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval && _AiWork==AISelected.STOP){
				_AiWork= AISelected.MOVE;
				AiLeftRightFourthType();
				time=TimeManagement.instance.timeInPlayingMode;
			}
			if(_AiWork==AISelected.MOVE){
				
				self.position=new Vector3(Mathf.MoveTowards(self.position.x,aiNewPlace.x,_speed*Time.deltaTime),self.position.y,self.position.z);
			}
			if(Mathf.Abs(self.position.x-aiNewPlace.x) <0.01f && _AiWork==AISelected.MOVE){
				
				_AiWork= AISelected.STOP;
				time=TimeManagement.instance.timeInPlayingMode;
				// After the x leg ends, the object waits a full interval and then runs a z leg.
				_AiType=AI.FOURTH_Second;
			}
			
			
		}

		if(_AiType==AI.FOURTH_Second && Scoring.instance.pause==false){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval && _AiWork==AISelected.STOP){
				_AiWork= AISelected.MOVE;
				AiComeToPlayerOrNotInFourthType();
				time=TimeManagement.instance.timeInPlayingMode;
			}
			if(_AiWork==AISelected.MOVE){
				
				self.position=new Vector3(self.position.x,self.position.y,Mathf.MoveTowards(self.position.z,aiNewPlace.z,_speed*Time.deltaTime));
			}
			if(Mathf.Abs(self.position.z-aiNewPlace.z) <0.01f && _AiWork==AISelected.MOVE){
				
				_AiWork= AISelected.STOP;
				time=TimeManagement.instance.timeInPlayingMode;
				// After the z leg ends, control returns to the x leg, so the two states alternate
				// indefinitely.
				_AiType=AI.FOURTH_First;
			}
		}
		if(_AiType==AI.FIVE_First && Scoring.instance.pause==false){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval && _AiWork==AISelected.STOP){
				_AiWork= AISelected.MOVE;
				AiLeftRightFourthType();
				time=TimeManagement.instance.timeInPlayingMode;
			}
			if(_AiWork==AISelected.MOVE){
				
				self.position=new Vector3(Mathf.MoveTowards(self.position.x,aiNewPlace.x,_speed*Time.deltaTime),self.position.y,self.position.z);
			}
			if(Mathf.Abs(self.position.x-aiNewPlace.x) <0.01f && _AiWork==AISelected.MOVE){
				
				_AiWork= AISelected.STOP;
				time=TimeManagement.instance.timeInPlayingMode;
				// FIVE_First hands over to FOURTH_Second. From then on the object cycles through
				// the FOURTH pair.
				_AiType=AI.FOURTH_Second;
			}
			
			
		}
		
		if(_AiType==AI.FIVE_Second && Scoring.instance.pause==false){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval && _AiWork==AISelected.STOP){
				_AiWork= AISelected.MOVE;
				AiComeToPlayerOrNotInFourthType();
				time=TimeManagement.instance.timeInPlayingMode;
				// Destroying the Rigidbody component means physics no longer moves this object
				// while its z position is driven here.
				Destroy(this.rigidbody);
			}
			if(_AiWork==AISelected.MOVE){
				self.position=new Vector3(self.position.x,self.position.y,Mathf.MoveTowards(self.position.z,aiNewPlace.z,_speed*Time.deltaTime));
			}
			if(Mathf.Abs(self.position.z-aiNewPlace.z) <0.01f && _AiWork==AISelected.MOVE){
				
				_AiWork= AISelected.STOP;
				time=TimeManagement.instance.timeInPlayingMode;
				_AiType=AI.FOURTH_First;
			}
			Destroy(this.rigidbody);
		}
		
		// This state only waits and is not gated by pause. After one interval since the last
		// stamp, it becomes FIVE_Second.
		if(_AiType==AI.FIVE_Third){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval){
				_AiType=AI.FIVE_Second;
			}
			
		}






		// These checks run after the state logic, so once the group is leaving they take over
		// _AiType every frame of play and slide _aiTranslate sideways at 3 units per second.
		if(aiGO==0 &&des.goToOneDestination && Scoring.instance.pause==false){
			_AiType=AI.FIVE_Third;
			print ("hi");
			_aiTranslate.Translate(3f*Time.deltaTime,0f,0f);
		
			
		}
		else if(aiGO==1 && des.goToOneDestination && Scoring.instance.pause==false){
			// NONE matches no branch above, so the waypoint logic stops and only the sideways
			// slide runs.
			_AiType=AI.NONE;
			_aiTranslate.Translate(-3f*Time.deltaTime,0f,0f);
		}
	}

	/// <summary>
	/// Draws 1 or 2 and rejects a repeat, so it strictly alternates between the first and second
	/// waypoints. For example, old 1 gives 2, then the next call gives 1.
	/// </summary>
	void forRandomValueLeftRight(){
		switch(_AiWork){
				case AISelected.StartPoint:
				
				break;
				
				case AISelected.StopPointOne:
				
				break;
				case AISelected.StopPointTwo:
				
				break;
				case AISelected.GoLeft:
				
				break;
				
				case AISelected.GoRight:
				
				break;
				case AISelected.ComeToPlayer:
				
				break;
				case AISelected.ComeBackToPlayer:
				
				break;
		}
		randomNewValue=Random.Range(1,3);
		
		// A repeated value triggers a fresh call, which retries until the draw differs from the
		// stored one.
		if(randomNewValue==randomOldValue){
			
			forRandomValueLeftRight();
		}
		else{
			
			randomOldValue=randomNewValue;
			
			switch(randomNewValue){
				case 1:
				aiNewPlace=_firstAiPosition.position;
				break;
				
				case 2:
				
				aiNewPlace=_secondAiposition.position;
				break;
								
				case 3:
				
				aiNewPlace=_thirdAiPosition.position;
				break;

				case 4:
				
				aiNewPlace=_fourthAiPosition.position;
				break;
				
				
			}
		}
	}
	
	void forRandomValueComeDown(){
		
		// Draws from 1 to 4, taking any value except the previous one.
		randomNewValue=Random.Range(1,5);
		
		if(randomNewValue==randomOldValue){
			
			forRandomValueComeDown();
		}
		else{
			print(randomNewValue);
			randomOldValue=randomNewValue;
			
			switch(randomNewValue){
				case 1:
				aiNewPlace=_firstAiPosition.position;
				break;
				
				case 2:
				
				aiNewPlace=_secondAiposition.position;
				break;
								
				case 3:
				
				aiNewPlace=_thirdAiPosition.position;
				break;

				case 4:
				
				aiNewPlace=_fourthAiPosition.position;
				break;
				
				
			}
		}
	}
	void AiUpAndDown(){
		
		// Uses the same 1-or-2 range as the left-right picker, so the object alternates between
		// the first two waypoints.
		randomNewValue=Random.Range(1,3);
		
		if(randomNewValue==randomOldValue){
			
			AiUpAndDown();
		}
		else{
			print(randomNewValue);
			randomOldValue=randomNewValue;
			
			switch(randomNewValue){
				case 1:
				aiNewPlace=_firstAiPosition.position;
				break;
				
				case 2:
				
				aiNewPlace=_secondAiposition.position;
				break;
								
				case 3:
				
				aiNewPlace=_thirdAiPosition.position;
				break;

				case 4:
				
				aiNewPlace=_fourthAiPosition.position;
				break;
				
				
			}
		}
	}


	

	void AiLeftRightFourthType(){
		// Draws from 1 to 10, one value for each of the ten waypoint fields.
		randomNewValue=Random.Range(1,11);
		
		if(randomNewValue==randomOldValue){
			
			AiLeftRightFourthType();
		}
		else{
			print(randomNewValue);
			randomOldValue=randomNewValue;
			
			switch(randomNewValue){
				case 1:
				aiNewPlace=_firstAiPosition.position;
				break;
				
				case 2:
				
				aiNewPlace=_secondAiposition.position;
				break;
								
				case 3:
				
				aiNewPlace=_thirdAiPosition.position;
				break;

				case 4:
				
				aiNewPlace=_fourthAiPosition.position;
				break;

				case 5:
				
				aiNewPlace=_fiveAiPosition.position;
				break;

				
				case 6:
				
				aiNewPlace=_sixAiPosition.position;
				break;
				
				case 7:
				
				aiNewPlace=_sevenAiPosition.position;
				break;
				
				case 8:
				
				aiNewPlace=_eightAiPosition.position;
				break;
				
				case 9:
				
				aiNewPlace=_nineAiPosition.position;
				break;
				
				case 10:
				
				aiNewPlace=_tenthAiPosition.position;
				break;
				
			}
		}
	}

	void AiComeToPlayerOrNotInFourthType(){
		// Draws from the same 1 to 10 range as AiLeftRightFourthType.
		randomNewValue=Random.Range(1,11);
		
		if(randomNewValue==randomOldValue){
			
			AiComeToPlayerOrNotInFourthType();
		}
		else{
			print(randomNewValue);
			randomOldValue=randomNewValue;
			

			switch(randomNewValue){
				case 1:
				aiNewPlace=_firstAiPosition.position;
				break;
				
				case 2:
				
				aiNewPlace=_secondAiposition.position;
				break;
								
				case 3:
				
				aiNewPlace=_thirdAiPosition.position;
				break;

			
				case 5:
				
				aiNewPlace=_fiveAiPosition.position;
				break;

				
				case 6:
				
				aiNewPlace=_sixAiPosition.position;
				break;
				
				case 7:
				
				aiNewPlace=_sevenAiPosition.position;
				break;
				
				case 8:
				
				aiNewPlace=_eightAiPosition.position;
				break;
				
				case 9:
				
				aiNewPlace=_nineAiPosition.position;
				break;
				
				case 10:
				
				aiNewPlace=_tenthAiPosition.position;
				break;
				
			}
		}
	}


}
