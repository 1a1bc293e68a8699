/*
 * Mirrors live game state onto legacy GUIText and GUITexture elements on every fixed step.
 * FixedUpdate reads three singletons in turn. Scoring supplies the score and shuriken counters.
 * Health drives a bar whose number of lit segments equals health divided by ten. PowerUp drives an
 * indicator with a counter. Each band of ten lights only one colour group: the texture set at 90
 * and 100, blue at 70 and 80, yellow from 40 to 60, and red from 10 to 30.
 */
using UnityEngine;

public class GUIScoring : MonoBehaviour
{
	/// <summary>
	/// Shows Scoring._totalScore. When this field is null, both counter texts are skipped.
	/// </summary>
	public GUIText _score;
	/// <summary>
	/// Shows the current shuriken count. It is written only when _score is set and has no null
	/// check of its own.
	/// </summary>
	public GUIText _srk;
	private bool pause;
	/// <summary>
	/// First of the ten segments lit together when health is 90 or 100. texture10 is the one extra
	/// segment at 100.
	/// </summary>
	public GUITexture texture1;
	public GUITexture texture2;
	public GUITexture texture3;
	public GUITexture texture4;
	public GUITexture texture5;
	public GUITexture texture6;
	public GUITexture texture7;
	public GUITexture texture8;
	public GUITexture texture9;
	public GUITexture texture10;
	/// <summary>
	/// Blue segments: blue4 to blue10 light at health 70, and blue3 joins them at 80. The null
	/// check on blue3 also gates the whole health switch.
	/// </summary>
	public GUITexture blue3;
	public GUITexture blue4;
	public GUITexture blue5;
	public GUITexture blue6;
	public GUITexture blue7;
	public GUITexture blue8;
	public GUITexture blue9;
	public GUITexture blue10;
	/// <summary>
	/// Yellow segments light from the high end: yellow7 to yellow10 at 40, then yellow6 joins at 50
	/// and yellow5 at 60.
	/// </summary>
	public GUITexture yellow5;
	public GUITexture yellow6;
	public GUITexture yellow7;
	public GUITexture yellow8;
	public GUITexture yellow9;
	public GUITexture yellow10;
	/// <summary>
	/// Red segments: red10 alone at 10, red9 added at 20, and red8 added at 30.
	/// </summary>
	public GUITexture red8;
	public GUITexture red9;
	public GUITexture red10;
	/// <summary>
	/// Health truncated to an int on each step, used only as the switch key.
	/// </summary>
	int health;
	/// <summary>
	/// Indicator object that is active while PowerUp holds at least one power-up. When it is null,
	/// the whole power-up block is skipped.
	/// </summary>
	public GameObject _PowerUpOn;
	/// <summary>
	/// Counter text next to the indicator. It is emptied, not disabled, when no power-up remains.
	/// </summary>
	public GUIText _noOfPowerUp;
	// Use this for initialization
	void Start ()
	{ 
	
	}
	
