using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from the scene that example/ builds, and drives it as the host does.
public abstract class GameTest {
	protected GameTest () {
		Scene.Build();
		DevicePlatform.answerPaid = false;
	}

	protected static Scoring Score { get { return Scoring.instance; } }
	protected static string Shown { get { return Scene.Shown().name.Replace("(Clone)", ""); } }

	protected static void Start () {
		Scene.Run(0.5f);
	}

	// Starts play from the main page, tutorials off.
	protected static void Play () {
		PlayerPrefs.SetInt("tutorials", 1);
		Start();
		Assert.True(Scene.Click("Play"));
	}

	protected static void Click (params string[] items) {
		foreach(string item in items){
			Assert.True(Scene.Click(item), "no item " + item + " on " + Shown);
		}
	}

	protected static int Tagged (string tag) {
		return GameObject.FindGameObjectsWithTag(tag).Length;
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	protected static string Text (string item) {
		return Scene.Child(Scene.Shown(), item).GetComponent<GUIText>().text;
	}

	// What the platform stand-in printed while the action ran.
	protected static string Printed (Action action) {
		TextWriter was = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { action(); } finally { Console.SetOut(was); }
		return w.ToString();
	}

	// A screen point that looks at a world point.
	protected static Vector3 Screen (float x, float y, float z) {
		return Camera.main.WorldToScreenPoint(new Vector3(x, y, z));
	}
}
