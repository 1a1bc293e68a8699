/*
 * Drives a rigidbody through the wavepoint array at a fixed speed and halts it once at a chosen
 * index. Each frame applies the velocity chosen earlier, then recomputes it toward the current
 * target.
 */
using UnityEngine;

public class WavePointConrtols : MonoBehaviour
{
	private int i;

	private Vector3 distance;

	public Transform[] wavepoint;

	public float speed = 1f;

	/// <summary>
	/// Value of i that triggers the halt; 3 halts after reaching wavepoint[2].
	/// </summary>
	public int StopAtWhichPoint = 3;

	private float time;

	public float _waitForStartAI;

	private float _timeInterval;

	public float StayTime = 1f;

	private float timeSecond;

	private Vector3 speedAtAllTime;

	private bool stop;

	private float timeAtStop;

	private Transform _transform;


	private void Start()
	{
		this._transform = transform;
		if (TimeManagement.instance != null)
		{
			this.time = TimeManagement.instance.timeInPlayingMode;
		}
	}


	private void Update()
	{
		if (Scoring.instance.pause)
		{
			this._transform.rigidbody.isKinematic = true;
		}
		else
		{
			this._transform.rigidbody.isKinematic = false;
			// Uses the velocity computed on the previous frame by the steering below.
			this._transform.rigidbody.velocity = this.speedAtAllTime;
		}
		// Steering begins _waitForStartAI seconds after timeSecond and ends once i reaches 8.
		if (TimeManagement.instance.timeInPlayingMode - this.timeSecond > this._waitForStartAI && this.i < 8)
		{
			if (this._transform.gameObject != null)
			{
				this.distance = (this.wavepoint[this.i].position - this._transform.position).normalized * this.speed;
			}
			if (Vector3.Distance(this._transform.position, this.wavepoint[this.i].position) < 0.5f)
			{
				this.time = TimeManagement.instance.timeInPlayingMode;
				this.i++;
			}
			if (this.i == this.StopAtWhichPoint && !this.stop)
			{
				this.timeAtStop = TimeManagement.instance.timeInPlayingMode;
				this.stop = true;
			}
			// The stop flag is never cleared, so the halt happens once; after StayTime, movement
			// resumes.
			if (TimeManagement.instance.timeInPlayingMode - this.timeAtStop < this.StayTime && this.stop)
			{
				this.speedAtAllTime = Vector3.zero;
			}
			else
			{
				this.speedAtAllTime = this.distance;
			}
		}
	}
}
