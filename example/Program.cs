using System;
using System.Globalization;
using UnityEngine;

// Starts the scene, then reads one command a line until the input ends, and prints the state after
// each.
const string usage = "usage: click NAME | swipe X1 Y1 X2 Y2 | hit STAR NAME | key Escape | wait SECONDS";
bool quit = false;
Application.quitting += () => quit = true;
Scene.Build();
Scene.Run(0.5f);
Console.WriteLine(Scene.Status());
string line;
while(!quit && (line = Console.ReadLine()) != null){
	string[] w = line.Trim().Split(' ');
	string rest = w.Length > 1 ? line.Trim().Substring(w[0].Length + 1) : "";
	bool numbers = w.Length == 5 && Array.TrueForAll(w[1..], s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _));
	if(w[0] == "click" && rest != ""){
		if(!Scene.Click(rest)) Console.WriteLine("no item \"" + rest + "\" on this screen");
	}else if(w[0] == "swipe" && numbers){
		float[] n = Array.ConvertAll(w[1..], s => float.Parse(s, CultureInfo.InvariantCulture));
		Scene.Swipe(n[0], n[1], n[2], n[3]);
	}else if(w[0] == "hit" && w.Length > 2){
		if(!Scene.Hit(w[1], rest.Substring(w[1].Length + 1))) Console.WriteLine("nothing named so");
	}else if(line.Trim() == "key Escape"){
		Scene.Key(KeyCode.Escape);
	}else if(w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)){
		Scene.Run(seconds);
	}else{
		Console.WriteLine(usage);
		continue;
	}
	Console.WriteLine(quit ? "quit" : Scene.Status());
}
