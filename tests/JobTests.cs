/*
 * Drives the built scene through whole player journeys and checks the visible outcome of each: the
 * page shown, the counters on Scoring and Health, stored preferences, and what the platform
 * prints. The GameTest constructor rebuilds the scene before every fact, since xUnit makes a fresh
 * instance per test. Each test then moves the game only by clicks, pointer input, contact
 * messages, frames and timed runs. The number of frames and the run times are part of what is
 * checked, so changing them changes what a test proves.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One short test for each job of shared/JOBS.md, run through the scene as the game joins it.
public class JobTests : GameTest {

	[Fact]
	public void Start_ShowsTheMainPageWithTheStoredCounts () {
		// Both values are stored before Start so launch reads them. On this first launch the 30
		// bought stars are cleared to 0, leaving the 20-star base. The 3 stored power-ups show on
		// the main page.
		PlayerPrefs.SetInt("buyShuriken", 30);
		PlayerPrefs.SetInt("PowerUpCount", 3);
		string printed = Printed(Start);
		Assert.Equal("mainPage", Shown);
		Assert.Equal(20, Score._noOfshurikenStartGameFixed);
		Assert.Equal(0, PlayerPrefs.GetInt("buyShuriken"));
		Assert.Contains("ad: Show_Banner_Top_Ads", printed);
		Assert.Equal("3", Text("PowerUps"));
		Assert.Equal("20", Text("Stars"));
	}

	[Fact]
	public void Play_StepsThroughTheTutorialsIntoPlay () {
		Start();
		// Set after launch but before Play, so the round starts with 20 + 10 = 30 stars. The
		// tutorials preference is left unset, so all five tutorial pages appear.
		PlayerPrefs.SetInt("buyShuriken", 10);
		Click("Play");
		Assert.Equal("Tutorials1", Shown);
		// Next1 to Next4 each lead to the following page; Next5 on the last page starts play.
		for(int i = 1; i <= 4; i++){
			Click("Next" + i);
			Assert.Equal("Tutorials" + (i + 1), Shown);
		}
		Click("Next5");
		Assert.Equal("PlayModeNew", Shown);
		Assert.False(Score.pause);
		Assert.Equal(30, Score._noofShurikenAtThatTime);
		// Entering play must add exactly one AI controller and switch the background to the game
		// music.
		Assert.Equal(1, Tagged("AIControl"));
		Assert.Equal("game music(Clone)", GameObject.FindWithTag("BG").name);
	}

	[Fact]
	public void Swipe_ThrowsTheNextRingStar () {
		Play();
		GameObject star = Find("Shuriken1");
		// The star leaves mid-swipe, while the finger is still down.
		Input.mouseHeld = true;
		foreach(float y in new[] { 150f, 250f }){
			Input.mousePosition = new Vector3(400, y, 0);
			Engine.Frame();
		}
		// One throw takes the count from 20 to 19 while the finger is still down.
		Assert.Equal(19, Score._noofShurikenAtThatTime);
		Input.mouseHeld = false;
		Engine.Frame();
		// Releasing the finger must not throw a second star.
		Assert.Equal(19, Score._noofShurikenAtThatTime);
		// The thrown star is free and moving along +z, already more than a unit past the holder.
		// Shuriken2 still waits, kinematic.
		Assert.False(star.rigidbody.isKinematic);
		Assert.True(star.rigidbody.velocity.z > 0);
		Assert.True(star.transform.position.z > Find("Holder").transform.position.z + 1);
		Assert.True(Find("Shuriken2").rigidbody.isKinematic);
	}

	[Fact]
	public void Hit_OnAnEnemy_ScoresAndGivesTheStarBack () {
		Play();
		// The swipe throws Shuriken1 (20 to 19). Scene.Hit reports the contact, and the exit
		// message is sent by hand. After that the kill counts 100 points, the star is back (count
		// 20) and it sits at the holder.
		Scene.Swipe(400, 150, 420, 250);
		Assert.True(Scene.Hit("Shuriken1", "AI 1"));
		Find("Shuriken1").SendMessage("OnCollisionExit", new Collision(Find("AI 1").GetComponent<Collider>()));
		Assert.Equal(100, Score._totalScore);
		Assert.Equal(1, Score._totalNoofAIKilled);
		Assert.Equal(20, Score._noofShurikenAtThatTime);
		Assert.Equal(Find("Holder").transform.position, Find("Shuriken1").transform.position);
		// The enemy's parent is gone only after one more frame.
		Engine.Frame();
		Assert.Null(Find("Enemy1"));
	}

	[Fact]
	public void Waves_ComeAtStartAndEveryInterval () {
		Play();
		GameObject first = GameObject.FindWithTag("AIGROUP");
		Assert.Equal(1, Tagged("AIGROUP"));
		// The first wave arrives at the start; 10.1 s later a second one has come.
		Scene.Run(10.1f);
		Assert.Equal(2, Tagged("AIGROUP"));
		// After 20 more seconds the first group has been destroyed.
		Scene.Run(20);
		Assert.True(first == null);
	}

	[Fact]
	public void Enemies_MoveBetweenTheirPoints_ThenTheGroupLeavesSideways () {
		Play();
		Scene.Run(1);
		// Pausing after 1 s must freeze Enemy3 in place for the next 0.5 s.
		Click("PAUSE");
		float y = Find("Enemy3").transform.position.y;
		Scene.Run(0.5f);
		Assert.Equal(y, Find("Enemy3").transform.position.y);
		Click("RESUME");
		Scene.Run(0.5f);
		// After resuming and 0.5 s more, Enemy1 stands at x -3.5 and Enemy3 at y 0.5, to three
		// decimals.
		Assert.Equal(-3.5f, Find("Enemy1").transform.position.x, 3);
		Assert.Equal(0.5f, Find("Enemy3").transform.position.y, 3);
		// Setting goToOneDestination sends the group off sideways. Enemy2 and Enemy3 each cover
		// about 3 units in one second, checked to one decimal.
		GameObject.FindWithTag("AIGROUP").GetComponent<DestroyAISelf>().goToOneDestination = true;
		float x2 = Find("Enemy2").transform.position.x, x3 = Find("Enemy3").transform.position.x;
		Scene.Run(1);
		Assert.Equal(3, Math.Abs(Find("Enemy2").transform.position.x - x2), 1);
		Assert.Equal(3, Math.Abs(Find("Enemy3").transform.position.x - x3), 1);
		// Pausing freezes that sideways move as well.
		Click("PAUSE");
		x2 = Find("Enemy2").transform.position.x;
		Scene.Run(0.5f);
		Assert.Equal(x2, Find("Enemy2").transform.position.x);
	}

	[Fact]
	public void Zone_TakesHealthForAnEnemy_AndGivesItForAGoodFigure () {
		Play();
		GameObject zone = Scene.Make("Zone");
		LifelossAndIncrese l = zone.AddComponent<LifelossAndIncrese>();
		// With ForEffect, an enemy entering costs 10 health (100 to 90) and a good figure gives
		// the 10 back.
		l.layer = LifelossAndIncrese.Surface.ForEffect;
		Scene.Set(l, "_aiNearToCamera _cutEffect _heartEffect _cutEffectSound _heartEffectSound", Scene.Make("Effect"));
		Engine.Load(zone);
		zone.SendMessage("OnTriggerEnter", Find("AI 1").GetComponent<Collider>());
		Assert.Equal(90, Health.instance._totalHealth);
		zone.SendMessage("OnTriggerEnter", Find("Good1").GetComponent<Collider>());
		Assert.Equal(100, Health.instance._totalHealth);
	}

	[Fact]
	public void GameOver_AtZeroHealth_PostsTheScoreAndShowsItsScreen () {
		Play();
		// The hit scores 100, so the score posted at game over reads "1_100".
		Scene.Hit("Shuriken1", "AI 1");
		Health.instance._totalHealth = 0;
		// The first frame at zero health only pauses and shows the bomb texture. The second frame
		// posts the score, shows the game-over page and refills health to 100.
		Engine.Frame();
		Assert.True(Score.pause);
		Assert.True(Health.instance._textureAfterBombeffect.enabled);
		Engine.Frame();
		Assert.Equal("1_100", DevicePlatform.postedScores.Last());
		Assert.Equal("GameOver due To Health", Shown);
		Assert.Equal(100, Health.instance._totalHealth);
	}

	[Fact]
	public void GameOverScreen_ShowsTheRoundAndTheBestScore () {
		Play();
		PlayerPrefs.SetInt("score", 50);
		// Worked total: Good1 costs 200, AI 1 to AI 3 score 100 each and AI 4 scores nothing,
		// giving 100. That beats the stored best of 50, with 4 enemies and 1 good figure hit.
		foreach(string name in new[] { "Good1", "AI 1", "AI 2", "AI 3", "AI 4" }){
			Scene.Hit("Shuriken1", name);
		}
		Health.instance._totalHealth = 0;
		Scene.Run(0.1f);
		Assert.Equal("100", Text("Score"));
		Assert.Equal("100", Text("Best"));
		Assert.Equal("4", Text("Enemies Hit"));
		Assert.Equal("1", Text("Good People Hit"));
	}

	[Fact]
	public void Hud_ShowsScoreStarsHealthAndPowerUps () {
		Play();
		// AI 4 gives a power-up and a star back (20 to 21), and Good1 costs 200 from 0, so the HUD
		// reads -200.
		Scene.Hit("Shuriken1", "AI 4");
		Scene.Hit("Shuriken2", "Good1");
		Scene.Run(0.1f);
		GUIScoring hud = Find("Game").GetComponent<GUIScoring>();
		Assert.Equal("-200", hud._score.text);
		Assert.Equal("21", hud._srk.text);
		Assert.True(hud.blue4.enabled && !hud.blue3.enabled && !hud.texture1.enabled);
		Assert.True(hud._PowerUpOn.activeSelf);
		Assert.Equal("1", hud._noOfPowerUp.text);
		Assert.False(Scene.Shown().GetComponent<GUIHandler>().pause);
	}

	[Fact]
	public void PowerUp_SendsAStarAtEachEnemy () {
		Play();
		// Two power-ups are stored. One star goes to each enemy, and only AI 1 exists here, so
		// there is one copy and the count drops to 1. The copy is aimed at AI 1 at speed 100.
		PlayerPrefs.SetInt("PowerUpCount", 2);
		Click("PowerUP");
		GameObject[] copies = GameObject.FindGameObjectsWithTag("skn");
		Assert.Single(copies);
		Assert.Equal(1, PlayerPrefs.GetInt("PowerUpCount"));
		Vector3 toTarget = Find("AI 1").transform.position - copies[0].transform.position;
		Assert.True(Vector3.Distance(toTarget.normalized, copies[0].rigidbody.velocity.normalized) < 0.01f);
		Assert.Equal(100, copies[0].rigidbody.velocity.magnitude, 2);
	}

	[Fact]
	public void Pause_Resume_Retry_AndMenu () {
		Play();
		// The ad call happens inside the pause click, so the printing is captured around the
		// click. Pausing also swaps the game music for the menu music.
		string printed = Printed(() => Click("PAUSE"));
		Assert.Equal("PAUSE", Shown);
		Assert.True(Score.pause);
		Assert.Contains("ad: Show_FullScreen_Ads", printed);
		Assert.Equal("music(Clone)", GameObject.FindWithTag("BG").name);
		Click("RESUME");
		Assert.Equal("PlayModeNew", Shown);
		Assert.False(Score.pause);
		// These hits change score, stars and health, so RETRY can be seen to reset them. Score
		// goes to 0, stars to 20, health to 100, the play clock to under 0.2 s, and AI 1 is back.
		Scene.Hit("Shuriken1", "AI 1");
		Scene.Hit("Shuriken2", "Good1");
		Click("PAUSE", "RETRY");
		Assert.Equal("PlayModeNew", Shown);
		Assert.Equal(0, Score._totalScore);
		Assert.Equal(20, Score._noofShurikenAtThatTime);
		Assert.Equal(100, Health.instance._totalHealth);
		Assert.True(TimeManagement.instance.timeInPlayingMode < 0.2f);
		Assert.NotNull(Find("AI 1"));
		// Going to the menu from pause removes every wave group.
		Click("PAUSE", "MENUAtPaused");
		Assert.Equal("mainPage", Shown);
		Assert.Equal(0, Tagged("AIGROUP"));
	}

	[Fact]
	public void Settings_SwitchVolumeAndTutorials () {
		Start();
		// Volume ON stores 1, mutes the listener and gives way to Volume Off; Volume Off restores
		// volume 1.
		Click("Volume ON");
		Assert.Equal(1, PlayerPrefs.GetInt("volume"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Null(Scene.Child(Scene.Shown(), "Volume ON"));
		Click("Volume Off");
		Assert.Equal(1, AudioListener.volume);
		Assert.Null(Scene.Child(Scene.Shown(), "Volume Off"));
		// Tutorials ON stores 1 and hides itself; Tutorials OFF stores 0 and brings the ON button
		// back.
		Click("Tutorials ON");
		Assert.Equal(1, PlayerPrefs.GetInt("tutorials"));
		Assert.Null(Scene.Child(Scene.Shown(), "Tutorials ON"));
		Click("Tutorials OFF");
		Assert.Equal(0, PlayerPrefs.GetInt("tutorials"));
		Assert.NotNull(Scene.Child(Scene.Shown(), "Tutorials ON"));
	}

	[Fact]
	public void Shop_AsksTheStore_WhichAnswersUnpaid () {
		Start();
		// The store answers items 2 and 3 unpaid, so the counts stay at 0 power-ups and 20 stars.
		string printed = Printed(() => Click("Shop", "buy PowerUp", "buy Shuriken"));
		Assert.Equal("Shop Page", Shown);
		Assert.Contains("ad: Show_Banner_Bottom_Ads", printed);
		Assert.Contains("store: item 2 answered unpaid", printed);
		Assert.Contains("store: item 3 answered unpaid", printed);
		Assert.Equal("0", Text("PowerUps"));
		Assert.Equal("20", Text("Stars"));
		// Nothing was paid, so the RemoveAdd button stays on the main page.
		Click("MenuFromShop", "RemoveAdd");
		Assert.NotNull(Scene.Child(Scene.Shown(), "RemoveAdd"));
	}

	[Fact]
	public void Leaderboard_ShowsThePostedScores () {
		Play();
		Scene.Hit("Shuriken1", "AI 1");
		Health.instance._totalHealth = 0;
		Scene.Run(0.1f);
		// Game over posted "1_100", and GameCentre prints what was posted.
		Click("MENU");
		Assert.Contains("leaderboard: 1_100", Printed(() => Click("GameCentre")));
	}

	[Fact]
	public void Debris_IsPushedOffTheGround_AndRemovedAfterItsTime () {
		Play();
		// The piece sits at x 0.2, right of the debris at x 0, so the push gives it +x velocity.
		// The 1 s timer removes the debris by 1.1 s.
		GameObject debris = Scene.Make("Debris", position: new Vector3(0, 0.5f, 5));
		debris.AddComponent<DestroyAI>()._timeInterval = 1;
		GameObject piece = Scene.Make("Piece", debris, position: new Vector3(0.2f, 0.5f, 5));
		piece.AddComponent<Rigidbody>();
		Engine.Load(debris);
		Engine.Frame();
		Assert.True(piece.rigidbody.velocity.x > 0);
		Scene.Run(1.1f);
		Assert.Null(Find("Debris"));
		Assert.Equal(60, Application.targetFrameRate);
	}
}
