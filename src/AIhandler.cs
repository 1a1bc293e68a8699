/*
 * Spawns enemy-pattern prefabs at the origin on a timer, drawing from a pool that matches the
 * current difficulty. Start spawns the first easy pattern and starts the clock. Update spawns a
 * random prefab from the active pool every _timeInterval seconds of play, then raises the
 * difficulty as play time reaches set marks.
 */
using UnityEngine;

public class AIhandler : MonoBehaviour {
	private const int _timeForMidiumLevel=50;
	private const int _timeForHardLevel=100;
	private const int _timeForSuperHardLevel=200;
	public int[] _aiType;
	public enum AI{
		EASY,
		MEDIUM,
		HARD,
		SUPERHARD
	}
	public AI pattern;
	
	public Transform[] _easyPattern;
	public Transform[] _mediumPattern;
	public Transform[] _hardPattern;
	public Transform[] _superHardPattern;
	public float _timeInterval=10.0f;
	private float time;
	
	// Use this for initialization
	void  Start (){
		// Needs at least one easy pattern assigned.
		CreatePattern(_easyPattern[0]);
		time=TimeManagement.instance.timeInPlayingMode;
	}
	
	// Update is called once per frame
	void  Update (){
		if(pattern==AI.EASY){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval){
				// Each index range has to fit its array: easy needs 10 entries, medium 6, hard 12
				// and super hard 12.
				int _randomEasy= Random.Range(0,10);
				CreatePattern(_easyPattern[_randomEasy]);
				time=TimeManagement.instance.timeInPlayingMode;
			}
		}else if(pattern==AI.MEDIUM){
			if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval){
				int _randomMedium= Random.Range(0,6);
				CreatePattern(_mediumPattern[_randomMedium]);
				time=TimeManagement.instance.timeInPlayingMode;
			}
			
		}else if(pattern==AI.HARD){
			
				if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval){
				int _randomHard= Random.Range(0,12);
				CreatePattern(_hardPattern[_randomHard]);
				time=TimeManagement.instance.timeInPlayingMode;
			}
		}else if(pattern==AI.SUPERHARD){
			
				if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval){
				int _randomSuperHard= Random.Range(0,12);
				CreatePattern(_superHardPattern[_randomSuperHard]);
				time=TimeManagement.instance.timeInPlayingMode;
			}
		}
		
		// Play time is rounded up, so for example 49.3 becomes 50 and selects MEDIUM. Only the
		// frames that round to 50, 100 or 200 change the pattern, so the difficulty steps upward
		// as play time grows and stays put in between.
		switch(Mathf.CeilToInt(TimeManagement.instance.timeInPlayingMode)){
					case _timeForMidiumLevel:
						
						pattern=AI.MEDIUM;
					break;
					case _timeForHardLevel:
						
						pattern=AI.HARD;
						break;
						case _timeForSuperHardLevel:
						
						pattern=AI.SUPERHARD;
						break;
		}
	}
	
	void CreatePattern(Transform _pattern){
		// Spawned at the origin with no rotation, so the placement of the pieces comes from the
		// prefab's own layout.
		Instantiate(_pattern,new Vector3(0.0f,0.0f,0.0f),Quaternion.identity);
	}
}
