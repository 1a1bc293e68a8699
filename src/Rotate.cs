using UnityEngine;

public class Rotate : MonoBehaviour {
	Transform _transform;
	// Use this for initialization
	void Start () {
		_transform=transform;
	}
	
	// Update is called once per frame
	void Update () 
	{ 
		// Fixed 2 degrees about z per frame, so spin speed follows frame rate.
		_transform.Rotate(0,0,2);

	}
}
