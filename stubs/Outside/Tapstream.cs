// Stand-in for the Tapstream attribution service: no network here; Create records that the tracker
// was set up, with the account it was given.
using UnityEngine;

public class Tapstream
{
	public class Config { }

	public static Tapstream Instance { get; private set; }

	public string Account { get; private set; }

	public static void Create(string accountName, string developerSecret, Config config)
	{
		Instance = new Tapstream { Account = accountName };
		Debug.Log("Tapstream: created for " + accountName);
	}
}
