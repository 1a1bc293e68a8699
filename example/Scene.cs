using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine host's part: builds the objects that the game's scene and prefabs would hold,
/// wired as the scripts read them (blank placeholders for art, sounds and effects), runs the frames
/// and passes on clicks, swipes, keys and contacts.
/// </summary>
public static class Scene {

	static GameObject effect;

	// A new object; one without a parent stays out of the scene until Load or Instantiate.
	public static GameObject Make (string name, GameObject parent = null, string tag = "Untagged", int layer = 0, Vector3 position = default(Vector3)) {
		GameObject go = new GameObject(name) { tag = tag, layer = layer };
		if(parent != null){
			go.transform.parent = parent.transform;
		}else{
			Engine.Prefab(go);
		}
		go.transform.position = position;
		return go;
	}

	// Fills a script's fields by name, as the engine's scene loader does: one value for every name,
	// or one each. A GameObject given to a Transform field gives its transform.
	public static void Set (Component c, string names, params object[] values) {
		string[] fields = names.Split(' ');
		for(int i = 0; i < fields.Length; i++){
			var f = c.GetType().GetField(fields[i]);
			object v = values[values.Length == 1 ? 0 : i];
			f.SetValue(c, f.FieldType == typeof(Transform) && v is GameObject g ? g.transform : v);
		}
	}

	public static GameObject Child (GameObject parent, string name) {
		foreach(Transform t in parent.transform){
			if(t.name == name && t.gameObject.activeInHierarchy){
				return t.gameObject;
			}
		}
		return null;
	}

	static GUIText Text (string name, GameObject parent) {
		return Make(name, parent).AddComponent<GUIText>();
	}

