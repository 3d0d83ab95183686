/*
 * Gives each component type T one shared instance, reusing one found in the scene or otherwise
 * creating it on a hidden object.
 */
using UnityEngine;

public class SingletonForScripts<T> : MonoBehaviour where T : Component
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = FindObjectOfType (typeof(T)) as T;
				if (_instance == null)
				{
					_instance = new GameObject
					{
						hideFlags = HideFlags.HideAndDontSave
					}.AddComponent (typeof(T)) as T;
				}
			}
			return _instance;
		}
	}

	public virtual void Awake()
	{
		// Keeps the first instance set; later Awake calls leave it unchanged.
		if (_instance == null)
		{
			_instance = this as T;
		}
	}
}
