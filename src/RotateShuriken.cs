/*
 * Drives a thrown star through its flight and resolves what it hits. Update spins it with torque
 * and FixedUpdate adds a small downward pull until a tree hit makes the body kinematic.
 * OnCollisionEnter branches on the collider's tag or name: it destroys the star and the target,
 * spawns effect prefabs, and updates the shared Scoring and Health singletons and the PowerUpCount
 * preference. OnCollisionStay and OnCollisionExit repeat the enemy branches, guarded by the hit
 * flag that an enemy kill in OnCollisionEnter or OnCollisionStay sets.
 */
using UnityEngine;

/// <summary>
/// Expects a Rigidbody on the same object, which each physics method looks up with GetComponent on
/// every call.
/// </summary>
public class RotateShuriken : MonoBehaviour {
	/// <summary>
	/// Copied from TimeManagement in Start when that singleton exists; otherwise it stays 0.
	/// </summary>
	private float time;
	/// <summary>
	/// Once true, OnCollisionStay and OnCollisionExit return at once without scoring anything.
	/// </summary>
	private bool hit;
	/// <summary>
	/// Prefabs spawned at the struck target: particle for "AI", "AI 4" and the good tag, one broken
	/// variant for each of "AI 1" to "AI 4", and one for each of Good1 and Good2.
	/// </summary>
	public Transform particle, _AiBroken1, _AiBroken2, _AiBroken3, _AiBroken4, _goodAi1, _goodAi2;
	public float _timeInterval = 2.0f;
	public GameObject _woodSound, _aiDieSound, _particleForBomb, scoreEffect;

	/// <summary>
	/// Records the star's own position, not the target's, at the moment of a scoring or penalty
	/// hit.
	/// </summary>
	public Vector3 _aiPosition;

	/// <summary>
	/// _powerUpEffect and _powerUpText spawn only on AI 4 kills, _negativeScore only on good-person
	/// hits, and _wallSound only on building hits.
	/// </summary>
	public GameObject scoringEffectForBomb, _wallSound, _negativeScore, _powerUpEffect, _powerUpText, _extraEffect1;

	public Transform _transform;

	/// <summary>
	/// Caches the transform that the enemy branches of OnCollisionEnter use to destroy the star.
	/// </summary>
	void Start () {
		if(TimeManagement.instance != null){
			time = TimeManagement.instance.timeInPlayingMode;
		}
		_transform = transform;
	}

	/// <summary>
	/// Applies torque about world up every frame while the body is dynamic; after a tree hit makes
	/// it kinematic, the check stops these calls.
	/// </summary>
	void Update () {
		if( !GetComponent<Rigidbody>().isKinematic ){
			GetComponent<Rigidbody>().AddTorque( Vector3.up * 10000 );
		}
	}

	/// <summary>
	/// Adds a constant small downward force each physics step, on top of gravity if the body uses
	/// it; the force has no effect once the body is kinematic.
	/// </summary>
	void FixedUpdate () {
		GetComponent<Rigidbody>().AddForce( Vector3.down * 0.5f );
	}