	public static void Build () {
		Engine.Clear();
		DevicePlatform.postedScores.Clear();
		effect = Make("effect");
		effect.AddComponent<DestroyGui>();
		GameObject music = Make("music", tag: "BG");
		GameObject gameMusic = Make("game music", tag: "BG");
		GameObject wallSound = Make("wall sound", tag: "wallSound");
		wallSound.AddComponent<DestroyGui>();

		GameObject cam = Make("Main Camera", tag: "MainCamera", position: new Vector3(0, 3, -10));
		cam.AddComponent<Camera>();
		GameObject ground = Make("Ground", layer: 8, position: new Vector3(0, 0, 10));
		ground.transform.localScale = new Vector3(40, 0.2f, 60);
		ground.AddComponent<Collider>();
		GameObject tree = Make("Tree", tag: "tree", position: new Vector3(-6, 1, 12));
		tree.AddComponent<Collider>();
		GameObject building = Make("Building", tag: "building", position: new Vector3(6, 2, 20));
		building.AddComponent<Collider>();

		GameObject game = Make("Game");
		TimeManagement time = game.AddComponent<TimeManagement>();
		Scoring scoring = game.AddComponent<Scoring>();
		game.AddComponent<ExternalInterfaceHandler>();
		game.AddComponent<InputHandler>();
		game.AddComponent<FrameRate>();
		Health health = game.AddComponent<Health>();
		health._totalHealth = 100;
		health.timemanage = time;
		health.scoreScript = scoring;
		health.shurikenAudio = effect;
		health._bgaudio = music;
		health._textureAfterBombeffect = Make("After Bomb", game).AddComponent<GUITexture>();
		health._textureAfterBombeffect.enabled = false;
		GameObject star = Make("Shuriken", tag: "skn");
		star.AddComponent<Rigidbody>();
		star.AddComponent<Collider>();
		Set(star.AddComponent<PowerUpShuriken>(), "_AiBroken1 _AiBroken2 _AiBroken3 _aiDieSound scoreEffect _extraEffect1", effect);
		PowerUp powerUp = game.AddComponent<PowerUp>();
		powerUp._shuriken = star.transform;
		powerUp.shurikenPowerUp = new Transform[6];
		GUIScoring hud = game.AddComponent<GUIScoring>();
		foreach(var f in typeof(GUIScoring).GetFields()){
			if(f.FieldType == typeof(GUITexture)){
				f.SetValue(hud, Make(f.Name, game).AddComponent<GUITexture>());
			}
		}
		hud._score = Text("Score", game);
		hud._srk = Text("Stars", game);
		hud._PowerUpOn = Make("PowerUp Sign", game);
		hud._noOfPowerUp = Text("PowerUp Count", game);

		// The play field: the holder and its ring of nine stars.
		GameObject holder = Make("Holder", position: new Vector3(0, 1, -7.56f));
		GameObject[] ring = new GameObject[9];
		for(int i = 0; i < 9; i++){
			ring[i] = Make("Shuriken" + (i + 1), holder, "shiftShuriken", position: holder.transform.position);
			ring[i].AddComponent<Rigidbody>().isKinematic = true;
			ring[i].AddComponent<Collider>();
			ShurikenEffect e = ring[i].AddComponent<ShurikenEffect>();
			Set(e, "particle _AiBroken1 _AiBroken2 _AiBroken3 _AiBroken4 _goodAi1 _goodAi2 _woodSound _aiDieSound _particleForBomb scoreEffect scoringEffectForBomb _negativeScore _powerUpEffect _powerUpText _extraEffect1", effect);
			e._wallSound = wallSound;
			e._parent = holder.transform;
			e._child = Make("Trail", ring[i]);
		}
		SwipeControls swipe = holder.AddComponent<SwipeControls>();
		swipe._surface = 1 << 8;
		swipe._fixedshuriken = ring;
		swipe._mainShuriken = holder.transform;
		swipe._flick = effect;
		swipe.FlickDistance = 5;

		// An enemy group: four enemies on their points and a good figure.
		GameObject group = Make("Enemy Group", tag: "AIGROUP", position: new Vector3(0, 0, 15));
		DestroyAISelf leave = group.AddComponent<DestroyAISelf>();
		leave._timeInterval = 30;
		Transform[] points = new Transform[10];
		for(int k = 0; k < 10; k++){
			points[k] = Make("Point" + (k + 1), group, position: new Vector3(k - 4.5f, 0.5f * (k % 3), 12 + k)).transform;
		}
		AICOntrols.AI[] types = { AICOntrols.AI.FIRST, AICOntrols.AI.SECOND, AICOntrols.AI.THIRD, AICOntrols.AI.FOURTH_First };
		for(int k = 1; k <= 4; k++){
			GameObject figure = Make("Enemy" + k, group, position: new Vector3(2 * k - 5, 0, 15));
			AICOntrols ai = figure.AddComponent<AICOntrols>();
			ai._AiType = types[k - 1];
			ai._AiWork = AICOntrols.AISelected.STOP;
			ai.des = leave;
			ai._aiTranslate = figure.transform;
			Set(ai, "_firstAiPosition _secondAiposition _thirdAiPosition _fourthAiPosition _fiveAiPosition _sixAiPosition _sevenAiPosition _eightAiPosition _nineAiPosition _tenthAiPosition", points);
			Make("AI " + k, figure, "AI" + k, position: figure.transform.position).AddComponent<Collider>();
		}
		GameObject friend = Make("Friend", group, position: new Vector3(5, 0, 15));
		Make("Good1", friend, "Good1", position: friend.transform.position).AddComponent<Collider>();

		GameObject controller = Make("AI Controller", tag: "AIControl");
		AIhandler handler = controller.AddComponent<AIhandler>();
		handler._easyPattern = Enumerable.Repeat(group.transform, 10).ToArray();
		handler._mediumPattern = Enumerable.Repeat(group.transform, 6).ToArray();
		handler._hardPattern = Enumerable.Repeat(group.transform, 12).ToArray();
		handler._superHardPattern = Enumerable.Repeat(group.transform, 12).ToArray();

		// The screens, each with its manager and the items that it handles.
		List<GameObject> screens = new List<GameObject>();
		MainScreenGUIItemsManager Screen (string name, string items) {
			GameObject s = Make(name);
			MainScreenGUIItemsManager m = s.AddComponent<MainScreenGUIItemsManager>();
			Set(m, "audioClick _shurikenforPlay _shurikenforShop _shurikenforRemoveAds _shurikenForback _shurikenforResume _shurikenforMain _shurikenforRetry _shurikenforRetryFromGameOver _shurikenforShopFromGameOver _shurikenforPauseToMain", effect);
			m.audioBG = music;
			m.audioBgAtGamePlay = gameMusic;
			m._aiPrefab = controller.transform;
			foreach(string item in items.Split(',')){
				Make(item, s).AddComponent<GUIItem>();
			}
			screens.Add(s);
			return m;
		}
		MainScreenGUIItemsManager main = Screen("mainPage", "Play,Shop,Volume ON,Volume Off,Tutorials ON,Tutorials OFF,GameCentre,RemoveAdd");
		Set(main, "_audioOn _audioOff _tutorialsOn _tutorialsOff _removeAdd", "Volume ON,Volume Off,Tutorials ON,Tutorials OFF,RemoveAdd".Split(',').Select(n => (object)Child(main.gameObject, n)).ToArray());
		for(int i = 1; i <= 5; i++){
			Screen("Tutorials" + i, "Next" + i + ",Skip");
		}
		Screen("PlayModeNew", "PAUSE,PowerUP").gameObject.AddComponent<GUIHandler>();
		Screen("PAUSE", "RESUME,RETRY,MENUAtPaused");
		Screen("Out Of Shuriken", "Yes,No");
		foreach(MainScreenGUIItemsManager m in new[] { main, Screen("Shop Page", "buy PowerUp,buy Shuriken,MenuFromShop") }){
			m._noOfPowerUp = Text("PowerUps", m.gameObject);
			m._noOfShuriken = Text("Stars", m.gameObject);
		}
		foreach(string name in new[] { "GameOver due To Health", "GameOver due To Over Shuriken" }){
			GameObject s = Screen(name, "Retry,MENU,ShopFromGameOver").gameObject;
			GameOver over = s.AddComponent<GameOver>();
			Set(over, "_score _maxScore _ninjaHit _goodPeopleHit", Text("Score", s), Text("Best", s), Text("Enemies Hit", s), Text("Good People Hit", s));
		}
		GameObject screenManager = Make("Screen Manager");
		screenManager.AddComponent<ScreenManager>()._screens = screens.ToArray();

		foreach(GameObject root in new[] { cam, ground, tree, building, game, holder, screenManager }){
			Engine.Load(root);
		}
	}

