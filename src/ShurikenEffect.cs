/*
 * Runs a thrown star that spins, sinks and returns to its holder, and scores whatever it strikes.
 * Each frame Update spins the rigidbody while it is not kinematic and pushes it down. It times the
 * flight from when the star leaves _parent and puts the star back once it has been away too long.
 * The collision handlers choose one branch from the struck collider's tag or name. Enemy and
 * friendly figures are destroyed and replaced with prefabs, and counters on the Scoring and Health
 * singletons change. OnCollisionEnter stores the figure it handled in hit so that OnCollisionExit
 * can skip it.
 */
using UnityEngine;

public class ShurikenEffect : MonoBehaviour {


	/// <summary>
	/// Playing-mode timestamp, refreshed every frame while the star is near the holder; flight time
	/// is the current playing-mode time minus this value.
	/// </summary>
	float time;
	/// <summary>
	/// Collider of the last figure handled in OnCollisionEnter. Tree, building and fallback
	/// contacts leave it unchanged.
	/// </summary>
	Collider hit;
	public Transform particle;
	public  Transform _AiBroken1,_AiBroken2,_AiBroken3,_AiBroken4;
	public Transform _goodAi1,_goodAi2;
	public GameObject _woodSound,_aiDieSound,_particleForBomb,scoreEffect;
	/// <summary>
	/// Seconds away from the holder before the star is returned. For example, if the star left at
	/// time 10, the first frame after 12 with the star more than a unit out returns it.
	/// </summary>
	public float _timeInterval=2;
	/// <summary>
	/// Written with the star's position at the moment it strikes an enemy figure; no code in this
	/// class reads it.
	/// </summary>
	public Vector3 _aiPosition;
	public GameObject scoringEffectForBomb;
	public GameObject _wallSound,_negativeScore;
	public GameObject _powerUpEffect,_powerUpText,_extraEffect1;
	/// <summary>
	/// Cached in Start, so every use in Update and in the collision handlers depends on Start
	/// having run.
	/// </summary>
	public Transform _transform;
	public SwipeControls _swipeScript;
    /// <summary>
    /// Holder the star is reset to after every scoring hit, fallback contact or timeout.
    /// </summary>
    public Transform _parent;
	public GameObject _child;
	// Use this for initialization
	void Start () {
		_transform=transform;

	}
	// Update is called once per frame
	void Update () {

	
		// Spin is added only while physics drives the body; a tree hit makes it kinematic, which
		// stops the spin.
		if(!_transform.rigidbody.isKinematic){
			_transform.rigidbody.AddTorque(Vector3.up*10000);
				}
		
		// The clock restarts while the star is within a unit of _parent, so it runs from when the
		// star leaves the holder.
		if(Vector3.Distance(_transform.position,_parent.position)<=1)
		        {
		time=TimeManagement.instance.timeInPlayingMode;
		        }
		// Adds a fixed downward push of 0.5 on every frame the script runs.
		_transform.rigidbody.AddForce(Vector3.down*0.5f);

		// Returns the star after more than _timeInterval seconds in flight while more than a unit
		// from the holder. The collider is disabled so the star cannot score while being put back.
		if(TimeManagement.instance.timeInPlayingMode-time>_timeInterval &&  Vector3.Distance(_transform.position,_parent.position)>1)
				{
			_child.SetActive(false);
			// After the move, the next Update finds the star within a unit of _parent and resets
			// time, which restarts the timeout. No code in this class turns the collider back on.
			_transform.position=_parent.position;
			_transform.collider.enabled=false;
			print ("reload shuriken");
		}



	}




