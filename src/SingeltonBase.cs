/*
 * Generic singleton base: Instance returns the cached component, else finds one in the scene, else
 * creates a hidden, unsaved GameObject holding a new T. Awake keeps the first instance across
 * scene loads and destroys any later duplicate's GameObject.
 */
using UnityEngine;
public class SingeltonBase<T> : MonoBehaviour where T : Component
{
    // ReSharper disable once StaticFieldInGenericType
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (_instance != null)
                return _instance;

            _instance = FindObjectOfType(typeof(T)) as T;
            if (_instance != null)
                return _instance;

            var go = new GameObject { hideFlags = HideFlags.HideAndDontSave };
            _instance = go.AddComponent(typeof(T)) as T;


            return _instance;
        }
    }

    public virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (_instance == null)
            _instance = this as T;
        else if (_instance != this)
            Destroy(gameObject);
    }

}
