using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it adds nothing.
/// </summary>
public class WaitForaction : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
