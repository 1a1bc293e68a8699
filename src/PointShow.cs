/*
 * Draws a floating score label where _shuriken._aiPosition appears on screen. The label is green
 * with "+" or red with "-" depending on score, and it rises over time.
 */
using UnityEngine;

public class PointShow : MonoBehaviour {
	
	float Point = 0;
	public GUISkin PointSkin;
	public GUISkin PointSkinShadow;
	float GetHitEffect = 0f;
	public RotateShuriken _shuriken;
	float targY ;
	
	
	Vector3 PointPosition;
	public float _point;
	
	Vector3 screenPos2 ;
	void Awake(){
		// An object named exactly "Shuriken(Clone)" with a RotateShuriken component must exist
		// when this awakens.
		_shuriken=GameObject.Find("Shuriken(Clone)").GetComponent<RotateShuriken>();
		// The screen position is taken once, so the label does not follow the figure. Screen y
		// counts from the bottom and GUI y from the top.
		screenPos2 = Camera.main.camera.WorldToScreenPoint(_shuriken._aiPosition);
		targY=Screen.height-screenPos2.y;
	}
	public enum scoring{
		POSITIVE,
		NEGATIVE
	}
		public scoring score;
	void OnGUI(){
		if(score==scoring.POSITIVE){
		GetHitEffect += Time.deltaTime*30;
		GUI.color = Color.green;
		GUI.skin = PointSkinShadow;
		
		// The shadow skin is drawn first, so the main-skin label at the same spot draws over it.
		GUI.Label (new Rect (screenPos2.x , targY, 80, 70),"+ "+_point.ToString() );
		
		GUI.skin = PointSkin;
		
		GUI.Label (new Rect (screenPos2.x , targY, 120, 120),"+ "+_point.ToString() );
		}
		else if(score==scoring.NEGATIVE){
			GetHitEffect += Time.deltaTime*30;
			GUI.color = Color.red;
			GUI.skin = PointSkinShadow;
			
			GUI.Label (new Rect (screenPos2.x , targY, 80, 70),"- "+_point.ToString() );
			
			GUI.skin = PointSkin;
			
			GUI.Label (new Rect (screenPos2.x , targY, 120, 120),"- "+_point.ToString() );
		}
	}
	void Update(){
		// At 60 frames per second the label rises about 3.3 pixels per frame, or 200 per second,
		// with no stopping point.
		targY-=Time.deltaTime*200;
		
		
		
	}
	
}
