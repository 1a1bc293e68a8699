using UnityEngine;

public class MakeChildAndChangedirection : MonoBehaviour {

	public NavMeshAgent _self;
	public Transform _with;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// A "girls" object that touches this becomes its child and moves with it. The agent then heads
	/// to _with.
	/// </summary>
	void OnCollisionEnter (Collision other) {
		
		if (other.collider.tag=="girls") {
			
			other.transform.parent=transform;	
			
			print ("child");
			_self.destination=_with.position;
		}
		
		
		
	}
}
