/*
 * Lets the player throw shurikens by swiping across the surface layer. Each frame a ray from the
 * pointer finds the surface point, and while Scoring reports shurikens left and the game is not
 * paused, the touch is followed from begin to drag to release. A touch that begins over the
 * surface arms the flick. Once its XZ distance from the start passes FlickDistance during a drag,
 * or 0.1 on release, throwS launches the next of nine pooled objects, cycled in order, and lowers
 * both Scoring counters.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwipeControls : MonoBehaviour {
	public Transform shuriken;
	public enum Controls{ON,OFF};
	public Controls flick;
	private Vector3 startTouchPosition;
	private Vector3 endTouchPosition;
	private Vector3 rayPosition;
	public LayerMask _surface;
	public LayerMask _weaponLayer;
	public Transform _shurikenprefab;
	public Transform _ninjaWeapon;
	public float throwSpeed = 20f;
	public float min = 5;
	public float max = 50;
	public float FlickDistance = 100;
	private float savePreXPosition;
	private float savePostXPosition;
	private float savePreZPosition;
	private float savePostZPosition;
	private float saveDistance;
	private float forceWithFlick;
	private float timeAtTouchBegan;
	private float timeAtTouchEnd;
	private float timebetweenBeganAndEnd;
	public GameObject _flick;

	/// <summary>
	/// Pool of throwable objects that throwS cycles through by index i; Start fills it from
	/// _fixedshuriken.
	/// </summary>
	public List<GameObject> array = new List<GameObject>();
	public GameObject[] _fixedshuriken;
	public Transform _mainShuriken;
	private int _shurikenCount;
	private int i;
	private int j;
	// Use this for initialization
	void Start () {

		// Copies the first nine entries, so _fixedshuriken must hold at least nine objects.
		j = 0;
		while(j<9)
		{
			array.Add (_fixedshuriken[j].gameObject);
			j++;
		}
	}

	void Awake(){
	
	}
	void Update ()
	{
		Physics.IgnoreLayerCollision (8, 10);
		Physics.IgnoreLayerCollision (9, 10);
		Physics.IgnoreLayerCollision (8, 16);
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray,out hit,Mathf.Infinity,_surface))
		{
			// Keeps the last surface point hit; frames where the ray misses leave the previous
			// value.
			rayPosition = hit.point;
		}
		if (Scoring.instance._noofShurikenAtThatTime > 0 && !Scoring.instance.pause)
		{
		if (shuriken != null)
		{

			}
			if(InputHandler.instance.isTouchBegan())
			{
				timeAtTouchBegan =Time.time;
				RaycastHit st;
				if(Physics.Raycast(ray,out st,Mathf.Infinity,_surface))
				{
					// Only a touch that begins over the surface arms a throw, and the flag is set
					// again on every new touch.
					flick = Controls.ON;
					print ("ninja");
				}
				else
				{
					flick = Controls.OFF;
				}
				startTouchPosition = st.point; 
				savePreXPosition = st.point.x;
				savePreZPosition = st.point.z;
			}
			if(InputHandler.instance.isTouchMoving() || InputHandler.instance.isTouchStationary())
			{
				endTouchPosition = rayPosition;
				savePostXPosition = hit.point.x;
				savePostZPosition = hit.point.z;
				// Distance is measured in the XZ plane only; from (0,0) to (60,80) it is 100,
				// which does not pass the default FlickDistance of 100.
				saveDistance = Mathf.Sqrt((savePostXPosition - savePreXPosition)*(savePostXPosition - savePreXPosition) + (savePostZPosition - savePreZPosition)*(savePostZPosition - savePreZPosition));
				
				if(saveDistance > FlickDistance)
				{
					if(flick == Controls.ON)
					{
						timeAtTouchEnd = Time.time;
						timebetweenBeganAndEnd = timeAtTouchEnd - timeAtTouchBegan;
						
						throwS();
				
					}
					// Disarmed once the threshold is passed, so one touch throws at most once.
					flick = Controls.OFF;
				
				}
			}
			if(InputHandler.instance.isTouchEnded())
			{
				endTouchPosition = rayPosition;
				savePostXPosition = hit.point.x;
				savePostZPosition = hit.point.z;
				saveDistance = Mathf.Sqrt((savePostXPosition - savePreXPosition)*(savePostXPosition - savePreXPosition) + (savePostZPosition - savePreZPosition)*(savePostZPosition - savePreZPosition));
	
				// On release even a short swipe that is still armed throws.
				if(saveDistance >0.1f)
				{
					if(flick == Controls.ON)
					{
						timeAtTouchEnd = Time.time;
						timebetweenBeganAndEnd = timeAtTouchEnd - timeAtTouchBegan;
						
						throwS();
						
					}
					flick = Controls.OFF;
					
				}
			
			}
		}
	}

	void throwBall()
	{
			shuriken.rigidbody.isKinematic = false;
		Vector3 direction = new Vector3(endTouchPosition.x - startTouchPosition.x,Mathf.Sqrt((endTouchPosition.x - startTouchPosition.x)*(endTouchPosition.x - startTouchPosition.x) + (endTouchPosition.z - startTouchPosition.z)*(endTouchPosition.z - startTouchPosition.z))/20f,endTouchPosition.z - startTouchPosition.z).normalized;
		shuriken.rigidbody.velocity = direction * 15 * saveDistance;
		Instantiate(_flick,Vector3.zero,Quaternion.identity);
			shuriken.collider.enabled = true;
		
	}
	void throwS()
	{
		print (array[i].name);
		GameObject _shuriken = array[i];
			_shuriken.rigidbody.isKinematic = false;
			_shuriken.transform.position = _mainShuriken.position;
			_shuriken.transform.collider.enabled = true;
		
			Scoring.instance._noofShurikenAtThatTime--;
			Scoring.instance._noOfsrikenAtStartgame--;
			
			
			// The upward part is a twentieth of the horizontal swipe length: a swipe of (3,4)
			// gives (3, 0.25, 4) before normalizing, and with saveDistance 5 the launch speed is
			// 75.
			Vector3 direction = new Vector3(endTouchPosition.x - startTouchPosition.x,Mathf.Sqrt((endTouchPosition.x - startTouchPosition.x)*(endTouchPosition.x - startTouchPosition.x) + (endTouchPosition.z - startTouchPosition.z)*(endTouchPosition.z - startTouchPosition.z))/20f,endTouchPosition.z - startTouchPosition.z).normalized;
			_shuriken.rigidbody.velocity = direction * 15 * saveDistance;
			Instantiate(_flick,Vector3.zero,Quaternion.identity);
		// The index wraps from 8 back to 0, matching the nine pooled objects.
		i = i+1;
		if(i > 8)
			i = 0;
		// Reactivates the children of the object that will be thrown next.
		foreach ( Transform child in array [i].transform) {
				child.gameObject.SetActive (true);
			}
		
	}
}