	public static void Run (float seconds) {
		int frames = Mathf.CeilToInt(seconds * 60 - 0.001f);
		for(int i = 0; i < frames; i++){
			Engine.Frame();
		}
	}

	public static GameObject Shown () {
		return GameObject.Find("Screen Manager").GetComponent<ScreenManager>()._currentScreen;
	}

	// The player taps the item on the screen shown; false when it has no such item.
	public static bool Click (string name) {
		GameObject item = Child(Shown(), name);
		if(item == null){
			return false;
		}
		item.SendMessage("OnMouseDown");
		Run(0.1f);
		return true;
	}

	// A press at the first screen point, a drag to the second over a few frames, a release.
	public static void Swipe (float x1, float y1, float x2, float y2) {
		Input.mousePosition = new Vector3(x1, y1, 0);
		Input.mouseHeld = true;
		Engine.Frame();
		for(int i = 1; i <= 5; i++){
			Input.mousePosition = new Vector3(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5, 0);
			Engine.Frame();
		}
		Input.mouseHeld = false;
		Engine.Frame();
	}

	// The contact that the physics would report to both; false when either is missing.
	public static bool Hit (string star, string name) {
		GameObject a = GameObject.Find(star), b = GameObject.Find(name);
		if(a == null || b == null){
			return false;
		}
		a.SendMessage("OnCollisionEnter", new Collision(b.GetComponent<Collider>()));
		b.SendMessage("OnCollisionEnter", new Collision(a.GetComponent<Collider>()));
		return true;
	}

	public static void Key (KeyCode key) {
		Input.keysHeld.Add(key);
		Engine.Frame();
		Input.keysHeld.Remove(key);
		Engine.Frame();
	}

	public static string Status () {
		Scoring s = Scoring.instance;
		return "screen: " + Shown().name.Replace("(Clone)", "") + " | score: " + s._totalScore + " | stars: " + s._noofShurikenAtThatTime
			+ " | health: " + Health.instance._totalHealth + " | power-ups: " + PlayerPrefs.GetInt("PowerUpCount")
			+ " | enemies hit: " + s._totalNoofAIKilled + " | good people hit: " + s._totalNoOfGoodPersonKilled + " | " + (s.pause ? "paused" : "playing");
	}
}
