// Stands in for the sign-in and achievements service: calls are logged; nobody is signed in unless authenticate is
// answered by a test's call (AnswerSignIn); achievements of a signed-in player are kept in unlockedAchievements.
using System.Collections.Generic;
using UnityEngine;

public static class GameServicesHelper
{
	static bool signedIn, willSignIn;

	public static readonly List<string> unlockedAchievements = new List<string> ();
	public static int achievementsShown;

	/// <summary>A test's own call: the player will sign in when asked.</summary>
	public static void AnswerSignIn () { willSignIn = true; }

	public static bool isAuthenticated () { return signedIn; }

	public static void authenticate ()
	{
		signedIn = willSignIn;
		Debug.Log ("Sign-in asked: " + (signedIn ? "signed in" : "not signed in"));
	}

	public static void SignIn (bool silent) { authenticate (); }

	public static void showAchievements ()
	{
		if (signedIn)
			achievementsShown++;
		Debug.Log ("Achievements asked");
	}

	public static void UnlockAchievements (string achievementId)
	{
		if (signedIn && !unlockedAchievements.Contains (achievementId))
			unlockedAchievements.Add (achievementId);
		Debug.Log ("Achievement unlocked: " + achievementId);
	}
}
