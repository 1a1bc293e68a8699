/*
 * Turns a mouse or touch swipe that begins on a weapon-layer collider into a thrown shuriken. Each
 * frame, Update casts the pointer ray onto the surface layer and keeps the last thrown shuriken's
 * speed between min and max. It then follows the touch phases reported by InputHandler.instance. A
 * touch that begins over the weapon arms the flick; while moving or on release, the swipe length
 * is measured on the surface. Past the threshold it spawns a shuriken and calls throwBall, which
 * needs endTouchPosition and saveDistance already set for that frame.
 */
using UnityEngine;

public class LeftRightAndSwipe2 : MonoBehaviour {
	
	public Transform shuriken;
	private Vector3 startTouchPosition;
	private Vector3 endTouchPosition;
	private Vector3 rayPosition;
	public LayerMask _surface;
	public LayerMask _weaponLayer;
	public Transform  _shurikenprefab;
	public Transform _ninjaWeapon;
	private float savePreXPosition;
	private float savePostXPosition;
	private float savePreZPosition;
	private float savePostZPosition;
	private float saveDistance;
	private float forceWithFlick;
	private float timeAtTouchBegan;
	private float timeAtTouchEnd;
	public float throwSpeed=20f;
	public float min =5f;
	public float max=50f;
	public float FlickDistance=100f;
	public enum  Controls{
		ON,
		OFF
	}
	public Controls flick;
	// Use this for initialization
	void Start () {
		// Turns off physics collisions between layers 8 and 10 and between layers 9 and 10 for the
		// whole scene.
		Physics.IgnoreLayerCollision(8, 10);
		Physics.IgnoreLayerCollision(9, 10);
	}
	void Awake(){

	}	
		// Update is called once per frame
	void Update () {
		RaycastHit surfaceHit;
		RaycastHit weaponHit;
		Ray ninjaWeaponrayPosition;
		ninjaWeaponrayPosition=Camera.main.ScreenPointToRay(Input.mousePosition);
		// When the pointer is off the surface layer, rayPosition keeps its previous value, so the
		// throw end point can come from an earlier frame.
		if(Physics.Raycast(ninjaWeaponrayPosition,out surfaceHit,Mathf.Infinity,_surface)){
			rayPosition=surfaceHit.point;
		}
		if(shuriken!=null){
			// Clamps speed along the same direction: with min 5 a speed of 2 becomes 5, and with
			// max 50 a speed of 80 becomes 50. The lower bound skips kinematic bodies, and a zero
			// velocity stays zero because its normalized form is zero.
			if(shuriken.rigidbody .velocity.magnitude <min && !shuriken.rigidbody .isKinematic){
				
				shuriken.rigidbody.velocity=min*shuriken.rigidbody.velocity.normalized;
			}
			else if(shuriken.rigidbody .velocity.magnitude>max){
				shuriken.rigidbody.velocity= max*shuriken.rigidbody.velocity.normalized;
			}
			
		}
		if(InputHandler.instance.isTouchBegan()){
			
			timeAtTouchBegan=Time.time;
			// Only a touch that begins over the weapon layer arms the flick.
			if(Physics.Raycast(ninjaWeaponrayPosition,out weaponHit,Mathf.Infinity,_weaponLayer)){
				
				
				flick=Controls.ON;
				print ("ninja");
				
			}
		
				
			else {flick=Controls.OFF;}
			// The throw is measured from this fixed point, which is also the spawn point, not from
			// where the finger went down.
			startTouchPosition=new Vector3(0f,0.9814036f,-7.56f);
			// Swipe length is measured in the x and z plane from the weapon hit point; height is
			// ignored.
			savePreXPosition=weaponHit.point.x;
			
			savePreZPosition=weaponHit.point.z;
			
			
			
		}
		if(InputHandler.instance.isTouchMoving()||InputHandler.instance.isTouchStationary()){
			
			endTouchPosition=rayPosition;
			savePostXPosition=surfaceHit.point.x;
			savePostZPosition=surfaceHit.point.z;
			// Flat distance: moving from (0,0) to (3,4) in x and z gives 5.
			saveDistance=Mathf.Sqrt((savePostXPosition-savePreXPosition)*(savePostXPosition-savePreXPosition)
			                        +(savePostZPosition-savePreZPosition)*(savePostZPosition-savePreZPosition));
			if(saveDistance>FlickDistance){
				if(flick==Controls.ON){
					timeAtTouchEnd=Time.time;
					shuriken=Instantiate(_shurikenprefab,new Vector3(0f,0.9814036f,-7.56f),Quaternion.Euler (new Vector3(-90f,0f,0f))) as Transform;
					throwBall();
					
				}
				// Disarming once the threshold is passed gives at most one throw per touch, so
				// release cannot throw a second shuriken.
				flick=Controls.OFF;
			}
		
		}
		if(InputHandler.instance.isTouchEnded()){
			
			endTouchPosition=rayPosition;
			savePostXPosition=surfaceHit.point.x;
			savePostZPosition=surfaceHit.point.z;
			saveDistance=Mathf.Sqrt((savePostXPosition-savePreXPosition)*(savePostXPosition-savePreXPosition)
			                        +(savePostZPosition-savePreZPosition)*(savePostZPosition-savePreZPosition));
			
			// Release uses a much smaller threshold than FlickDistance, so an armed swipe too
			// short to throw while moving still throws when the finger lifts.
			if(saveDistance>.5f){
				if(flick==Controls.ON){
					shuriken=Instantiate(_shurikenprefab,new Vector3(0f,0.9814036f,-7.56f),Quaternion.Euler (new Vector3(-90f,0f,0f))) as Transform;
					timeAtTouchEnd=Time.time;
					throwBall();
				}
				flick=Controls.OFF;
				
			}
		}
	}
	/// <summary>
	/// The x and z offsets from the fixed start become the velocity, and the flat length divided by
	/// 10 becomes the upward part. For offsets x 3 and z 4, that gives (3, 0.5, 4). With throwSpeed
	/// 20 and saveDistance 2, the result is (120, 20, 160), which the next Update caps to max.
	/// </summary>
	void throwBall(){
		// The body must be non-kinematic so the set velocity moves it and the lower speed clamp
		// applies.
		shuriken.rigidbody.isKinematic=false;
		Vector3 velocity=new Vector3((endTouchPosition.x-startTouchPosition.x),
		                             Mathf.Sqrt((endTouchPosition.x-startTouchPosition.x)*(endTouchPosition.x-startTouchPosition.x)
		                                        +(endTouchPosition.z-startTouchPosition.z)*(endTouchPosition.z-startTouchPosition.z))/10f,(endTouchPosition.z-startTouchPosition.z));
		shuriken.rigidbody.velocity=velocity*throwSpeed*saveDistance;
	}
	
}
