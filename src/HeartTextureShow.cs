/*
 * Draws a heart texture through immediate-mode GUI at x 349. It starts at y 170 and rises 100
 * pixels per second once fixed updates begin.
 */
using UnityEngine;

public class HeartTextureShow : MonoBehaviour {

	float Point;
	float GetHitEffect;
	public RotateShuriken _shuriken;
	public float _point;
	public Vector2 screenPos2;
	public Texture2D _heartTexture;
	private bool guiHeart;
	private float yPosition;

	void Awake ()
	{
		yPosition = 170;
	}

	void OnGUI()
	{
		if(guiHeart)
		{
			GUI.Label (new Rect (349, yPosition, 50, 50), _heartTexture);
		}
	}

	void Update()
	{
	}

	float targY;
	Vector3 PointPosition;

	void FixedUpdate()
	{
		targY = screenPos2.y;
		guiHeart = true;
		yPosition -= Time.deltaTime*100;
	}
}
