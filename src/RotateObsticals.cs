using UnityEngine;

public class RotateObsticals : MonoBehaviour {

	int x;
	int newXLeft;
	int newXRight;
	int sign = 2;
	// Use this for initialization
	void Start () {

		// Swing limits are 20 degrees either side of the starting x angle, e.g. a start of 30
		// gives 10 to 50.
		x = (int)transform.eulerAngles.x;
		newXLeft = x - 20;
		newXRight = x +20;
	}
	
	// Update is called once per frame
	void Update () {
		// 20 degrees per second; flipping sign reverses direction.
		transform.Rotate ( 10 * sign * Time.deltaTime,0, 0);

		// eulerAngles.x is returned in 0 to 360, so it is read as the turn from the start angle,
		// which keeps limits below 0 or above 360 in reach.
		float angle = x + Mathf.DeltaAngle(x, transform.eulerAngles.x);
		if(angle<newXLeft || angle>newXRight)
		{
			sign = -sign;
		}
	}
}
