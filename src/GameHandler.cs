using UnityEngine;
/// <summary>
/// Holds a ball reference; every method here is empty.
/// </summary>
public class GameHandler : MonoBehaviour {
	public Transform _Ball;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void ballVelocity()
	{
	}
	void OnGUI()
	{
	}
}