	/// <summary>
	/// Because this is FixedUpdate, the refresh runs at the physics rate and may run zero or
	/// several times per rendered frame.
	/// </summary>
	void FixedUpdate ()
	{
				if (_score != null) {
						// Scoring.instance is dereferenced without a null check, so the Scoring
						// singleton must be assigned before the first fixed step.
						_score.text = Scoring.instance._totalScore.ToString ();
						_srk.text = Scoring.instance._noofShurikenAtThatTime.ToString ();
				}
				// The cast truncates toward zero, so 69.9 becomes 69. Health clamps _totalHealth
				// to the range 0 to 100 in its own FixedUpdate.
				health = (int)Health.instance._totalHealth;
				// Only blue3 is checked here. When it is set, all 27 segment fields are used
				// without checks, so they must be assigned together.
				if (blue3 != null) {
						// Only exact multiples of ten from 0 to 100 have a case. Any other value,
						// such as 55, matches nothing, so every segment keeps the state left by
						// the last matching step. The bar therefore changes only when truncated
						// health lands exactly on a multiple of ten.
						switch (health) {
						// Zero health hides every segment.
						case 0:
		
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;
				
								// This case also deactivates each segment's GameObject. The other
								// cases set only enabled and contain no SetActive call.
								texture1.gameObject.SetActive (false);
								texture2.gameObject.SetActive (false);
								texture3.gameObject.SetActive (false);
								texture4.gameObject.SetActive (false);
								texture5.gameObject.SetActive (false);
								texture6.gameObject.SetActive (false);
								texture7.gameObject.SetActive (false);
								texture8.gameObject.SetActive (false);
								texture9.gameObject.SetActive (false);
								texture10.gameObject.SetActive (false);
								blue3.gameObject.SetActive (false);
								blue4.gameObject.SetActive (false);
								blue5.gameObject.SetActive (false);
								blue6.gameObject.SetActive (false);
								blue7.gameObject.SetActive (false);
								blue8.gameObject.SetActive (false);
								blue9.gameObject.SetActive (false);
								blue10.gameObject.SetActive (false);
				
								yellow5.gameObject.SetActive (false);
								yellow6.gameObject.SetActive (false);
								yellow7.gameObject.SetActive (false);
								yellow8.gameObject.SetActive (false);
								yellow9.gameObject.SetActive (false);
								yellow10.gameObject.SetActive (false);
				
								red8.gameObject.SetActive (false);
								red9.gameObject.SetActive (false);
								red10.gameObject.SetActive (false);
				
								break;
						// One lit segment: red10 only. Each case writes all 27 enabled flags, so
						// its result does not depend on which case ran before.
						case 10:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = true;

								break;

						// Two segments: red9 and red10.
						case 20:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = false;
								red9.enabled = true;
								red10.enabled = true;
				
				
								break;
						// Three segments: the full red group, red8 to red10.
						case 30:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = true;
								red9.enabled = true;
								red10.enabled = true;
				
								break;
				
						// Four segments. The bar moves from red to yellow here, so every red flag
						// is false.
						case 40:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								// Yellow lights from the high index downward: yellow7 to yellow10
								// here.
								yellow7.enabled = true;
								yellow8.enabled = true;
								yellow9.enabled = true;
								yellow10.enabled = true;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;		
				
								
								break;
				
						// Five segments: yellow6 to yellow10.
						case 50:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = true;
								yellow7.enabled = true;
								yellow8.enabled = true;
								yellow9.enabled = true;
								yellow10.enabled = true;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;
				
								
								break;
				
						// Six segments: the full yellow group, starting at yellow5.
						case 60:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = true;
								yellow6.enabled = true;
								yellow7.enabled = true;
								yellow8.enabled = true;
								yellow9.enabled = true;
								yellow10.enabled = true;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;
				
								
								break;
				
						// Seven segments. The bar moves to blue here, and the yellow group goes
						// dark.
						case 70:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = false;
								// Lit from blue4 upward. blue3 stays off until health reaches 80.
								blue4.enabled = true;
								blue5.enabled = true;
								blue6.enabled = true;
								blue7.enabled = true;
								blue8.enabled = true;
								blue9.enabled = true;
								blue10.enabled = true;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;
				
								
								break;
				
						// Eight segments: the full blue group, blue3 to blue10.
						case 80:
								texture1.enabled = false;
								texture2.enabled = false;
								texture3.enabled = false;
								texture4.enabled = false;
								texture5.enabled = false;
								texture6.enabled = false;
								texture7.enabled = false;
								texture8.enabled = false;
								texture9.enabled = false;
								texture10.enabled = false;
								blue3.enabled = true;
								blue4.enabled = true;
								blue5.enabled = true;
								blue6.enabled = true;
								blue7.enabled = true;
								blue8.enabled = true;
								blue9.enabled = true;
								blue10.enabled = true;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;
				
								
								break;
				
						// Nine segments from the texture group: texture1 to texture9.
						case 90:
								texture1.enabled = true;
								texture2.enabled = true;
								texture3.enabled = true;
								texture4.enabled = true;
								texture5.enabled = true;
								texture6.enabled = true;
								texture7.enabled = true;
								texture8.enabled = true;
								texture9.enabled = true;
								// texture10 is the only segment that differs between 90 and 100.
								texture10.enabled = false;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;
				
								
								break;
				
						// Full health lights all ten texture segments and nothing from the colour
						// groups.
						case 100:
								texture1.enabled = true;
								texture2.enabled = true;
								texture3.enabled = true;
								texture4.enabled = true;
								texture5.enabled = true;
								texture6.enabled = true;
								texture7.enabled = true;
								texture8.enabled = true;
								texture9.enabled = true;
								texture10.enabled = true;
								blue3.enabled = false;
								blue4.enabled = false;
								blue5.enabled = false;
								blue6.enabled = false;
								blue7.enabled = false;
								blue8.enabled = false;
								blue9.enabled = false;
								blue10.enabled = false;
				
								yellow5.enabled = false;
								yellow6.enabled = false;
								yellow7.enabled = false;
								yellow8.enabled = false;
								yellow9.enabled = false;
								yellow10.enabled = false;
				
								red8.enabled = false;
								red9.enabled = false;
								red10.enabled = false;
				
								
								break;
			}
		}



		// This block runs regardless of the blue3 check above. It is guarded only by _PowerUpOn.
		if (_PowerUpOn != null) {
			// PowerUp.instance is read with no null check, so its singleton must exist whenever
			// _PowerUpOn is set. Zero and negative counts both take the hide branch.
			if (PowerUp.instance._powerUp > 0) {

				_PowerUpOn.SetActive (true);

				// _noOfPowerUp has no null check, so it must be assigned whenever _PowerUpOn is.
				_noOfPowerUp.text = PowerUp.instance._powerUp.ToString ();
			} else {
				_PowerUpOn.SetActive (false);

				// Emptying the text hides the number while leaving the GUIText component enabled.
				_noOfPowerUp.text = string.Empty;
			}
		}
	}
}
