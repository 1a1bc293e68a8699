using UnityEngine;

/// <summary>
/// Currently holds no behaviour; both callbacks are empty.
/// </summary>
public class ScoreAndNumberOfShuriken : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