	/// <summary>
	/// Branches are tested in order, so earlier tags and names win: a collider tagged tree counts
	/// as a tree even if it is named AI, and a building-tagged collider never reaches the Good1,
	/// Good2 or good checks. A collider that matches no branch leaves the star flying.
	/// </summary>
	void OnCollisionEnter( Collision other ){

		if(other.collider.tag == "tree"){
			// Freezing the body makes the star stick in the tree, and Update stops adding torque.
			GetComponent<Rigidbody>().isKinematic = true;
			Instantiate( _woodSound, Vector3.zero, Quaternion.identity );
		}else if( other.collider.name == "AI" ){
			_aiPosition = transform.position;
			// Destroy is deferred to the end of the frame, so the Instantiate calls below can
			// still read other and its transform.
			Destroy( other.gameObject );
			Destroy( _transform.gameObject );
			Instantiate( particle, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			// The plain AI branch gives 100 points and counts the kill, but unlike AI 1 to AI 4 it
			// returns no star and leaves the parent object in place.
			Instantiate( scoreEffect, Vector3.zero, Quaternion.identity );
			// Requires the Scoring and Health singletons to be set; Scoring assigns its instance
			// in its own Start.
			Scoring.instance._totalScore += 100.0f;
			Health.instance._aiHit += 1;
			hit = true;

		}else if( other.collider.name == "AI 1"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( _transform.gameObject );
			// Removes the whole enemy hierarchy, not only the struck child collider.
			Destroy( other.transform.parent.gameObject );
			Instantiate( _AiBroken1, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			hit = true;
		}else if( other.collider.name == "AI 2"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( _transform.gameObject );
			Destroy( other.transform.parent.gameObject );
			Instantiate( _AiBroken2, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			// Every "AI 1" to "AI 4" hit returns one star, raising both the current count and the
			// start count.
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			hit = true;
		}else if( other.collider.name == "AI 3"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( _transform.gameObject );
			Destroy( other.transform.parent.gameObject );
			Instantiate( _AiBroken3, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			hit = true;
		}else if( other.collider.name == "AI 4"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( _transform.gameObject );
			Destroy( other.transform.parent.gameObject );
			Instantiate( _AiBroken4, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			// AI 4 also spawns the generic particle on top of its broken variant.
			Instantiate( particle, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime ++;
			Scoring.instance._noOfsrikenAtStartgame ++;
			Health.instance._aiHit ++;
			hit = true;

			// GetInt returns 0 for a missing key, so the first AI 4 kill stores 1, and a stored 2
			// becomes 3. The count persists across sessions.
			PlayerPrefs.SetInt("PowerUpCount",PlayerPrefs.GetInt("PowerUpCount")+1);
			Instantiate( _powerUpEffect, other.transform.position, Quaternion.identity);
			Instantiate( _powerUpText, other.transform.position, Quaternion.identity);
		}else if( other.collider.tag == "building"){

			// Spawns the wall sound only when no object tagged wallSound is found, so building
			// hits add nothing while such an object exists.
			GameObject wallSound =GameObject.FindGameObjectWithTag("wallSound");

			if(wallSound == null){
				Instantiate(_wallSound, Vector3.zero, Quaternion.identity );
			}

		}else if( other.collider.name == "Good1" ){
			// Hitting Good1 costs 30 health and 300 points. Nothing here clamps either value, so a
			// score of 200 becomes -100.
			Health.instance._totalHealth -= 30f;
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );

			// Good-person remains use a (-90,180,0) rotation, unlike the (0,-180,0) used for enemy
			// remains.
			Instantiate( _goodAi1, other.collider.transform.position, Quaternion.Euler(new Vector3(-90,180,0)) );
			
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( _negativeScore, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore -= 300.0f;
			Health.instance._goodPeopleHit += 1;
		}else if( other.collider.name == "Good2" ){
			Health.instance._totalHealth -= 30f;
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );

			Instantiate( _goodAi2, other.collider.transform.position, Quaternion.Euler(new Vector3(-90,180,0)) );
			
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( _negativeScore, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore -= 300.0f;
			Health.instance._goodPeopleHit += 1;
		}else if( other.collider.tag == "good" ){
			Health.instance._totalHealth -= 30f;
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			
			Instantiate( particle, other.collider.transform.position, Quaternion.Euler(new Vector3(-90,180,0)) );
			
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( _negativeScore, Vector3.zero, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore -= 300.0f;
			Health.instance._goodPeopleHit += 1;
		}
	}
	
	
	/// <summary>
	/// Handles enemies still touching the star after the first contact frame; a star that has
	/// already counted a kill, here or in OnCollisionEnter, counts no other before it is destroyed.
	/// </summary>
	void OnCollisionStay( Collision other ){
		if( hit ){
			return;
		}
		// Repeats the AI 1 to AI 4 outcomes of OnCollisionEnter but does not destroy the enemy's
		// parent object; print logs "Stay" to the console for each such kill.
		if( other.collider.name == "AI 1"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken1, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			hit = true;
			print("Stay");
		}else if( other.collider.name == "AI 2"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken2, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			hit = true;
			print("Stay");
		}else if( other.collider.name == "AI 3"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken3, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			hit = true;
			print("Stay");
		}else if( other.collider.name == "AI 4"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken4, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( particle, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime ++;
			Scoring.instance._noOfsrikenAtStartgame ++;
			Health.instance._aiHit ++;
			hit = true;

			// The same persistent PowerUpCount increment as the AI 4 branch of OnCollisionEnter.
			PlayerPrefs.SetInt("PowerUpCount",PlayerPrefs.GetInt("PowerUpCount")+1);
			Instantiate( _powerUpEffect, other.transform.position, Quaternion.identity);
			Instantiate( _powerUpText, other.transform.position, Quaternion.identity);
			print("Stay");
		}
	}

	/// <summary>
	/// Awards the same AI 1 to AI 4 kills when a contact ends while hit is still false; unlike the
	/// other handlers, it leaves hit unchanged.
	/// </summary>
	void OnCollisionExit( Collision other ){
		if( hit ){
			return;
		}
		
		if( other.collider.name == "AI 1"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken1, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			print("Stay");
		}else if( other.collider.name == "AI 2"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken2, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			print("Stay");
		}else if( other.collider.name == "AI 3"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken3, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Scoring.instance._noOfsrikenAtStartgame += 1;
			Health.instance._aiHit += 1;
			print("Stay");
		}else if( other.collider.name == "AI 4"){
			_aiPosition = transform.position;
			Destroy( other.gameObject );
			Destroy( transform.gameObject );
			Instantiate( _AiBroken4, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( particle, other.collider.transform.position, Quaternion.Euler(new Vector3(0,-180,0)) );
			Instantiate( _aiDieSound, Vector3.zero, Quaternion.identity );
			Instantiate( scoreEffect, other.transform.position, Quaternion.identity );
			Instantiate( _extraEffect1, other.transform.position, Quaternion.identity);
			Scoring.instance._totalScore += 100.0f;
			Scoring.instance._noofShurikenAtThatTime ++;
			Scoring.instance._noOfsrikenAtStartgame ++;
			Health.instance._aiHit ++;

			PlayerPrefs.SetInt("PowerUpCount",PlayerPrefs.GetInt("PowerUpCount")+1);
			Instantiate( _powerUpEffect, other.transform.position, Quaternion.identity);
			Instantiate( _powerUpText, other.transform.position, Quaternion.identity);
			print("Stay");
		}
	}
}
