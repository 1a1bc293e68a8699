/*
 * Holds the running score and star counts as a scene singleton that other scripts update through
 * instance, and stores star totals in PlayerPrefs.
 */
using UnityEngine;

public class Scoring : MonoBehaviour {
	
	public float _totalScore, _totalNoofAIKilled, _totalNoOfGoodPersonKilled;

	public static Scoring instance;
	public GUIText _scoreText;
	public int _noOfshurikenStartGameFixed;
	public bool pause;

	public int  _noofShurikenAtThatTime;
	public int _noOfsrikenAtStartgame = 20;

	void Start () {
		instance = this;
		_totalScore = 0;
		_noOfshurikenStartGameFixed = _noOfsrikenAtStartgame;
		PlayerPrefs.SetInt("Shuriken",_noOfsrikenAtStartgame);
		
		// GetInt returns 0 for a missing key, so buyShuriken is zeroed only on a load with no
		// stored firstLoad flag.
		if(PlayerPrefs.GetInt("firstLoad") == 0){
			PlayerPrefs.SetInt("firstLoad",1);
			PlayerPrefs.SetInt("buyShuriken",0);
		}
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null); 

	}
	
	public void shurikenCount(){
		_noofShurikenAtThatTime = PlayerPrefs.GetInt("Shuriken");
	}
	
	public void increseShuriken(){
		// Each call adds 10 to the stored purchase count, so 0 becomes 10.
		PlayerPrefs.SetInt("buyShuriken",PlayerPrefs.GetInt("buyShuriken")+10);
	}
	
	public void destroy(){
	}
	
}
