/*
 * Progress and settings live in public static fields and are copied to and from storage by
 * reflection. Save and Load walk every public static field, skip the ones KeptElsewhere matches,
 * and turn each remaining value into int or string keys through SaveValue and LoadValue. The
 * tutorial flags in Variables are stored alongside under their own keys. The field initialisers
 * act as defaults, because a key that was never stored leaves its field unchanged.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's saved data. Save writes every field through PreviewLabs.PlayerPrefs under the field's
/// name (arrays add the index: "playerUnlockArray0"), except the stars per level and the
/// customization unlocks, which LevelsPrefsSave and AttributesSetupSave keep in UnityEngine.PlayerPrefs.
/// The save is read when the class is first used.
/// </summary>
public static class UserPrefs
{
	public static int totalCoins;
	public static int totalGems;
	public static int coinsCollected;
	public static int currentLevel;
	public static int currentEpisode = 1;
	public static int currentStoreMenuScreen;
	public static int playerID;
	public static int accelerometerFactor;
	public static int currentChallenge1, currentChallenge2, currentChallenge3, currentChallenge4, currentChallenge5, currentChallenge6;

	public static int Item1Speed = 1, Item1Stamina = 1, Item1Jump = 1;
	public static int Item2Speed = 1, Item2Stamina = 1, Item2Jump = 1;
	public static int Item3Speed = 1, Item3Stamina = 1, Item3Jump = 1;
	public static int Item4Speed = 1, Item4Stamina = 1, Item4Jump = 1;
	public static int Item5Speed = 1, Item5Stamina = 1, Item5Jump = 1;

	public static bool isSound = true;
	public static bool isMusic = true;
	public static bool isIgnoreAds;
	public static bool isRatesUS;
	public static bool isFbFan;
	public static bool isTwitterAnnouncer;
	public static bool isAmazonBuild;
	public static bool canRecord;
	public static bool gemAwardedOnTwitterShare;
	public static bool hasPurchased;
	public static bool hasRestored;
	public static bool isCoinsPurchsed;
	public static bool isSpeedBoosterPurcahsed;
	public static bool isAvoidObstaclesPurchased;
	public static bool isDoubleRewardPurchased;

	public static string doubleBetModeTime = string.Empty;

	/// <summary>Levels unlocked in each episode; the first level of each is open.</summary>
	public static int[] unlockLevelsArrays = { 1, 1, 1 };
	public static bool[] playerUnlockArray = { true, false, false, false };
	public static int[] LevelsStars = new int[24];
	public static int[] hairUnlock = { 1, 0, 0 };
	public static int[] saddleUnlock = { 1, 0, 0 };
	public static int[] bodyUnlock = { 1, 0, 0 };
	public static int[] riderUnlock = { 1, 0, 0, 0, 0, 0 };

	/// <summary>
	/// C# runs the static field initialisers before this body, so Load starts from the declared
	/// defaults and overwrites only what storage holds.
	/// </summary>
	static UserPrefs()
	{
		Load();
	}

	/// <summary>
	/// Matches LevelsStars, hairUnlock, saddleUnlock, bodyUnlock and riderUnlock. playerUnlockArray
	/// ends in "Array", so it is not matched and is saved with the rest.
	/// </summary>
	static bool KeptElsewhere(FieldInfo field)
	{
		return field.Name == "LevelsStars" || field.Name.EndsWith("Unlock");
	}

	public static void Save()
	{
		foreach (FieldInfo field in typeof(UserPrefs).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (!KeptElsewhere(field))
				SaveValue(field.Name, field.GetValue(null));
		// The elements of Variables.TutorialTypeID are written as bools, and Load casts them back
		// to bool.
		for (int i = 0; i < Variables.TutorialTypeID.Length; i++)
			SaveValue("TutorialTypeID" + i, Variables.TutorialTypeID[i]);
		SaveValue("isTutorialFinished", Variables.isTutorialFinished);
		// The flush writes all the reflected values at once. The two calls after it store the
		// excluded fields through UnityEngine.PlayerPrefs, which saves separately.
		PreviewLabs.PlayerPrefs.Flush();
		LevelsPrefsSave();
		AttributesSetupSave();
	}

	public static void Load()
	{
		foreach (FieldInfo field in typeof(UserPrefs).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (!KeptElsewhere(field))
				field.SetValue(null, LoadValue(field.Name, field.GetValue(null)));
		for (int i = 0; i < Variables.TutorialTypeID.Length; i++)
			Variables.TutorialTypeID[i] = (bool)LoadValue("TutorialTypeID" + i, Variables.TutorialTypeID[i]);
		Variables.isTutorialFinished = (bool)LoadValue("isTutorialFinished", Variables.isTutorialFinished);
		LevelsPrefsLoad();
		AttributesSetupLoad();
	}

	static void SaveValue(string key, object value)
	{
		// Bools become 1 or 0. An array is split into one key per element, with the index
		// appended, recursively. Any other value must be a boxed int, because the final cast
		// throws for other types.
		if (value is string)
			PreviewLabs.PlayerPrefs.SetString(key, (string)value);
		else if (value is bool)
			PreviewLabs.PlayerPrefs.SetInt(key, (bool)value ? 1 : 0);
		else if (value is Array)
			for (int i = 0; i < ((Array)value).Length; i++)
				SaveValue(key + i, ((Array)value).GetValue(i));
		else
			PreviewLabs.PlayerPrefs.SetInt(key, (int)value);
	}

	/// <summary>The stored value under the key, or the current one when nothing is stored.</summary>
	static object LoadValue(string key, object current)
	{
		// Arrays are filled in place, element by element, and the same instance is returned. An
		// array with no stored keys keeps its initial contents; for example, unlockLevelsArrays
		// stays {1, 1, 1} on a first run.
		if (current is Array)
		{
			Array array = (Array)current;
			for (int i = 0; i < array.Length; i++)
				array.SetValue(LoadValue(key + i, array.GetValue(i)), i);
			return array;
		}
		if (!PreviewLabs.PlayerPrefs.HasKey(key))
			return current;
		if (current is string)
			return PreviewLabs.PlayerPrefs.GetString(key);
		// Any stored int other than 1 reads back as false.
		if (current is bool)
			return PreviewLabs.PlayerPrefs.GetInt(key) == 1;
		return PreviewLabs.PlayerPrefs.GetInt(key);
	}

	static string[] ItemKeys()
	{
		// Builds the fifteen item stat names in field order. i / 3 + 1 is the item and i % 3 picks
		// the stat, so i = 7 gives "Item3Stamina".
		string[] keys = new string[15];
		for (int i = 0; i < 15; i++)
			keys[i] = "Item" + (i / 3 + 1) + new[] { "Speed", "Stamina", "Jump" }[i % 3];
		return keys;
	}

	/// <summary>Writes the default item levels when none are stored yet.</summary>
	public static void ItemPrefs()
	{
		// Only Item1Speed is checked; if it exists, the other fourteen keys are assumed to be
		// written too.
		if (PreviewLabs.PlayerPrefs.HasKey("Item1Speed"))
			return;
		foreach (string key in ItemKeys())
			PreviewLabs.PlayerPrefs.SetInt(key, 1);
		PreviewLabs.PlayerPrefs.Flush();
	}

	public static void GetItemPrefs()
	{
		// Each key is also a field name, so GetField finds the matching static int. GetInt is
		// given no default value, so this relies on all fifteen keys having been written.
		foreach (string key in ItemKeys())
			typeof(UserPrefs).GetField(key).SetValue(null, PreviewLabs.PlayerPrefs.GetInt(key));
	}

	public static void LevelsPrefsSave()
	{
		// Keys are one-based: LevelsStars[0] is stored as "Level1Stars" and LevelsStars[23] as
		// "Level24Stars".
		for (int i = 0; i < LevelsStars.Length; i++)
			PlayerPrefs.SetInt("Level" + (i + 1) + "Stars", LevelsStars[i]);
		PlayerPrefs.Save();
	}

	public static void LevelsPrefsLoad()
	{
		// The current value is the fallback, so a level that was never saved stays at 0 stars.
		for (int i = 0; i < LevelsStars.Length; i++)
			LevelsStars[i] = PlayerPrefs.GetInt("Level" + (i + 1) + "Stars", LevelsStars[i]);
	}

	public static void AttributesSetupSave()
	{
		// Each key is the prefix plus a one-based index. riderUnlock[0] becomes "Riders1", and the
		// six riders use Riders1 to Riders6.
		SaveUnlocks("Riders", riderUnlock);
		SaveUnlocks("Hairs", hairUnlock);
		SaveUnlocks("Saddles", saddleUnlock);
		SaveUnlocks("Bodies", bodyUnlock);
		PlayerPrefs.Save();
	}

	public static void AttributesSetupLoad()
	{
		LoadUnlocks("Riders", riderUnlock);
		LoadUnlocks("Hairs", hairUnlock);
		LoadUnlocks("Saddles", saddleUnlock);
		LoadUnlocks("Bodies", bodyUnlock);
	}

	static void SaveUnlocks(string prefix, int[] unlocks)
	{
		for (int i = 0; i < unlocks.Length; i++)
			PlayerPrefs.SetInt(prefix + (i + 1), unlocks[i]);
	}

	static void LoadUnlocks(string prefix, int[] unlocks)
	{
		// The array's own value is the fallback, so the first hair, saddle, body and rider stay at
		// 1 when nothing is stored.
		for (int i = 0; i < unlocks.Length; i++)
			unlocks[i] = PlayerPrefs.GetInt(prefix + (i + 1), unlocks[i]);
	}
}
