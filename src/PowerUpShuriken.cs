/*
 * Turns a projectile's collision with an object named "AI 1" to "AI 4" into a kill. Both objects
 * are destroyed, effects are spawned at the hit point, and shared counters on Scoring and Health
 * go up. A collision with any other name changes nothing, and the projectile destroys itself on
 * its first matching hit.
 */
using UnityEngine;

public class PowerUpShuriken : MonoBehaviour {
	public Transform _AiBroken1;
	public Transform _AiBroken2;
	public Transform _AiBroken3;
	public GameObject _aiDieSound;
	public GameObject scoreEffect;
	public GameObject _extraEffect1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Destroy is deferred to the end of the frame, so the lines after it can still read
	/// other.transform.position to place the effects.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if(other.collider.name == "AI 1")
		{
			Destroy(other.gameObject);
			Destroy(transform.gameObject);
			// AI 1 to AI 3 each leave their own broken model, turned -180 degrees about y, where
			// the hit object was.
			Instantiate(_AiBroken1,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			// The sound object is spawned at the world origin, not at the hit.
			Instantiate(_aiDieSound, Vector3.zero,Quaternion.identity);
			// Every matched name adds 100 to the score and one each to the shot count, Health's
			// hit count and the kill count.
			Scoring.instance._totalScore += 100;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Health.instance._aiHit += 1;
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate (_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalNoofAIKilled+=1;
		}
		
		else if(other.collider.name == "AI 2")
		{
			Destroy(other.gameObject);
			Destroy(transform.gameObject);
			Instantiate(_AiBroken2,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound, Vector3.zero,Quaternion.identity);
			Scoring.instance._totalScore += 100;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Health.instance._aiHit += 1;
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate (_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalNoofAIKilled+=1;
		}
		
		else if(other.collider.name == "AI 3")
		{
			Destroy(other.gameObject);
			Destroy(transform.gameObject);
			Instantiate(_AiBroken3,other.collider.transform.position,Quaternion.Euler(new Vector3(0,-180,0)));
			Instantiate(_aiDieSound, Vector3.zero,Quaternion.identity);
			Scoring.instance._totalScore += 100;
			Scoring.instance._noofShurikenAtThatTime += 1;
			Health.instance._aiHit += 1;
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			Instantiate (_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalNoofAIKilled+=1;
		}

		else if(other.collider.name == "AI 4")
		{
			Destroy(other.gameObject);
			Destroy(transform.gameObject);
			Instantiate(_aiDieSound, Vector3.zero,Quaternion.identity);
			Scoring.instance._totalScore += 100;
			Scoring.instance._noofShurikenAtThatTime ++;
			Health.instance._aiHit ++;
			Instantiate(scoreEffect,other.transform.position,Quaternion.identity);
			// AI 4 leaves no broken model; instead it adds 1 to the stored PowerUpCount, which
			// PowerUp reads back into _powerUp on its next Update.
			PlayerPrefs.SetInt("PowerUpCount",PlayerPrefs.GetInt("PowerUpCount")+1);
			Instantiate (_extraEffect1,other.transform.position,Quaternion.identity);
			Scoring.instance._totalNoofAIKilled+=1;
		}
	}
}
