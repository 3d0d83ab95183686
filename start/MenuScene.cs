/*
 * Builds the menu scene in code. It creates the cameras, the MenuManager with its four menu
 * prefabs, and the fader and helper objects. It also creates the camera start and end points and
 * the swim paths that the dolphin selection menu finds by name. Two background dolphins loop
 * around square paths past a hurdle and a spike.
 */
using UnityEngine;
using static GameStart.Build;

namespace GameStart
{
	/// <summary>Scene 1, "MenuScene": the menu manager and fader, the Referrer, the device check,
	/// the background dolphins that swim loops past props, and the points and paths that the
	/// dolphin selection menu looks up.</summary>
	static class MenuScene
	{
		public static void Build()
		{
			GameObject mainCamera = Go("Main Camera", null, "MainCamera").At(0, 2, -8);
			mainCamera.AddComponent<Camera>();

			// MenuManager is kept across scenes; when the menu scene loads again the kept one serves,
			// and SwitchScene rebuilds the menu of the current state.
			bool returning = Object.FindObjectOfType<MenuManager>() != null;
			MenuManager menus = Go("MenuManager").AddComponent<MenuManager>();
			// Each entry is loaded from Resources under uGUIMenus, matching paths that
			// Menus.Register registers.
			menus.MenusArray = new[] { Menu("ModeSelection"), Menu("MainMenu"), Menu("PlayerSelectionMenu"), Menu("Loading") };
			if (returning)
				Go("SwitchScene").AddComponent<SwitchScene>();

			FaddingMenu fader = Go("Fader").AddComponent<FaddingMenu>();
			fader.FadingImage = Img(fader.transform, "FadingImage").gameObject;
			GameObject referrer = Go("Referrer", null, "Referrer");
			referrer.AddComponent<ReferenceScript>().sprites = new Sprite[0];
			referrer.AddComponent<FadeInOut>();
			Go("ParticlesPosition");
			GameObject device = Go("DeviceCheck");
			device.AddComponent<DeviceSpecificationCheck>();
			device.AddComponent<TapStreamManager>();
			Go("JumpSplash").AddComponent<ParticleSystem>();

			Transform starts = Go("CameraStartPoints").transform;
			Transform ends = Go("CameraEndPoints").transform;
			Transform waypoints = Go("DlphinWayPoints").transform;
			// Four sets spaced 6 apart in x, one per selectable dolphin. For example, i = 2 gives
			// Start2 at (12, 2, -8), End2 at (12, 1.5, -4), and Path2 running from z 0 to 20 at x
			// 12, the same x as MenuDolphin2.
			for (int i = 0; i < 4; i++)
			{
				Go("Start" + i, starts).At(i * 6, 2, -8);
				Go("End" + i, ends).At(i * 6, 1.5f, -4);
				Path("Path" + i, waypoints, new Vector3(i * 6, 0, 0), new Vector3(i * 6, 0, 10), new Vector3(i * 6, 0, 20));
			}

			MainMenuManager background = Go("MainMenuManager", null, "MainMenuManager").AddComponent<MainMenuManager>();
			// Two closed squares, the inner one 5 units inside the outer. The first waypoint of
			// each also serves as its start position.
			Transform loop1 = Path("MenuPath1", null, new Vector3(0, 0, 0), new Vector3(0, 0, 20), new Vector3(20, 0, 20), new Vector3(20, 0, 0));
			Transform loop2 = Path("MenuPath2", null, new Vector3(5, 0, 5), new Vector3(5, 0, 15), new Vector3(15, 0, 15), new Vector3(15, 0, 5));
			background.DolphinPaths = new[] { loop1.gameObject, loop2.gameObject };
			background.DolphinStartPositions = new[] { loop1.GetChild(0).gameObject, loop2.GetChild(0).gameObject };
			GameObject first = BackgroundDolphin("MenuDolphinA", loop1);
			GameObject second = BackgroundDolphin("MenuDolphinB", loop2);
			// Parented to the first background dolphin, so it moves with it at a fixed offset
			// behind and above.
			GameObject follow = Go("FollowCamera", first.transform, "MainCamera").At(1.5f, 1.7f, -4.3f);
			follow.AddComponent<Camera>();
			// The hurdle sits on the first leg of MenuPath1 at z 10, and the spike on its second
			// leg at x 10, so MenuDolphinA passes both.
			Box(Go("Hurdle", null, "Hurdle").At(0, 0, 10), new Vector3(4, 4, 1), true);
			Box(Go("Spike", null, "PropSpike").At(10, 0, 20), new Vector3(1, 4, 4), true);

			MainMenuController controller = Go("MainMenuController").AddComponent<MainMenuController>();
			controller.mainCamera = mainCamera;
			controller.followCamera = follow;
			controller.MenuComponents = new[] { first, second };
		}

		static GameObject Menu(string name)
		{
			// The as cast gives null when the asset is missing or is not a GameObject.
			return Resources.Load("uGUIMenus/" + name) as GameObject;
		}

		static GameObject BackgroundDolphin(string name, Transform path)
		{
			GameObject dolphin = Go(name);
			// Placed on the first waypoint's world position, so the swim begins on the path.
			dolphin.transform.position = path.GetChild(0).position;
			dolphin.AddComponent<Animator>();
			Body(dolphin, true);
			Box(dolphin, new Vector3(0.5f, 0.5f, 1.5f), false);
			AINPCMainMenu swim = dolphin.AddComponent<AINPCMainMenu>();
			swim.MoveSpeed = 3;
			swim.DolphinPathParent = path;
			dolphin.AddComponent<HurdleControllerMainMenu>();
			return dolphin;
		}
	}
}
