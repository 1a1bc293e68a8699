/*
 * Plays one of eight randomly chosen moves, starting one unit in front of the main camera along
 * world z. Cases 1–4 move _object1 right and 5–8 move _object2 left, each at 10 units per second
 * with a different vertical drift.
 */
using UnityEngine;

public class TrailEffect : MonoBehaviour {
	public Transform _object1;
	public Transform _object2;
	
	private int trail;
	// Use this for initialization
	void Start () {
		// Random.Range with integers excludes the upper bound, so every case from 1 to 8 can be
		// picked.
		trail = Random.Range (1,9);
		transform.position = Camera.main.transform.position + new Vector3(0,0,1f);		
	}
	
	// Update is called once per frame
	void Update () {
		switch(trail){
		
		case 1:
			_object1.Translate(10 * Time.deltaTime,0.4f*Time.deltaTime,0);	
			break;
		case 2:
			_object1.Translate(10 * Time.deltaTime,-0.8f*Time.deltaTime,0);	
			break;
		case 3:
			_object1.Translate(10 * Time.deltaTime,-1.8f*Time.deltaTime,0);	
			break;
		case 4:
			_object1.Translate(10 * Time.deltaTime,-2.8f*Time.deltaTime,0);	
			break;
			
		case 5:			
			_object2.Translate(-10 * Time.deltaTime,0.4f*Time.deltaTime,0);	
			break;
		case 6:
			_object2.Translate(-10 * Time.deltaTime,-0.8f*Time.deltaTime,0);	
			break;
		case 7:
			_object2.Translate(-10 * Time.deltaTime,-1.8f*Time.deltaTime,0);	
			break;
		case 8:
			_object2.Translate(-10 * Time.deltaTime,-2.8f*Time.deltaTime,0);	
			break;
		}
	}
}
