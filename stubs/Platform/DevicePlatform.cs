// Stand-in for the device platform that the game's ExternalInterfaceHandler reaches on a phone:
// ads, the app store, the leaderboard and quitting the app. Not rebuilt: it prints each ad asked
// for, keeps the posted scores, answers every purchase unpaid ("false") unless a test's own call
// sets answerPaid, and asks the host to end the program on ApplicationQuit.
using System;
using System.Collections.Generic;

public static class DevicePlatform
{
	public static readonly List<string> postedScores = new List<string>();
	public static bool answerPaid;

	public static string Request(string requestType, string requestedID)
	{
		switch (requestType)
		{
			case "Send_Score":
				postedScores.Add(requestedID);
				return "true";
			case "Show_Score":
				Console.WriteLine("leaderboard: " + string.Join(", ", postedScores));
				return "true";
			case "InAppConsumable":
			case "InAppNonConsumable":
				Console.WriteLine("store: item " + requestedID + " answered " + (answerPaid ? "paid" : "unpaid"));
				return answerPaid ? "true" : "false";
			case "ApplicationQuit":
				UnityEngine.Application.Quit();
				return "true";
			default:
				Console.WriteLine("ad: " + requestType);
				return "true";
		}
	}
}
