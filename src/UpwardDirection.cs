/*
 * Scales the object by its z distance from the main camera and raises it each frame in proportion
 * to that distance. At distance 20 the scale is 1 and it rises 0.2 per frame.
 */
using UnityEngine;

public class UpwardDirection : MonoBehaviour {
	private float y;
	float distanceFromCamera;
	// Use this for initialization
	void Start () {
		distanceFromCamera = transform.position.z - Camera.mainCamera.transform.position.z;
		y = transform.position.y;
		transform.localScale = new Vector3(distanceFromCamera*0.05f,distanceFromCamera*0.05f,distanceFromCamera*0.05f);
	}
	
	// Update is called once per frame
	void Update () {
		// Holds the tracked height while leaving x and z free.
		transform.position = new Vector3(transform.position.x,y,transform.position.z);
		y+=0.01f * distanceFromCamera;
	}
}
