using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityStandIn;

namespace GameStart
{
	/// <summary>The start: registers the scenes and prefabs, loads the menu scene and runs frames,
	/// reading one typed command a line from standard input.</summary>
	public static class Game
	{
		public static void Main()
		{
			Register();
			Host.LoadScene("MenuScene");
			Host.Step();
			string line;
			while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			{
				if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
					continue;
				Console.WriteLine("> " + line.Trim());
				if (line.Trim() == "quit")
					break;
				string answer = Command(line);
				if (answer != null)
					Console.WriteLine(answer);
			}
		}

		/// <summary>The scenes by build index, the menu prefabs and the player's dolphin.</summary>
		public static void Register()
		{
			Host.RegisterScene(1, "MenuScene", MenuScene.Build);
			Host.RegisterScene(2, "Dolphin_Race 1", RaceScene.Build);
			Menus.Register();
			Host.RegisterPrefab("Player/Dolphin", RaceScene.Dolphin);
		}

		/// <summary>Runs one command; returns a line to print, or null.</summary>
		public static string Command(string line)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 2);
			string argument = parts.Length > 1 ? parts[1].Trim() : "";
			float number;
			bool isNumber = float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
			switch (parts[0])
			{
			case "click":
				return Click(argument);
			case "press":
			case "release":
				return Pointer(argument, parts[0] == "press");
			case "key":
				KeyCode key;
				if (!Enum.TryParse(argument, true, out key))
					return "unknown key: " + argument;
				Host.KeysDown.Add(key);
				Host.Step();
				return null;
			case "steer":
				if (!isNumber)
					break;
				Host.HorizontalAxis = number;
				return null;
			case "tilt":
				if (!isNumber)
					break;
				Host.Acceleration = new Vector3(number, 0, 0);
				return null;
			case "swipe":
				if (argument != "up" && argument != "down")
					break;
				Swipe(argument == "up" ? 100 : -100);
				return null;
			case "wait":
				if (!isNumber)
					break;
				Host.Run(number);
				return null;
			case "state":
				return State();
			}
			return "unknown command: " + line.Trim();
		}

		/// <summary>Presses the active button, or flips the active toggle, of that name. As on a
		/// screen, the newest menu or popup covers the ones beneath it.</summary>
		public static string Click(string name)
		{
			Selectable target;
			string answer = Target(name, out target);
			if (answer != null)
				return answer;
			if (!target.interactable)
				return name + " is not interactable";
			if (target is Toggle)
				((Toggle)target).isOn = !((Toggle)target).isOn;
			else
				((Button)target).onClick.Invoke();
			Host.Step();
			return null;
		}

		/// <summary>Pointer down (press) or up (release) on the active object of that name, for
		/// buttons that are held.</summary>
		static string Pointer(string name, bool down)
		{
			Selectable target;
			string answer = Target(name, out target);
			if (answer != null)
				return answer;
			EventTrigger trigger = target.GetComponent<EventTrigger>();
			if (trigger != null && down)
				trigger.OnPointerDown(new PointerEventData());
			else if (trigger != null)
				trigger.OnPointerUp(new PointerEventData());
			Host.Step();
			return null;
		}

		/// <summary>The active selectable of that name, unless it is missing or covered.</summary>
		static string Target(string name, out Selectable target)
		{
			target = null;
			GameObject top = null;
			foreach (Selectable s in UnityEngine.Object.FindObjectsOfType<Selectable>())
				if (s.enabled)
				{
					if (s.name == name)
						target = s;
					if (top == null || Order(s.transform.root.gameObject) > Order(top))
						top = s.transform.root.gameObject;
				}
			if (target == null)
				return "no active button named " + name;
			if (target.transform.root.gameObject != top)
				return name + " is covered by " + top.name;
			return null;
		}

		static int Order(GameObject root)
		{
			return Array.IndexOf(UnityEngine.Object.FindObjectsOfType<GameObject>(), root);
		}

		/// <summary>A touch that begins mid-screen, moves 100 pixels up or down and ends.</summary>
		public static void Swipe(float dy)
		{
			Vector2 start = new Vector2(Screen.width / 2, Screen.height / 2);
			Vector2 end = new Vector2(start.x, start.y + dy);
			Host.Touches = new[] { new Touch { position = start, phase = TouchPhase.Began } };
			Host.Step();
			Host.Touches = new[] { new Touch { position = end, phase = TouchPhase.Moved } };
			Host.Step();
			Host.Touches = new[] { new Touch { position = end, phase = TouchPhase.Ended } };
			Host.Step();
		}

		public static string State()
		{
			List<string> roots = new List<string>();
			foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
				if (go.transform.parent == null && go.hideFlags != HideFlags.HideAndDontSave && (go.tag != "Untagged" || go.GetComponent<MonoBehaviour>() != null))
					roots.Add(go.name);
			return "state: " + SingeltonBase<GameManager>.Instance.GetCurrentGameState() + " scene=" + Application.loadedLevelName
				+ " coins=" + UserPrefs.totalCoins + " level=" + UserPrefs.currentLevel + " mode=" + Variables.currentModeType
				+ " time=" + Time.time.ToString("F1", CultureInfo.InvariantCulture) + Positions() + " roots=" + string.Join(",", roots);
		}

		/// <summary>Where each dolphin is: the player, the rivals and the menu dolphins.</summary>
		static string Positions()
		{
			string text = "";
			foreach (Rigidbody body in UnityEngine.Object.FindObjectsOfType<Rigidbody>())
				if (body.GetComponent<Animator>() != null)
					text += " " + body.name + "=" + body.transform.position;
			return text;
		}
	}
}