	/// <summary>
	/// Runs one branch of an if/else chain that tests the tree tag first, then exact collider
	/// names, then the building tag. A collider tagged tree is treated as a tree whatever its name.
	/// Any name not listed falls through to the final else.
	/// </summary>
	void OnCollisionEnter(Collision other) {
		_child.SetActive(false);
		if(other.collider.tag=="tree")
				{
			// Makes the star stick: while kinematic it gets no torque from Update, and with its
			// collider off it has no further contacts. It stays until Update's timeout returns it.
			_transform.rigidbody.isKinematic=true;
			Instantiate(_woodSound,Vector3.zero,Quaternion.identity);
			_transform.collider.enabled=false;


		}
		else if(other.collider.name=="AI")
				{
			_child.gameObject.SetActive(false);
			_aiPosition=_transform.position;		
			// The parent object of the struck collider is the one removed. Destroy takes effect at
			// the end of the frame, so other.collider.transform.position can still be read on the
			// next lines.
			Destroy(other.gameObject.transform.parent.gameObject);
			Instantiate(particle,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,Vector3.zero,Quaternion.identity);
			// Plain "AI" adds 100 and counts a kill. Unlike AI 1–4, it spawns scoreEffect at the
			// origin and leaves the shuriken counters unchanged.
			Scoring.instance._totalScore+=100;
			_transform.position=_parent.position;
			Scoring.instance._totalNoofAIKilled+=1;
			// Recording the collider stops OnCollisionExit from scoring this figure a second time.
			hit=other.collider;

			
		

		}
		else if(other.collider.name=="AI 1")
				{
			_child.SetActive(false);
			_aiPosition=_transform.position ;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Instantiate(_AiBroken1,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalScore+=100;
			// Each AI 1–4 kill adds one to both shuriken counters, so three such kills raise each
			// counter by 3.
			Scoring.instance._noofShurikenAtThatTime++;
			Scoring.instance._noOfsrikenAtStartgame++;
			Scoring.instance._totalNoofAIKilled+=1;
			hit=other.collider;
		}
		else if(other.collider.name =="AI 2")
				{
			_aiPosition=_transform.position;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Destroy(other.transform.parent.gameObject);
			Instantiate(_AiBroken2,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalScore+=100;
					Scoring.instance._noofShurikenAtThatTime++;
					Scoring.instance._noOfsrikenAtStartgame++;
			// Of all the figures, only AI 2 also raises Health._aiHit.
			Health.instance._aiHit++;
			Scoring.instance._totalNoofAIKilled+=1;
			hit=other.collider;
		}
		else if(other.collider.name =="AI 3")
				{
			_aiPosition=_transform.position;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Destroy(other.transform.parent.gameObject);
			Instantiate(_AiBroken3,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);

			Scoring.instance._totalScore+=100;
					Scoring.instance._noofShurikenAtThatTime++;
					Scoring.instance._noOfsrikenAtStartgame++;
		   Scoring.instance._totalNoofAIKilled+=1;
			hit=other.collider;

		}
		else if(other.collider.name =="AI 4")
				{
			_aiPosition=transform.position;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Destroy(other.transform.parent.gameObject);
			Instantiate(_AiBroken4,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			// AI 4 spawns both its broken prefab and the particle, skips scoreEffect, and grants a
			// power-up.
			Instantiate(particle,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);

			Scoring.instance._totalScore+=100;
					Scoring.instance._noofShurikenAtThatTime++;
					Scoring.instance._noOfsrikenAtStartgame++;
					   Scoring.instance._totalNoofAIKilled++;
			hit=other.collider;
			// PlayerPrefs keeps this count across sessions. GetInt gives 0 for a missing key, so
			// the first AI 4 kill stores 1.
			PlayerPrefs.SetInt("PowerUpCount",PlayerPrefs.GetInt("PowerUpCount")+1);
			Instantiate(_powerUpEffect,other.transform.position,Quaternion.identity);
			Instantiate(_powerUpText,other.transform.position,Quaternion.identity);



		}
		else if(other.collider.tag=="building"){
			// A wall sound is spawned only when no object tagged wallSound exists yet, so a run of
			// building contacts does not stack sounds. The star is not reset and keeps moving.
			GameObject wallSound=GameObject.FindGameObjectWithTag("wallSound");
			if(wallSound==null){
			Instantiate(_wallSound,Vector3.zero,Quaternion.identity);
			}
		}


		else if (other.collider.name=="Good1"){

			// A friendly figure costs 30 health and 300 score. Nothing here clamps either value,
			// so a score of 200 becomes -100.
			Health.instance._totalHealth-=30;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Instantiate(_goodAi1,other.collider.transform.position,Quaternion.Euler(new Vector3(-90,180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(_negativeScore,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalScore-=300;
			Scoring.instance._totalNoOfGoodPersonKilled+=1;
			hit=other.collider;

		}

		else if (other.collider.name=="Good2")
				{
			Health.instance._totalHealth-=30;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Instantiate(_goodAi2,other.collider.transform.position,Quaternion.Euler(new Vector3(-90,180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(_negativeScore,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalScore-=300;
			Scoring.instance._totalNoOfGoodPersonKilled+=1;
			hit=other.collider;

		}else{

			// Any other contact just sends the star back to the holder with its collider still
			// enabled.
			_transform.position=_parent.position;
		}


	}


	/// <summary>
	/// Repeats the same branching when a contact ends, but for a figure whose hit OnCollisionEnter
	/// has already counted. A change to one handler needs the same change in the other.
	/// </summary>
	void OnCollisionExit(Collision other) {
		// Only the one collider stored in hit is skipped. Tree and building contacts never set
		// hit, so their exits pass this check.
		if(other.collider==hit){
			return;
		}
		// No branch in this handler updates hit.
		_child.SetActive(false);
		if(other.collider.tag=="tree")
				{
			_transform.rigidbody.isKinematic=true;
			Instantiate(_woodSound,Vector3.zero,Quaternion.identity);
			_transform.collider.enabled=false;
			
			
		}
		else if(other.collider.name=="AI")
				{
			_child.gameObject.SetActive(false);
			_aiPosition=_transform.position;		
			// As in OnCollisionEnter, the parent object of the struck collider is removed, and its
			// position is still read before the end of the frame.
			Destroy(other.gameObject.transform.parent.gameObject);
			Instantiate(particle,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,Vector3.zero,Quaternion.identity);
			Scoring.instance._totalScore+=100;
			_transform.position=_parent.position;
			Scoring.instance._totalNoofAIKilled+=1;
			
			
			
		}
		else if(other.collider.name=="AI 1")
				{
			_child.SetActive(false);
			_aiPosition=_transform.position ;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Instantiate(_AiBroken1,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalScore+=100;
			Scoring.instance._noofShurikenAtThatTime++;
			Scoring.instance._noOfsrikenAtStartgame++;
			Scoring.instance._totalNoofAIKilled+=1;
		}
		else if(other.collider.name =="AI 2")
				{
			_aiPosition=_transform.position;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Destroy(other.transform.parent.gameObject);
			Instantiate(_AiBroken2,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalScore+=100;
			Scoring.instance._noofShurikenAtThatTime++;
			Scoring.instance._noOfsrikenAtStartgame++;
			// As on enter, only the AI 2 branch raises Health._aiHit.
			Health.instance._aiHit++;
			Scoring.instance._totalNoofAIKilled+=1;
		}
		else if(other.collider.name =="AI 3")
				{
			_aiPosition=_transform.position;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Destroy(other.transform.parent.gameObject);
			Instantiate(_AiBroken3,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			
			Scoring.instance._totalScore+=100;
			Scoring.instance._noofShurikenAtThatTime++;
			Scoring.instance._noOfsrikenAtStartgame++;
			Scoring.instance._totalNoofAIKilled+=1;
			
		}
		else if(other.collider.name =="AI 4")
				{
			_aiPosition=transform.position;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Destroy(other.transform.parent.gameObject);
			Instantiate(_AiBroken4,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(particle,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);
			
			Scoring.instance._totalScore+=100;
			Scoring.instance._noofShurikenAtThatTime++;
			Scoring.instance._noOfsrikenAtStartgame++;
			   Scoring.instance._totalNoofAIKilled++;
			// Adds one to the same persisted "PowerUpCount" key as on enter.
			PlayerPrefs.SetInt("PowerUpCount",PlayerPrefs.GetInt("PowerUpCount")+1);
			Instantiate(_powerUpEffect,other.transform.position,Quaternion.identity);
			Instantiate(_powerUpText,other.transform.position,Quaternion.identity);
			
			
			
		}
		else if(other.collider.tag=="building")
		
		{
			// Uses the same one-sound-at-a-time check as on enter.
			GameObject wallSound=GameObject.FindGameObjectWithTag("wallSound");
			if(wallSound==null)
			{
				Instantiate(_wallSound,Vector3.zero,Quaternion.identity);
			}
		}
		
		
		else if (other.collider.name=="Good1")
		
		{
			
			// Applies the same friendly-figure penalty of 30 health and 300 score.
			Health.instance._totalHealth-=30;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Instantiate(_goodAi1,other.collider.transform.position,Quaternion.Euler(new Vector3(-90,180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(_negativeScore,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);

			Scoring.instance._totalScore-=300;
			Scoring.instance._totalNoOfGoodPersonKilled+=1;
			
		}

		else if (other.collider.name=="Good2")
		
		{
			Health.instance._totalHealth-=30;
			Destroy(other.gameObject.transform.parent.gameObject);
			_transform.position=_parent.position;
			Instantiate(_goodAi2,other.collider.transform.position,Quaternion.Euler(new Vector3(-90,180,0)));
			Instantiate(_aiDieSound,Vector3.zero,Quaternion.identity);
			Instantiate(_negativeScore,other.transform.position,Quaternion.identity);
			Instantiate(_extraEffect1,other.transform.position,Quaternion.identity);

			Scoring.instance._totalScore-=300;
			Scoring.instance._totalNoOfGoodPersonKilled+=1;
			
		}else{
			
			// Any other exit sends the star back to the holder.
			_transform.position=_parent.position;
		}
		
		
	}



}
