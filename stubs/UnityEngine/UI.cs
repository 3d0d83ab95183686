// Stand-in for UnityEngine.UI and UnityEngine.Events: Text, Image (fill, sprite, CrossFadeAlpha),
// Button.onClick, Toggle.isOn raising onValueChanged, Scrollbar, and the events that listeners are
// added to. UnityEditor.Events.UnityEventTools is the inspector's way of joining a click to a
// handler with a fixed argument; the host uses it when it builds the menus.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityStandIn;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	public abstract class UnityEventBase
	{
		internal sealed class Listener
		{
			public Delegate call;
			public object argument;
			public bool fixedArgument;
		}

		internal readonly List<Listener> listeners = new List<Listener>();

		internal void Add(Delegate call, object argument, bool fixedArgument)
		{
			listeners.Add(new Listener { call = call, argument = argument, fixedArgument = fixedArgument });
		}

		/// <summary>A copy whose listeners point at the copies of the objects they pointed at.</summary>
		internal UnityEventBase CloneWith(Func<object, object> remap)
		{
			UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType());
			foreach (Listener l in listeners)
				copy.Add((Delegate)remap(l.call), remap(l.argument), l.fixedArgument);
			return copy;
		}

		protected void InvokeAll(object eventArgument)
		{
			foreach (Listener l in listeners.ToArray())
			{
				object[] args = l.fixedArgument ? new[] { l.argument }
					: l.call.Method.GetParameters().Length == 1 ? new[] { eventArgument } : new object[0];
				Host.Guard(() => l.call.DynamicInvoke(args));
			}
		}
	}

	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call, null, false); }
		public void Invoke() { InvokeAll(null); }
	}

	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call, null, false); }
		public void Invoke(T0 arg0) { InvokeAll(arg0); }
	}
}

namespace UnityEditor.Events
{
	public static class UnityEventTools
	{
		public static void AddPersistentListener(UnityEventBase e, UnityAction call) { e.Add(call, null, false); }

		public static void AddObjectPersistentListener<T>(UnityEventBase e, UnityAction<T> call, T argument) where T : UnityEngine.Object
		{
			e.Add(call, argument, true);
		}

		public static void AddIntPersistentListener(UnityEventBase e, UnityAction<int> call, int argument) { e.Add(call, argument, true); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		internal float alpha = 1;

		/// <summary>Moves the drawn alpha to the target over the duration.</summary>
		public void CrossFadeAlpha(float target, float duration, bool ignoreTimeScale)
		{
			int fade = ++fadeRun;
			if (duration <= 0)
			{
				alpha = target;
				return;
			}
			float start = alpha, elapsed = 0;
			Host.AddTicker(dt =>
			{
				if (!this || fade != fadeRun)
					return false;
				elapsed += ignoreTimeScale ? dt : dt * Time.timeScale;
				alpha = Mathf.Lerp(start, target, elapsed / duration);
				return elapsed < duration;
			});
		}

		[NonSerialized] int fadeRun;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		/// <summary>
		/// A plain field here, so values outside 0 to 1 are kept as given, unlike Unity's Image,
		/// whose setter clamps fillAmount to that range.
		/// </summary>
		public float fillAmount = 1;
	}

	public class Text : Graphic
	{
		/// <summary>
		/// A plain field here, so null stays null, unlike Unity's Text, whose setter stores an
		/// empty string instead.
		/// </summary>
		public string text = "";
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }

		public ToggleEvent onValueChanged = new ToggleEvent();
		[SerializeField] bool on;

		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value)
					return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}

	public class Scrollbar : Selectable
	{
		/// <summary>
		/// A plain field here: setting it raises no onValueChanged, unlike Unity's Scrollbar.
		/// </summary>
		public float value;
	}
}
