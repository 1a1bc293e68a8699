/*
 * Reacts to triggers according to layer, with AI tags AI1 to AI4 and good tags Good1 and Good2. In
 * ForEffect mode, an AI hit spawns cut effects and costs 10 health, and a good hit spawns heart
 * effects and adds 10 health. In ForDestroy mode, the hit object's parent is removed.
 */
using UnityEngine;

public class LifelossAndIncrese : MonoBehaviour {
	
	public Transform _aiNearToCamera;
	public Transform _cutEffect;
	public Transform _heartEffect;
	public Transform _cutEffectSound;
	public Transform _heartEffectSound;
	public float _timeItervalFordestroy;
	public enum Surface{
		ForDestroy,
		ForEffect
			
		
		
	}
	public Surface layer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider hit){
		if(layer==Surface.ForEffect){
			if(hit.tag=="AI1"||hit.tag=="AI2"||hit.tag=="AI3"|| hit.tag=="AI4"){
			print ("AI Collide");
			Instantiate(_cutEffect,new Vector3(0f,0f,0f),Quaternion.identity);
			// The copy is placed 0.5 up and 1.5 forward in z from the hit object.
			Instantiate(_aiNearToCamera,hit.transform.position+new Vector3(0,.5f,1.5f),Quaternion.identity);	
			Instantiate (_cutEffectSound,new Vector3(0f,0f,0f),Quaternion.identity);
			Health.instance._totalHealth-=10f;
			}
			if(hit.tag=="Good1"||hit.tag=="Good2"){
				print ("Good Person Collide");
				Instantiate (_heartEffect,hit.transform.position+new Vector3(0,.5f,1.5f),Quaternion.identity);
				Instantiate (_heartEffectSound,new Vector3(0f,0f,0f),Quaternion.identity);
				Health.instance._totalHealth+=10f;
			}
		}
		else if(layer==Surface.ForDestroy){
			if(hit.tag=="AI1"||hit.tag=="AI2"||hit.tag=="AI3"|| hit.tag=="AI4"){
			// Destroys the parent, so the tagged collider must sit under a parent transform, and
			// the whole group goes with it.
			Destroy(hit.transform.parent.gameObject);
			}
			if(hit.tag=="Good1"||hit.tag=="Good2"){
				print ((transform.name));
				Destroy(hit.gameObject.transform.parent.gameObject);
			}
			
		}
	}
	
}
