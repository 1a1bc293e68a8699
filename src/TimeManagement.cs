using UnityEngine;

/// <summary>
/// Accumulates play time, skipping paused frames.
/// </summary>
public class TimeManagement : MonoBehaviour {
	public float timeInPlayingMode;
	private float time;
	public static TimeManagement instance;
	// Use this for initialization
	void Start () {
		// instance stays null until Start runs, so reads from another Start may see null.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		if(!Scoring.instance.pause)
		timeInPlayingMode += Time.deltaTime;
	}
}
