/*
 * Looks up sprites by name, stops the run sound on Awake, and spawns a fire explosion effect under
 * the ParticlesPosition object.
 */
using UnityEngine;

public class ReferenceScript : MonoBehaviour
{
    public Sprite[] sprites;
    GameObject Effect;

    void Awake()
    {
        SoundManager.Instance.stopRunSound();
    }

    void DestroyMainMenu()
    {
        Destroy(GameObject.FindWithTag("MainMenu"));
    }

    /// <returns>The sprite.</returns>
    /// <param name="name">Name of sprite.</param>
    internal Sprite GetSprite(string name)
    {
        // Linear scan returning the first sprite whose name matches exactly, or null when none
        // does.
        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i].name.Equals(name))
                return sprites[i];
        }

        return null;
    }

    public void InstantiateEffect()
    {
        Effect = (GameObject)Instantiate(Resources.Load("Effects/FireExplosion"));
        Effect.transform.parent = GameObject.Find("ParticlesPosition").transform;
        // A zero local position places the effect exactly at the ParticlesPosition anchor.
        Effect.transform.localPosition = Vector3.zero;

    }

}
