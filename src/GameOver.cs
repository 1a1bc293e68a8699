/*
 * On load, shows the final score and kill counts from Scoring. The truncated score is stored under
 * the PlayerPrefs key "score" when it beats the saved value, which reads as 0 if no value was
 * saved.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {
	public GUIText _score;
	public GUIText _maxScore;
	public GUIText _ninjaHit;
	public GUIText _goodPeopleHit;
	// Use this for initialization
	void Start () {
		_score.text = Scoring.instance._totalScore.ToString ();
		int total = (int)Scoring.instance._totalScore;
		if(PlayerPrefs.GetInt("score") < total)
		{
			PlayerPrefs.SetInt("score",total);
		}
		_maxScore.text = PlayerPrefs.GetInt ("score").ToString ();
		_ninjaHit.text = Scoring.instance._totalNoofAIKilled.ToString();
		_goodPeopleHit.text = Scoring.instance._totalNoOfGoodPersonKilled.ToString ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
