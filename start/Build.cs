/*
 * Creates GameObjects and components in code the way the editor would, and each helper returns
 * what it made so calls can be nested. Clicks, toggles and pointer events are joined with
 * UnityEventTools persistent listeners from UnityEditor.Events. These listeners are stored on the
 * event itself rather than added at run time, so this code depends on the editor assembly.
 */
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameStart
{
	/// <summary>Short helpers for building objects as the editor would: a named object under a
	/// parent, UI elements, and a click joined to its handler.</summary>
	static class Build
	{
		public static GameObject Go(string name, Transform parent = null, string tag = null, bool active = true)
		{
			GameObject go = new GameObject(name);
			// Parenting with worldPositionStays false keeps the new object's local transform at
			// its defaults under the parent.
			if (parent != null)
				go.transform.SetParent(parent, false);
			// Unity throws when a tag is not defined in the project's tag list.
			if (tag != null)
				go.tag = tag;
			// Activity is set last, after parenting and tagging.
			go.SetActive(active);
			return go;
		}

		/// <summary>
		/// Returns the same object so a position can be chained onto Go. The point is local, which
		/// is world space when there is no parent.
		/// </summary>
		public static GameObject At(this GameObject go, float x, float y, float z)
		{
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		public static Text Label(Transform parent, string name, string tag = null)
		{
			return Go(name, parent, tag).AddComponent<Text>();
		}

		public static Image Img(Transform parent, string name, bool active = true)
		{
			return Go(name, parent, null, active).AddComponent<Image>();
		}

		public static Button Btn(Transform parent, string name, UnityAction onClick, bool active = true)
		{
			GameObject go = Go(name, parent, null, active);
			// The Image gives the button a graphic for UI raycasts. A null handler leaves the
			// click unbound, which BtnSelf relies on.
			go.AddComponent<Image>();
			Button button = go.AddComponent<Button>();
			if (onClick != null)
				UnityEventTools.AddPersistentListener(button.onClick, onClick);
			return button;
		}

		/// <summary>A held button: an EventTrigger joins its pointer-down and pointer-up to handlers.</summary>
		public static void Hold(Button button, UnityAction down, UnityAction up)
		{
			EventTrigger trigger = button.gameObject.AddComponent<EventTrigger>();
			EventTrigger.Entry press = new EventTrigger.Entry { eventID = EventTriggerType.PointerDown };
			UnityEventTools.AddPersistentListener(press.callback, down);
			EventTrigger.Entry release = new EventTrigger.Entry { eventID = EventTriggerType.PointerUp };
			UnityEventTools.AddPersistentListener(release.callback, up);
			trigger.triggers.Add(press);
			trigger.triggers.Add(release);
		}

		/// <summary>A button whose handler is given the button itself (OnClickHandlerScript and the
		/// other by-name listeners).</summary>
		public static Button BtnSelf(Transform parent, string name, UnityAction<GameObject> onClick)
		{
			Button button = Btn(parent, name, null);
			// The button's own GameObject is stored as the call's argument, so one handler shared
			// by many buttons can tell which was pressed.
			UnityEventTools.AddObjectPersistentListener(button.onClick, onClick, button.gameObject);
			return button;
		}

		public static Toggle Tgl(Transform parent, string name, UnityAction onChange)
		{
			Toggle toggle = Go(name, parent).AddComponent<Toggle>();
			UnityEventTools.AddPersistentListener(toggle.onValueChanged, onChange);
			return toggle;
		}

		public static BoxCollider Box(GameObject go, Vector3 size, bool trigger, Vector3 center = default(Vector3))
		{
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = trigger;
			box.center = center;
			return box;
		}

		public static Rigidbody Body(GameObject go, bool kinematic)
		{
			Rigidbody body = go.AddComponent<Rigidbody>();
			body.isKinematic = kinematic;
			// Gravity is always off; only the kinematic setting varies by caller.
			body.useGravity = false;
			return body;
		}

		/// <summary>A parent with waypoint children at the given points.</summary>
		public static Transform Path(string name, Transform parent, params Vector3[] points)
		{
			Transform path = Go(name, parent).transform;
			// Children are named P0, P1 and so on, in the order given, at local positions under
			// the path.
			for (int i = 0; i < points.Length; i++)
				Go("P" + i, path).transform.localPosition = points[i];
			return path;
		}

		public static T Asset<T>(string path) where T : Object
		{
			// Resources.Load returns null when nothing of type T is at the path.
			return Resources.Load<T>(path);
		}
	}
}
