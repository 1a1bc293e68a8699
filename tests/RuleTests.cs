/*
 * Checks the rules, branches and limits the player journeys rely on: guards that stop a throw,
 * clamps and caps, timers, fallbacks when nothing is hit or nothing is left, and smaller
 * components that are built by hand. Many tests make objects with Scene.Make, set their fields
 * directly, then pass them to Engine.Load before stepping frames. Contacts are sent with Scene.Hit
 * or SendMessage. Press sets the pointer for exactly one frame, and Private reads a component's
 * non-public float state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : GameTest {

	static void Press (Vector3 at, bool held) {
		// A press then a release at the same point spans two frames, one held and one released.
		Input.mousePosition = at;
		Input.mouseHeld = held;
		Engine.Frame();
	}

	[Fact]
	public void BoughtStars_AreResetOnlyOnTheVeryFirstLaunch () {
		// firstLoad 1 means this is not the first launch, so the 30 bought stars are kept and the
		// page shows 20 + 30 = 50.
		PlayerPrefs.SetInt("firstLoad", 1);
		PlayerPrefs.SetInt("buyShuriken", 30);
		Start();
		Assert.Equal(30, PlayerPrefs.GetInt("buyShuriken"));
		Assert.Equal("50", Text("Stars"));
	}

	[Fact]
	public void Play_WithTutorialsOff_OrSkip_StartsAtOnce () {
		Play();
		Assert.Equal("PlayModeNew", Shown);
		Click("PAUSE", "MENUAtPaused");
		// Play stored 1, which skips the tutorials. With 0 they appear, but Skip goes straight
		// into play, and coming back into play still leaves only one AI controller.
		PlayerPrefs.SetInt("tutorials", 0);
		Click("Play", "Skip");
		Assert.Equal("PlayModeNew", Shown);
		Assert.Equal(1, Tagged("AIControl"));
	}

	[Fact]
	public void Swipe_DoesNotThrow_OffTheSurface_WhilePaused_OrAtNoStars () {
		Play();
		// A swipe starting at screen y 500 begins off the surface, so nothing is thrown. After
		// that, no throw happens while paused, and none with zero stars, where Shuriken1 stays
		// kinematic.
		Scene.Swipe(400, 500, 420, 250);
		Assert.Equal(20, Score._noofShurikenAtThatTime);
		Click("PAUSE");
		Scene.Swipe(400, 150, 420, 250);
		Click("RESUME");
		Assert.Equal(20, Score._noofShurikenAtThatTime);
		Score._noofShurikenAtThatTime = 0;
		Scene.Swipe(400, 150, 420, 250);
		Assert.Equal(0, Score._noofShurikenAtThatTime);
		Assert.True(Find("Shuriken1").rigidbody.isKinematic);
	}

	[Fact]
	public void Swipe_ShorterThanTheFlickDistance_ThrowsOnRelease () {
		Play();
		// A 5 px drag is below the flick distance, so nothing leaves while the finger is held; the
		// release throws (20 to 19).
		Press(new Vector3(400, 150, 0), true);
		Press(new Vector3(405, 152, 0), true);
		Assert.Equal(20, Score._noofShurikenAtThatTime);
		Press(new Vector3(405, 152, 0), false);
		Assert.Equal(19, Score._noofShurikenAtThatTime);
		// A 100 px drag to the left, thrown on release, gives the next star negative x velocity.
		Press(new Vector3(400, 150, 0), true);
		Press(new Vector3(300, 150, 0), false);
		Assert.True(Find("Shuriken2").rigidbody.velocity.x < 0);
	}

	[Fact]
	public void OtherControl_CopiesAStarFromItsPrefab_WithinItsSpeedLimits () {
		Play();
		// A 4 by 1 by 4 box on layer 9 centred at (0, 0.5, -4); its top face holds the world point
		// that Screen(0, 1, -4) looks at.
		GameObject weapon = Scene.Make("Weapon", layer: 9, position: new Vector3(0, 0.5f, -4));
		weapon.transform.localScale = new Vector3(4, 1, 4);
		weapon.AddComponent<Collider>();
		GameObject prefab = Scene.Make("Shuriken", tag: "skn");
		prefab.AddComponent<Rigidbody>().isKinematic = true;
		GameObject control = Scene.Make("Control");
		LeftRightAndSwipe2 c = control.AddComponent<LeftRightAndSwipe2>();
		// The masks are bit sets, so 1 << 9 matches the weapon's layer 9.
		c._surface = 1 << 8;
		c._weaponLayer = 1 << 9;
		c._shurikenprefab = prefab.transform;
		c.FlickDistance = 5;
		Engine.Load(weapon);
		Engine.Load(control);
		Vector3 from = Screen(0, 1, -4);
		Press(from, true);
		// A 20 by 100 px drag passes flick distance 5 while held and copies the prefab. On release
		// the speed is exactly c.max.
		Press(from + new Vector3(20, 100, 0), true);
		Assert.Equal("Shuriken(Clone)", c.shuriken.name);
		Press(from + new Vector3(20, 100, 0), false);
		Assert.Equal(c.max, c.shuriken.rigidbody.velocity.magnitude, 2);
		Assert.Equal(1, Tagged("skn"));
		// A second, leftward drag makes a second copy, which moves toward -x.
		Press(from, true);
		Press(from - new Vector3(200, 0, 0), false);
		Assert.Equal(2, Tagged("skn"));
		Assert.True(c.shuriken.rigidbody.velocity.x < 0);
	}

	[Fact]
	public void Hits_FollowWhatTheStarTouches () {
		Play();
		for(int i = 0; i < 3; i++){
			Scene.Swipe(400, 150, 420, 250);
		}
		GameObject holder = Find("Holder");
		// With three stars out, 17 are left. Hitting this extra AI under Enemy2 scores 100 but
		// returns no star. AI 4 then adds a power-up and one star (18). Good1 takes health from
		// 100 to 70 and score from 100 to -100.
		Scene.Make("AI", Find("Enemy2"), position: new Vector3(0, 0, 15)).AddComponent<Collider>();
		Scene.Hit("Shuriken1", "AI");
		Assert.Equal(100, Score._totalScore);
		Assert.Equal(17, Score._noofShurikenAtThatTime);
		Scene.Hit("Shuriken1", "AI 4");
		Assert.Equal(1, PlayerPrefs.GetInt("PowerUpCount"));
		Assert.Equal(18, Score._noofShurikenAtThatTime);
		Scene.Hit("Shuriken2", "Good1");
		Assert.Equal(70, Health.instance._totalHealth);
		Assert.Equal(-100, Score._totalScore);
		Assert.Equal(1, Score._totalNoOfGoodPersonKilled);
		GameObject pinned = Find("Shuriken3");
		Vector3 at = pinned.transform.position;
		// A tree pins the star: it turns kinematic with its collider off and stays put on the next
		// frame.
		Scene.Hit("Shuriken3", "Tree");
		Assert.True(pinned.rigidbody.isKinematic && !pinned.GetComponent<Collider>().enabled);
		Engine.Frame();
		Assert.Equal(at, pinned.transform.position);
		// Two building hits leave only one wall sound.
		Scene.Hit("Shuriken2", "Building");
		Scene.Hit("Shuriken2", "Building");
		Assert.Equal(1, Tagged("wallSound"));
		Scene.Swipe(400, 150, 420, 250);
		// A ground hit sends the star straight back to the holder.
		Scene.Hit("Shuriken4", "Ground");
		Assert.Equal(holder.transform.position, Find("Shuriken4").transform.position);
	}

	[Fact]
	public void Throw_ThatHitsNothing_IsBackAtTheHolderAfterTwoSeconds () {
		Play();
		GameObject star = Find("Shuriken1");
		float before = TimeManagement.instance.timeInPlayingMode;
		Scene.Swipe(400, 150, 420, 250);
		Assert.True(star.GetComponent<Collider>().enabled);
		// The loop stops once the collider turns off and is capped at 180 frames. The play clock
		// then shows 2 to 2.2 s.
		for(int i = 0; i < 180 && star.GetComponent<Collider>().enabled; i++){
			Engine.Frame();
		}
		Assert.InRange(TimeManagement.instance.timeInPlayingMode - before, 2, 2.2f);
		Assert.Equal(Find("Holder").transform.position, star.transform.position);
	}

	[Fact]
	public void PowerUpStar_AndOtherControlStar_ScoreTheirHits () {
		Play();
		PlayerPrefs.SetInt("PowerUpCount", 1);
		// The copy's hit scores 100 and returns a star (20 + 1 = 21). The copy itself is gone
		// after the next frame.
		Click("PowerUP");
		GameObject copy = GameObject.FindWithTag("skn");
		Scene.Hit(copy.name, "AI 1");
		Assert.Equal(100, Score._totalScore);
		Assert.Equal(21, Score._noofShurikenAtThatTime);
		Engine.Frame();
		Assert.True(copy == null);

		// A star is built by hand with RotateShuriken and a PointShow score effect, then cloned.
		// The frame lets the clone start.
		GameObject points = Scene.Make("Points");
		PointShow show = points.AddComponent<PointShow>();
		show._point = 100;
		GameObject star = Scene.Make("Shuriken", tag: "skn");
		star.AddComponent<Rigidbody>();
		star.AddComponent<Collider>();
		RotateShuriken rotate = star.AddComponent<RotateShuriken>();
		Scene.Set(rotate, "particle _AiBroken1 _AiBroken2 _aiDieSound _extraEffect1 _negativeScore", Scene.Make("Effect"));
		rotate.scoreEffect = points;
		GameObject thrown = ((Transform)UnityEngine.Object.Instantiate(star.transform)).gameObject;
		Engine.Frame();
		Scene.Hit("Shuriken(Clone)", "AI 2");
		// The stay message after the hit adds no second score: total 100 + 100 = 200, and aiHit
		// counts one for each star.
		thrown.SendMessage("OnCollisionStay", new Collision(Find("AI 2").GetComponent<Collider>()));
		Assert.Equal(200, Score._totalScore);
		Assert.Equal(2, Health.instance._aiHit);
		PointShow shown = GameObject.Find("Points(Clone)").GetComponent<PointShow>();
		Assert.Same(thrown.GetComponent<RotateShuriken>(), shown._shuriken);
		float y = Private(shown, "targY");
		// The star at the origin is at screen y 180, counted from the bottom: GUI y 420.
		Assert.Equal(420, y, 1);
		Scene.Run(0.1f);
		// In 0.1 s the score label's target moves 20 GUI pixels up, as targY falls.
		Assert.Equal(y - 20, Private(shown, "targY"), 1);
		thrown = ((Transform)UnityEngine.Object.Instantiate(star.transform)).gameObject;
		// A figure tagged good drops the score by 300 (200 to -100) and counts one good person
		// hit.
		Find("Good1").tag = "good";
		Find("Good1").name = "Figure";
		Scene.Hit("Shuriken(Clone)", "Figure");
		Assert.Equal(-100, Score._totalScore);
		Assert.Equal(1, Health.instance._goodPeopleHit);
		UnityEngine.Object.Instantiate(star.transform);
		Engine.Frame();
		// Renaming AI 3 to AI 1 makes a further clone's hit score 100 (back to 0) and return one
		// star.
		Find("AI 3").name = "AI 1";
		int stars = Score._noofShurikenAtThatTime;
		Scene.Hit("Shuriken(Clone)", "AI 1");
		Assert.Equal(0, Score._totalScore);
		Assert.Equal(stars + 1, Score._noofShurikenAtThatTime);
	}

	static float Private (object o, string field) {
		// GetField returns null when there is no such non-public instance field, so this then
		// throws NullReferenceException. The cast throws if the field is not a float.
		return (float)o.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
	}

	[Fact]
	public void Waves_GetHarderAt50_100And200Seconds () {
		Play();
		AIhandler handler = GameObject.FindWithTag("AIControl").GetComponent<AIhandler>();
		// Targets are times on the play clock, so only the remainder is run. Levels are checked
		// just before and after 50 and 100 s, and after 200 s.
		foreach(var (until, level) in new[] { (48.5f, AIhandler.AI.EASY), (50.1f, AIhandler.AI.MEDIUM), (98.5f, AIhandler.AI.MEDIUM), (100.1f, AIhandler.AI.HARD), (200.1f, AIhandler.AI.SUPERHARD) }){
			Scene.Run(until - TimeManagement.instance.timeInPlayingMode);
			Assert.Equal(level, handler.pattern);
		}
		// After 200 s three or four wave groups remain at once.
		Assert.InRange(Tagged("AIGROUP"), 3, 4);
	}

	[Fact]
	public void WavePoints_AreWalkedInOrder_WithOneStop () {
		Play();
		GameObject path = Scene.Make("Path");
		GameObject walker = Scene.Make("Walker", path);
		walker.AddComponent<Rigidbody>();
		WavePointConrtols w = walker.AddComponent<WavePointConrtols>();
		// Eight points at x 1 to 8, with a walking speed of 2.
		w.wavepoint = Enumerable.Range(1, 8).Select(k => Scene.Make("W" + k, path, position: new Vector3(k, 0, 0)).transform).ToArray();
		w.speed = 2;
		Engine.Load(path);
		// At 1.5 s the walker is near x 2.5. It then stands still for 0.5 s, and 3.5 s later it is
		// past x 7.5.
		Scene.Run(1.5f);
		float x = walker.transform.position.x;
		Assert.InRange(x, 2.4f, 2.6f);
		Scene.Run(0.5f);
		Assert.Equal(x, walker.transform.position.x);
		Scene.Run(3.5f);
		Assert.True(walker.transform.position.x > 7.5f);
	}

	[Fact]
	public void Bomber_WalksToItsTarget_StandsStillWhilePaused_ThenCutsOnceAndThrows () {
		Play();
		GameObject target = Scene.Make("Target", position: new Vector3(0, 0, 5));
		GameObject bomber = Scene.Make("Bomber", position: new Vector3(0, 0, 10));
		NavMeshAgent agent = bomber.AddComponent<NavMeshAgent>();
		// The agent walks at 2 from z 10 toward the target at z 5.
		agent.speed = 2;
		AINew ai = bomber.AddComponent<AINew>();
		ai._self = agent;
		ai._target = ai._targetTransform = target.transform;
		ai._targetTransform = bomber.transform;
		ai._timeinterval = 1;
		ai.AiType = AINew.Ai.CUT;
		ai.fire = true;
		ai.des = GameObject.FindWithTag("AIGROUP").GetComponent<DestroyAISelf>();
		ai.cutMarkBytrail = Scene.Make("Cut", tag: "cut").transform;
		ai._bomb = Scene.Make("Bomb", tag: "bomb").transform;
		bomber.AddComponent<DestroyAIBombCondition>()._aiCondition = ai;
		Engine.Load(target);
		Engine.Load(bomber);
		// After 2 s z lies between 7 and 9.5, and a 1 s pause must not move it. After 4 more
		// seconds it reaches z 5, leaves one cut mark, sets throwB and drops one or two bombs.
		Scene.Run(2);
		Click("PAUSE");
		float z = bomber.transform.position.z;
		Assert.InRange(z, 7, 9.5f);
		Scene.Run(1);
		Assert.Equal(z, bomber.transform.position.z);
		Click("RESUME");
		Scene.Run(4);
		Assert.Equal(5, bomber.transform.position.z, 3);
		Assert.Equal(1, Tagged("cut"));
		Assert.True(ai.throwB);
		Assert.InRange(Tagged("bomb"), 1, 2);
	}

	[Fact]
	public void Carrier_PicksUpAGirl_AndHeadsAway () {
		Play();
		GameObject carrier = Scene.Make("Carrier");
		carrier.AddComponent<Collider>();
		MakeChildAndChangedirection m = carrier.AddComponent<MakeChildAndChangedirection>();
		// The agent keeps its default speed of 3.5, so after 1 s toward the exit at x 10 the
		// carrier is at x 3.5. The girl, who started 1 unit ahead, is carried along to x 4.5.
		m._self = carrier.AddComponent<NavMeshAgent>();
		m._with = Scene.Make("Exit", position: new Vector3(10, 0, 0)).transform;
		GameObject girl = Scene.Make("Girl", tag: "girls", position: new Vector3(1, 0, 0));
		girl.AddComponent<Collider>();
		Engine.Load(carrier);
		Engine.Load(girl);
		Scene.Hit("Carrier", "Girl");
		Scene.Run(1);
		Assert.Equal(3.5f, carrier.transform.position.x, 2);
		Assert.Equal(4.5f, girl.transform.position.x, 2);
	}

	[Fact]
	public void Bomb_FliesAtTheFirstStar_AndEndsTheRound () {
		Play();
		GameObject bomb = Scene.Make("Bomb", position: new Vector3(0, 1, 0));
		bomb.AddComponent<Rigidbody>();
		bomb.AddComponent<sphere>()._particles = Scene.Make("Smoke").transform;
		Engine.Load(bomb);
		// The bomb at (0, 1, 0) leaves play running at 0.5 s. By 1 s it is destroyed and the
		// health game-over page shows.
		Scene.Run(0.5f);
		Assert.Equal("PlayModeNew", Shown);
		Scene.Run(0.5f);
		Assert.True(bomb == null);
		Assert.Equal("GameOver due To Health", Shown);
	}

	[Fact]
	public void Health_IsKeptWithin0To100 () {
		Play();
		// One frame clamps 130 down to 100; another clamps -5 up to 0.
		Health.instance._totalHealth = 130;
		Engine.Frame();
		Assert.Equal(100, Health.instance._totalHealth);
		Health.instance._totalHealth = -5;
		Engine.Frame();
		Assert.Equal(0, Health.instance._totalHealth);
	}

	[Fact]
	public void DestroyZone_RemovesFigures () {
		Play();
		GameObject zone = Scene.Make("Zone");
		zone.AddComponent<LifelossAndIncrese>().layer = LifelossAndIncrese.Surface.ForDestroy;
		Engine.Load(zone);
		// A destroy zone removes the parents Enemy2 and Friend on the next frame, with no change
		// to health.
		zone.SendMessage("OnTriggerEnter", Find("AI 2").GetComponent<Collider>());
		zone.SendMessage("OnTriggerEnter", Find("Good1").GetComponent<Collider>());
		Engine.Frame();
		Assert.Null(Find("Enemy2"));
		Assert.Null(Find("Friend"));
		Assert.Equal(100, Health.instance._totalHealth);
	}

	[Fact]
	public void HeartPickup_NearTheCamera_GivesHealthOnce_AndAHeartRises () {
		Play();
		Health.instance._totalHealth = 50;
		// A pickup close to the camera raises health from 50 to 65 within 0.5 s and removes its
		// Glow child. The rising heart starts at screen x 600 and below GUI y 170.
		GameObject pickup = Scene.Make("Pickup", position: new Vector3(0.5f, 3, -9));
		DistancefromCamera d = pickup.AddComponent<DistancefromCamera>();
		d._heart = Scene.Make("Heart", tag: "heart");
		Scene.Make("Glow", pickup);
		Engine.Load(pickup);
		Scene.Run(0.5f);
		Assert.Equal(65, Health.instance._totalHealth);
		Assert.Null(Find("Glow"));
		HeartTextureShow heart = GameObject.FindWithTag("heart").GetComponent<HeartTextureShow>();
		Assert.Equal(600, heart.screenPos2.x, 1);
		Assert.True(Private(heart, "yPosition") < 170);
	}

	[Fact]
	public void OutOfStars_AfterOneToTwoSeconds_OffersTheShop () {
		Play();
		// The last star is thrown, leaving 0. After 0.8 s play goes on; by 1.1 s the shop offer is
		// up, the game is paused, stars are back to 20 and "1_0" has been posted.
		Score._noofShurikenAtThatTime = 1;
		Scene.Swipe(400, 150, 420, 250);
		Scene.Run(0.8f);
		Assert.Equal("PlayModeNew", Shown);
		string printed = Printed(() => Scene.Run(0.3f));
		Assert.Equal("Out Of Shuriken", Shown);
		Assert.True(Score.pause);
		Assert.Equal(20, Score._noofShurikenAtThatTime);
		Assert.Equal("1_0", DevicePlatform.postedScores.Last());
		Assert.Contains("ad: Show_Banner_Bottom_Ads", printed);
		// Answering No leads to the out-of-stars game over with both ads, and that page links to
		// the shop.
		printed = Printed(() => Click("No"));
		Assert.Equal("GameOver due To Over Shuriken", Shown);
		Assert.Contains("ad: Show_Banner_Top_Ads", printed);
		Assert.Contains("ad: Show_FullScreen_Ads", printed);
		Click("ShopFromGameOver");
		Assert.Equal("Shop Page", Shown);
	}

	[Fact]
	public void OutOfStars_IsCalledOff_WhenAStarComesBack_AndYesOpensTheShop () {
		Play();
		// The hit returns a star before the offer is due. Two seconds later play is still running,
		// so the offer was called off.
		Score._noofShurikenAtThatTime = 0;
		Scene.Run(0.5f);
		Scene.Hit("Shuriken1", "AI 1");
		Scene.Run(2);
		Assert.Equal("PlayModeNew", Shown);
		// With zero stars again, the offer is up after 1.5 s, and Yes opens the shop.
		Score._noofShurikenAtThatTime = 0;
		Scene.Run(1.5f);
		Click("Yes");
		Assert.Equal("Shop Page", Shown);
	}

	[Fact]
	public void BestScore_IsKeptUnlessBeaten_AndRetryStartsAgain () {
		Play();
		// The stored 500 beats this round's 100, so Best stays 500.
		PlayerPrefs.SetInt("score", 500);
		Scene.Hit("Shuriken1", "AI 1");
		Health.instance._totalHealth = 0;
		Scene.Run(0.1f);
		Assert.Equal("100", Text("Score"));
		Assert.Equal("500", Text("Best"));
		// Retry resumes unpaused, clears the score and the bomb texture, and brings AI 1 back.
		Click("Retry");
		Assert.Equal("PlayModeNew", Shown);
		Assert.False(Score.pause);
		Assert.Equal(0, Score._totalScore);
		Assert.False(Health.instance._textureAfterBombeffect.enabled);
		Assert.NotNull(Find("AI 1"));
	}

	[Fact]
	public void HealthBar_ShowsHealthByTens_AndKeepsItsLastDrawingBetweenThem () {
		Play();
		GUIScoring hud = Find("Game").GetComponent<GUIScoring>();
		// Counts every public GUITexture field of the HUD that is enabled.
		Func<int> lit = () => typeof(GUIScoring).GetFields().Count(f => f.GetValue(hud) is GUITexture t && t.enabled);
		// 100, 30 and 60 light 10, 3 and 6 segments. 65 lies between tens and keeps the 6 drawn
		// for 60. 0 lights none.
		foreach(var (health, segments) in new[] { (100f, 10), (30f, 3), (60f, 6), (65f, 6), (0f, 0) }){
			Health.instance._totalHealth = health;
			Engine.Frame();
			Assert.Equal(segments, lit());
		}
		Assert.False(hud.red10.gameObject.activeSelf);
		// With no power-ups left, the indicator hides and its count is blank.
		PlayerPrefs.SetInt("PowerUpCount", 0);
		Engine.Frame();
		Assert.False(hud._PowerUpOn.activeSelf);
		Assert.Equal("", hud._noOfPowerUp.text);
	}

	[Fact]
	public void PowerUp_SendsSixStarsAtMost_AndNothingWithoutATarget () {
		Play();
		PlayerPrefs.SetInt("PowerUpCount", 3);
		for(int i = 0; i < 7; i++){
			// Seven more copies of the wave group give more than six enemies, yet the power-up
			// sends only 6 stars.
			UnityEngine.Object.Instantiate(GameObject.FindWithTag("AIGROUP"));
		}
		Click("PowerUP");
		Assert.Equal(6, Tagged("skn"));
		Click("PAUSE", "RETRY");
		// After a retry every AI1-tagged enemy is hit, and the frame removes them. The next
		// power-up sends nothing and uses none, so the count stays at 3 - 1 = 2.
		foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("AI1")){
			Scene.Hit("Shuriken1", enemy.name);
		}
		Engine.Frame();
		Click("PowerUP");
		Assert.Equal(0, Tagged("skn"));
		Assert.Equal(2, PlayerPrefs.GetInt("PowerUpCount"));
	}

	[Fact]
	public void Escape_QuitsOnTheMainPage_GoesBackFromTheOthers_AndPausesPlay () {
		bool quit = false;
		Action onQuit = () => quit = true;
		// The handler is on a static event and is removed in finally, so the flag does not outlive
		// this test.
		Application.quitting += onQuit;
		try {
			Start();
			Click("Shop");
			Scene.Key(KeyCode.Escape);
			Assert.Equal("mainPage", Shown);
			Assert.False(quit);
			// The tutorials preference is not 1 yet, so Play shows the tutorials, and Escape there
			// goes back to the main page.
			Click("Play");
			Scene.Key(KeyCode.Escape);
			Assert.Equal("mainPage", Shown);
			PlayerPrefs.SetInt("tutorials", 1);
			Click("Play");
			// In play, Escape pauses; a second Escape stays on PAUSE; Escape on the main page
			// quits.
			Scene.Key(KeyCode.Escape);
			Assert.Equal("PAUSE", Shown);
			Assert.True(Score.pause);
			Scene.Key(KeyCode.Escape);
			Assert.Equal("PAUSE", Shown);
			Click("MENUAtPaused");
			Scene.Key(KeyCode.Escape);
			Assert.True(quit);
		} finally {
			Application.quitting -= onQuit;
		}
	}

	[Fact]
	public void PaidPurchases_AddTheirOwnGoods_AndRemoveAdsIsRemembered () {
		Start();
		// Paid answers add only their own goods: 10 power-ups, then 10 stars. RemoveAdd disappears
		// and stays gone after leaving the shop and coming back. Stars read 20 + 10 = 30.
		DevicePlatform.answerPaid = true;
		Click("Shop", "buy PowerUp");
		Assert.Equal(10, PlayerPrefs.GetInt("PowerUpCount"));
		Assert.Equal(0, PlayerPrefs.GetInt("buyShuriken"));
		Click("buy Shuriken");
		Assert.Equal(10, PlayerPrefs.GetInt("PowerUpCount"));
		Assert.Equal(10, PlayerPrefs.GetInt("buyShuriken"));
		Click("MenuFromShop", "RemoveAdd");
		Assert.Null(Scene.Child(Scene.Shown(), "RemoveAdd"));
		Click("Shop", "MenuFromShop");
		Assert.Null(Scene.Child(Scene.Shown(), "RemoveAdd"));
		Assert.Equal("30", Text("Stars"));
	}

	[Fact]
	public void Effects_CleanUpAndMoveAsSet () {
		Play();
		GameObject paused = Scene.Make("Paused Effects");
		// The parent has a 1 s timer and its two children have 10 s timers. Pausing removes the
		// children at once, while the parent lasts its full second even though the play clock
		// stays still.
		paused.AddComponent<DestroyGui>()._timeinterval = 1;
		GameObject debris = Scene.Make("Debris", paused);
		debris.AddComponent<DestroyAI>()._timeInterval = 10;
		GameObject spark = Scene.Make("Spark", paused);
		spark.AddComponent<DstroyTime>()._timeInterval = 10;
		GameObject moving = Scene.Make("Moving", position: new Vector3(0, 0, 10));
		moving.transform.eulerAngles = new Vector3(30, 0, 0);
		moving.AddComponent<Rotate>();
		moving.AddComponent<RotateObsticals>();
		moving.AddComponent<UpwardDirection>();
		TrailEffect trail = Scene.Make("Trail").AddComponent<TrailEffect>();
		trail._object1 = Scene.Make("Left", trail.gameObject).transform;
		trail._object2 = Scene.Make("Right", trail.gameObject).transform;
		foreach(GameObject root in new[] { paused, moving, trail.gameObject }){
			Engine.Load(root);
		}
		Engine.Frame();
		Click("PAUSE");
		float clock = TimeManagement.instance.timeInPlayingMode;
		Assert.Null(Find("Debris"));
		Assert.Null(Find("Spark"));
		Assert.NotNull(Find("Paused Effects"));
		Scene.Run(1);
		Assert.Null(Find("Paused Effects"));
		Assert.Equal(clock, TimeManagement.instance.timeInPlayingMode);
		Assert.Equal(1, moving.transform.localScale.x, 3);
		float lowest = 360, highest = 0, z = moving.transform.eulerAngles.z;
		// Still paused, over 600 frames the z angle rises by 1200 degrees, 2 a frame. Meanwhile x
		// swings between about 10 and 50, the object climbs above y 100, and the two trail ends
		// spread more than 100 units in x.
		for(int i = 0; i < 600; i++){
			Engine.Frame();
			lowest = Math.Min(lowest, moving.transform.eulerAngles.x);
			highest = Math.Max(highest, moving.transform.eulerAngles.x);
		}
		Assert.Equal((z + 1200) % 360, moving.transform.eulerAngles.z, 1);
		Assert.InRange(lowest, 9, 11);
		Assert.InRange(highest, 49, 51);
		Assert.True(moving.transform.position.y > 100);
		Assert.True(Math.Abs(trail._object1.position.x) + Math.Abs(trail._object2.position.x) > 100);
	}
}
