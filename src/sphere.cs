/*
 * Homes in on the "Shuriken1" object at 10 units per second; on reaching it, spawns particles and
 * zeroes total health.
 */
using UnityEngine;

public class sphere : MonoBehaviour
{
	public Transform _camera;

	public float force = 1f;

	private Vector3 sphereDir;

	private float time;

	public Transform _particles;


	private void Start()
	{
		Physics.IgnoreLayerCollision(11, 12);
		this._camera = GameObject.Find("Shuriken1").transform;
		this.time = TimeManagement.instance.timeInPlayingMode;
	}


	private void Update()
	{
		this.transform.rigidbody.velocity = (this._camera.position - this.transform.position).normalized * 10f;
		if (Vector3.Distance(this._camera.position, this.transform.position) < 0.5f)
		{
			// Destroy is deferred to frame end, so the position read by Instantiate is still
			// valid.
			Destroy(this.gameObject);
			Instantiate(this._particles, this.transform.position, Quaternion.identity);
			Health.instance._totalHealth = 0f;
		}
	}
}
