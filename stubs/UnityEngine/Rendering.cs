// Stand-in for the engine's drawing, animation and sound components. Nothing is drawn or heard: they
// keep the state that the scripts set (materials, colours, shadows, animator parameters, what plays).
// Art and sound are blank placeholders (Resources.Load of an asset type gives an empty one).
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;
using UnityStandIn;

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode
	{
		Off,
		On,
		TwoSided,
		ShadowsOnly
	}
}

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public bool receiveShadows = true;
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>The renderer's own copy of its material, made on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = new Material { name = (sharedMaterial != null ? sharedMaterial.name : "Default") + " (Instance)", color = sharedMaterial != null ? sharedMaterial.color : Color.white };
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				ownMaterial = true;
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public enum LightShadows
	{
		None,
		Hard,
		Soft
	}

	public class Light : Behaviour
	{
		public LightShadows shadows = LightShadows.Soft;
	}

	public class Camera : Behaviour
	{
		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool interactable = true;
		public bool blocksRaycasts = true;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
	}

	/// <summary>Remembers the parameters that were set. The host may give a trigger the events that
	/// its animation clip would send (method name and time), as the clip assets would.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		[NonSerialized] readonly List<string> triggers = new List<string>();
		public List<string> clipEvents = new List<string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			foreach (string entry in clipEvents)
			{
				string[] parts = entry.Split(':');
				if (parts[0] != name)
					continue;
				float remaining = float.Parse(parts[1], System.Globalization.CultureInfo.InvariantCulture);
				string method = parts[2];
				Host.AddTicker(dt =>
				{
					if (!this || !gameObject.activeInHierarchy)
						return false;
					remaining -= dt * Time.timeScale;
					if (remaining > 0)
						return true;
					gameObject.SendMessage(method);
					return false;
				});
			}
		}

		/// <summary>The host's part: trigger "jump" sends "AllowSwip" after 1 second is "jump:1:AllowSwip".</summary>
		public void AddClipEvent(string trigger, float time, string method)
		{
			clipEvents.Add(trigger + ":" + time.ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" + method);
		}

		public bool WasTriggered(string name) { return triggers.Contains(name); }

		public void SetBool(string name, bool value) { parameters[name] = value; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
	}
}
