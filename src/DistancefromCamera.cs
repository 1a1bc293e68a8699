/*
 * Acts once when this object comes within 1.5 units of the Main Camera. It spawns a heart and
 * passes its screen position to a HeartTextureShow added to the heart-tagged object. It also adds
 * 15 health, removes its children, and then removes itself.
 */
using UnityEngine;


public class DistancefromCamera : MonoBehaviour {
	// Use this for initialization
	private Transform _camera;
	private Transform _transform;
	public GameObject _heart;
	public Vector2 _heartPosition;
	void  Start (){
		_camera=GameObject.Find("Main Camera").transform;
		_transform=transform;
	}
	
	// Update is called once per frame
	void  Update (){
		if(Vector3.Distance(_transform.position,_camera.position)<1.5f){
			
			_heartPosition=Camera.main.camera.WorldToScreenPoint(_transform.position);
			
			
			print("Heart");
			Instantiate(_heart,new Vector3(0.0f,0.0f,0.0f),Quaternion.identity);
			HeartTextureShow _heartShow=GameObject.FindGameObjectWithTag("heart").AddComponent<HeartTextureShow>();
			_heartShow.screenPos2=_heartPosition;
			Health.instance._totalHealth+=15.0f;
			foreach(Transform _child in transform){
				Destroy(_child.gameObject);
			}
			Destroy(this);
		}
	}
}
