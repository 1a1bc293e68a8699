using UnityEngine;

/// <summary>
/// Reads the touch from mouse button 0: began is pressed this frame, ended is released this frame,
/// stationary is held and not moved since the last frame, moving is held and moved.
/// </summary>
public class InputHandler : MonoBehaviour {

	public static InputHandler instance;

	void Awake () {
		instance = this;
	}

	public bool isTouchBegan () {
		return Input.GetMouseButtonDown(0);
	}

	public bool isTouchMoving () {
		return Input.GetMouseButton(0) && (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0);
	}

	public bool isTouchStationary () {
		return Input.GetMouseButton(0) && !isTouchMoving();
	}

	public bool isTouchEnded () {
		return Input.GetMouseButtonUp(0);
	}
}
