// Replacement for PreviewLabs.PlayerPrefs (a faster, file-backed preferences store): the calls that
// the game makes, kept in a file of the data folder (see UnityEngine.PlayerPrefs) and written on Flush.
using UnityStandIn;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static readonly PrefsFile store = new PrefsFile("PreviewLabsPlayerPrefs.txt");

		public static bool HasKey(string key) { return store.Has(key); }
		public static int GetInt(string key) { return store.Get(key, 0); }
		public static void SetInt(string key, int value) { store.Set(key, value); }
		public static string GetString(string key) { return store.Get(key, ""); }
		public static void SetString(string key, string value) { store.Set(key, value); }
		public static void Flush() { store.Save(); }
	}
}
