/*
 * Tracks player health and decides when a round ends, through a static instance that GUIScoring
 * reads. Each fixed step clamps health to the range 0 to 100, then watches two end conditions. One
 * is being out of shurikens for between one and two seconds; the other is health reaching zero,
 * which ends the game one fixed step later. Both endings post the score through
 * ExternalInterfaceHandler, pause Scoring and load a ScreenManager screen, and gameOver keeps one
 * ending from following the other.
 */
using UnityEngine;

public class Health : MonoBehaviour {

	public float _totalHealth;
	public static Health instance;
	bool scoreZero;
	float timeAtShurikenOut;
	public float time;
	public TimeManagement timemanage;
	public int _aiHit;
	public int _goodPeopleHit;
	private bool chekAgain;
	public GameObject shurikenAudio;
	public float timeAtbombStart;
	private float gameOverTime;
	public bool gameOver;
	private float timeWaitForOver;
	private bool gameFinish;
	public GUITexture _textureAfterBombeffect;
	public int _powerUp = 0;
	public GameObject _bgaudio;
    public Scoring scoreScript;

	// Use this for initialization
	void Awake () {
		time = timemanage.timeInPlayingMode;
		instance = this;

		gameFinish = false;
	}

	bool create = true;
	public float _timeInterval = 0.1f;
	void FixedUpdate () {

		if(_totalHealth > 100)
		{
			_totalHealth = 100;
		}
		if(_totalHealth < 0)
		{
			_totalHealth = 0;
		}


		// The moment shurikens run out is recorded only once. create blocks re-recording until a
		// shuriken returns.
		if (Scoring.instance._noofShurikenAtThatTime <= 0 && create == true) {
						timeAtShurikenOut = Time.time;
			create = false;
			chekAgain = true;

				} 

				if (Scoring.instance._noofShurikenAtThatTime >= 1) {
						chekAgain = false;
			create = true;
				}


				// The one-to-two-second window gives a refill time to disarm chekAgain. Many fixed
				// steps fall inside the window, and gameOver makes the ending fire only once.
				if (Time.time - timeAtShurikenOut > 1.0f && Time.time - timeAtShurikenOut < 2.0f && chekAgain == true && gameOver == false) {
						gameOverDueToShurikenLose ();
						gameOver = true;
						chekAgain = false;
				}


				if (_totalHealth <= 0 && gameOver == false) {
						
						Scoring.instance.pause = true;
						gameOver = true;

			gameFinish = true;
			timeWaitForOver = Time.time;
			_textureAfterBombeffect.enabled = true;
				} 

		// Time.time does not advance within a fixed step, so this is false on the step that set
		// timeWaitForOver and true from the next step on.
		if (Time.time - timeWaitForOver > 0 && gameFinish == true) {

			gameover();
			gameOver = true;
			gameFinish = false;

			print ("game Over");
		}
	}

	void gameover()
	{
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, "1_" + scoreScript._totalScore);
        
						Instantiate (shurikenAudio, new Vector3 (0.0f, 0.0f, 0.0f), Quaternion.identity);
						
						GameObject.Find ("Screen Manager").GetComponent<ScreenManager> ().LoadScreen ("GameOver due To Health");
						Scoring.instance.pause = true;
						_totalHealth = 100;
				if(GameObject.FindGameObjectWithTag("BG") != null)
				{
					Destroy(GameObject.FindGameObjectWithTag("BG"));
				}
		Instantiate (_bgaudio, Vector3.zero, Quaternion.identity);
        print("Score Posted");
	}

	void gameOverDueToShurikenLose()
	{
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, "1_" + scoreScript._totalScore);
						Instantiate (shurikenAudio, new Vector3 (0.0f, 0.0f, 0.0f), Quaternion.identity);
						
						GameObject.Find ("Screen Manager").GetComponent<ScreenManager> ().LoadScreen ("Out Of Shuriken");
						Scoring.instance.pause = true;

						Scoring.instance.shurikenCount ();

		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads);
        print("Score Posted");

	}
}
