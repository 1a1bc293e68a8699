/*
 * Spawns a volley of projectiles and steers each one toward its own tagged target on every frame.
 * PowerUpCall counts the objects tagged "AI" followed by j and stores them in _aiDestination. It
 * then makes one copy of _shuriken per target, six at most, in shurikenPowerUp, and sets
 * throwShuriken. From then on, Update picks the throw method that matches the count and points
 * projectile k at target k. A count stored under the PlayerPrefs key "PowerUpCount" is read into
 * _powerUp every frame and raised by 10 in IncresePowerUp.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
	/// <summary>
	/// Prefab copied once per target by PowerUpCall; each copy needs a Rigidbody, because the throw
	/// methods write its velocity.
	/// </summary>
	public Transform _shuriken;
	/// <summary>
	/// Targets found by tag in PowerUpCall; entry k is the goal for shurikenPowerUp[k].
	/// </summary>
	public GameObject[] _aiDestination;
	/// <summary>
	/// Spawned copies, filled from index 0 up to the target count; the array is not resized here,
	/// so it must already have a slot for every copy spawned, six at most.
	/// </summary>
	public Transform[] shurikenPowerUp;
	/// <summary>
	/// False until the first PowerUpCall; once set, Update steers the projectiles on every frame,
	/// and nothing in this class sets it back to false.
	/// </summary>
	private bool throwShuriken ;
	/// <summary>
	/// Number of targets found by the last PowerUpCall; it decides both how many copies were
	/// spawned and which throw method Update runs.
	/// </summary>
	int i;
	public static PowerUp instance;
	/// <summary>
	/// Copy of the stored PlayerPrefs count, refreshed every frame in Update; it is 0 when the key
	/// has never been set.
	/// </summary>
	public int _powerUp;
	/// <summary>
	/// Suffix of the tag that is searched, so with j = 1 the tag is "AI1"; nothing in this class
	/// changes it.
	/// </summary>
	int j = 1;
	/// <summary>
	/// Length of each projectile's velocity in units per second, since the direction is normalized
	/// before it is scaled.
	/// </summary>
	public int speed = 100;
	// Use this for initialization
	void Start () 
	{
		
		// Assigned here rather than at field initialisation, so PowerUp.instance is unset for any
		// script that reads it before this Start has run; a second PowerUp would replace it.
		instance=this;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Read from storage every frame, so changes made elsewhere, such as the +1 for each AI 4
		// kill, show up without any callback.
		_powerUp = PlayerPrefs.GetInt ("PowerUpCount");
		
		// Velocity is reassigned every frame rather than once, so each projectile keeps turning
		// toward where its target is now.
		if(throwShuriken)
		{
			// i equals the target count, so case n steers projectiles 0 to n-1; 0 does nothing and
			// any count above 6 is handled like 6.
			switch(i)
			{
			case 0:
				break;
			case 1:
				throwOne();
				break;
			case 2:
				throwTwo();
				break;
			case 3:
				throwThree();
				break;
			case 4:
				throwFour();
				break;
			case 5:
				throwFive();
				break;
			case 6:
				throwSix();
				break;
			default:
				throwSix();
				break;
			}
		}
	}
	
	/// <summary>
	/// Starts a volley: counts and stores the targets, then spawns one projectile per target for
	/// Update to steer. Example: with three objects tagged "AI1", i becomes 3, _aiDestination holds
	/// those three objects, and shurikenPowerUp[0] to [2] are new copies.
	/// </summary>
	public void PowerUpCall()
	{			
		// Set before spawning; Update on later frames uses the i and the arrays filled below.
		throwShuriken = true;
		// Reset so the count below starts again from zero on each call.
		i = 0;
		
		
		// Counts the matches one by one; the result equals the length of the array fetched next,
		// since both queries run in the same call.
		foreach(GameObject eachDesination in GameObject.FindGameObjectsWithTag("AI" + j))
		{
			i++;	
		}
		
		
		_aiDestination = GameObject.FindGameObjectsWithTag("AI"+j);

			// The cases differ only in how many slots are filled; all copies start at the same
			// point with the same -90 degree x rotation, and a count above 6 still spawns only
			// six.
			switch(i)
			{
			case 0:
				break;
			case 1:
				shurikenPowerUp[0] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				break;
			case 2:
				shurikenPowerUp[0] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[1] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				break;
			case 3:
				shurikenPowerUp[0] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[1] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[2] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				break;
			case 4:
				shurikenPowerUp[0] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[1] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[2] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[3] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				break;
			case 5:
				shurikenPowerUp[0] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[1] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[2] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[3] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[4] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				break;
			case 6:
				shurikenPowerUp[0] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[1] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[2] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[3] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[4] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[5] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				break;
			default:
				shurikenPowerUp[0] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[1] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[2] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[3] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[4] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				shurikenPowerUp[5] = Instantiate(_shuriken, new Vector3(0, 0.403914f, -7.56f), Quaternion.Euler(-90,0,0)) as Transform;
				break;
			}
	}
	
	
	/// <summary>
	/// All throw methods share one rule: for each index k below their count, if target k and
	/// projectile k both still exist, the projectile's velocity becomes the unit vector toward the
	/// target times speed.
	/// </summary>
	void throwOne()
	{
		// Unity's == treats destroyed objects as null, so once a hit removes the target or the
		// projectile, that pair is skipped instead of throwing.
		if (_aiDestination[0] != null && shurikenPowerUp[0] != null) 
		{
			// Example: a projectile at (0, 0.4, -7.56) and a target at (0, 0.4, 2.44) differ by
			// (0, 0, 10), which normalizes to (0, 0, 1); with speed 100 the velocity is (0, 0,
			// 100).
			shurikenPowerUp[0].rigidbody.velocity = (_aiDestination[0].transform.position - shurikenPowerUp[0].transform.position).normalized * speed;
			
		}
	}
	void throwTwo()
	{
		if (_aiDestination[0] != null && shurikenPowerUp[0] != null) 
		{
			shurikenPowerUp[0].rigidbody.velocity = (_aiDestination[0].transform.position - shurikenPowerUp[0].transform.position).normalized * speed;
			
		}
		if (_aiDestination[1] != null && shurikenPowerUp[1] != null) 
		{
			shurikenPowerUp[1].rigidbody.velocity = (_aiDestination[1].transform.position - shurikenPowerUp[1].transform.position).normalized * speed;
			
		}
	}
	void throwThree()
	{
		if (_aiDestination[0] != null && shurikenPowerUp[0] != null) 
		{
			shurikenPowerUp[0].rigidbody.velocity = (_aiDestination[0].transform.position - shurikenPowerUp[0].transform.position).normalized * speed;
			
		}
		if (_aiDestination[1] != null && shurikenPowerUp[1] != null) 
		{
			shurikenPowerUp[1].rigidbody.velocity = (_aiDestination[1].transform.position - shurikenPowerUp[1].transform.position).normalized * speed;
			
		}
		if (_aiDestination[2] != null && shurikenPowerUp[2] != null) 
		{
			shurikenPowerUp[2].rigidbody.velocity = (_aiDestination[2].transform.position - shurikenPowerUp[2].transform.position).normalized * speed;
			
		}
	}
	void throwFour()
	{
		if (_aiDestination[0] != null && shurikenPowerUp[0] != null) 
		{
			shurikenPowerUp[0].rigidbody.velocity = (_aiDestination[0].transform.position - shurikenPowerUp[0].transform.position).normalized * speed;
			
		}
		if (_aiDestination[1] != null && shurikenPowerUp[1] != null) 
		{
			shurikenPowerUp[1].rigidbody.velocity = (_aiDestination[1].transform.position - shurikenPowerUp[1].transform.position).normalized * speed;
			
		}
		if (_aiDestination[2] != null && shurikenPowerUp[2] != null) 
		{
			shurikenPowerUp[2].rigidbody.velocity = (_aiDestination[2].transform.position - shurikenPowerUp[2].transform.position).normalized * speed;
			
		}
		if (_aiDestination[3] != null && shurikenPowerUp[3] != null) 
		{
			shurikenPowerUp[3].rigidbody.velocity = (_aiDestination[3].transform.position - shurikenPowerUp[3].transform.position).normalized * speed;
			
		}
	}
	void throwFive()
	{
		if (_aiDestination[0] != null && shurikenPowerUp[0] != null) 
		{
			shurikenPowerUp[0].rigidbody.velocity = (_aiDestination[0].transform.position - shurikenPowerUp[0].transform.position).normalized * speed;
			
		}
		if (_aiDestination[1] != null && shurikenPowerUp[1] != null) 
		{
			shurikenPowerUp[1].rigidbody.velocity = (_aiDestination[1].transform.position - shurikenPowerUp[1].transform.position).normalized * speed;
			
		}
		if (_aiDestination[2] != null && shurikenPowerUp[2] != null) 
		{
			shurikenPowerUp[2].rigidbody.velocity = (_aiDestination[2].transform.position - shurikenPowerUp[2].transform.position).normalized * speed;
			
		}
		if (_aiDestination[3] != null && shurikenPowerUp[3] != null) 
		{
			shurikenPowerUp[3].rigidbody.velocity = (_aiDestination[3].transform.position - shurikenPowerUp[3].transform.position).normalized * speed;
			
		}
		if (_aiDestination[4] != null && shurikenPowerUp[4] != null) 
		{
			shurikenPowerUp[4].rigidbody.velocity = (_aiDestination[4].transform.position - shurikenPowerUp[4].transform.position).normalized * speed;
			
		}
	}
	/// <summary>
	/// Also used for counts above six, so targets past index 5 get no projectile.
	/// </summary>
	void throwSix()
	{
		if (_aiDestination[0] != null && shurikenPowerUp[0] != null) 
		{
			shurikenPowerUp[0].rigidbody.velocity = (_aiDestination[0].transform.position - shurikenPowerUp[0].transform.position).normalized * speed;
			
		}
		if (_aiDestination[1] != null && shurikenPowerUp[1] != null) 
		{
			shurikenPowerUp[1].rigidbody.velocity = (_aiDestination[1].transform.position - shurikenPowerUp[1].transform.position).normalized * speed;
			
		}
		if (_aiDestination[2] != null && shurikenPowerUp[2] != null) 
		{
			shurikenPowerUp[2].rigidbody.velocity = (_aiDestination[2].transform.position - shurikenPowerUp[2].transform.position).normalized * speed;
			
		}
		if (_aiDestination[3] != null && shurikenPowerUp[3] != null) 
		{
			shurikenPowerUp[3].rigidbody.velocity = (_aiDestination[3].transform.position - shurikenPowerUp[3].transform.position).normalized * speed;
			
		}
		if (_aiDestination[4] != null && shurikenPowerUp[4] != null) 
		{
			shurikenPowerUp[4].rigidbody.velocity = (_aiDestination[4].transform.position - shurikenPowerUp[4].transform.position).normalized * speed;
			
		}
		if (_aiDestination[5] != null && shurikenPowerUp[5] != null) 
		{
			shurikenPowerUp[5].rigidbody.velocity = (_aiDestination[5].transform.position - shurikenPowerUp[5].transform.position).normalized * speed;
			
		}
	}
	
	/// <summary>
	/// Adds 10 to the stored count; GetInt returns 0 for a missing key, so the first call stores
	/// 10.
	/// </summary>
	public void IncresePowerUp()
	{
		PlayerPrefs.SetInt("PowerUpCount",PlayerPrefs.GetInt("PowerUpCount")+10);
	}
}
