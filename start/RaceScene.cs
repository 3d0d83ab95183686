/*
 * Builds the race scene in code for the current mode. The course length is set first, 30 units in
 * career and 90 in survival, and it sizes the lap lines, map triggers, map paths, rival paths and
 * lava. The HUD is built before the Manager, because Manager finds the race bar and canvas group
 * on it. The level end camera is made once and handed to every lap line, and the player's dolphin
 * is not created by Build.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using static GameStart.Build;

namespace GameStart
{
	/// <summary>Scene 2, "Dolphin_Race 1": a short straight course along +z with the HUD, the
	/// Manager, the rivals and their paths, map triggers, the tutorial triggers (career), one coin,
	/// a fire tube, an electric barrier, a hurdle, a wrong-way trigger, lava at the side, and the
	/// finish line (lap lines in survival, where more rivals race).</summary>
	static class RaceScene
	{
		/// <summary>
		/// Distance from the start to the first line, and the length of each lap in survival.
		/// </summary>
		public const float FinishZ = 30;
		/// <summary>
		/// The inner x edge of the lava.
		/// </summary>
		public const float LavaX = 8;

		public static void Build()
		{
			Variables.ModeType mode = Variables.currentModeType;
			bool survival = mode == Variables.ModeType.SurvivalMode;
			// Survival is three laps: 3 * 30 = 90.
			float length = survival ? 3 * FinishZ : FinishZ;

			GameObject camera = Go("Main Camera", null, "MainCamera").At(0, 3, -6);
			camera.AddComponent<Camera>();
			SmoothFollow follow = camera.AddComponent<SmoothFollow>();
			// The same distance and height as the camera's starting position, 6 back and 3 up.
			follow.distance = 6;
			follow.height = 3;
			// Created inactive and shared by every lap line.
			GameObject endCamera = Go("LevelEndCamera", null, null, false);
			Go("JumpSplash").AddComponent<ParticleSystem>();
			Go("spawnpos", Go("SpawnPositions", null, "spawnPositions").transform);

			GameObject environment = Go("Environment");
			ShadowsPerDevice shadows = environment.AddComponent<ShadowsPerDevice>();
			shadows.ObjectsCastingShadows = new[] { Go("Rock", environment.transform).AddComponent<MeshRenderer>() };
			shadows.ObjectsReciveingShadows = new[] { Go("SeaBed", environment.transform).AddComponent<MeshRenderer>() };
			shadows.Lights = new[] { Go("Sun", environment.transform).AddComponent<Light>() };

			GameObject hud = Hud();
			// The rival count passed here must equal the number spawned below, because the Manager
			// makes one race bar marker per rival.
			Manager(hud.transform, length, survival ? 3 : 1);

			Transform rivals = Go("AIDolphins").transform;
			for (int i = 0; i < (survival ? 3 : 1); i++)
				Rival(rivals, i, length);

			// Lines are placed every 30 units up to the course length. Survival gets LapLine1 at
			// 30, LapLine2 at 60 and FinishLine at 90; career gets only FinishLine at 30.
			for (int lap = 1; lap * FinishZ <= length; lap++)
			{
				GameObject line = Go(lap * FinishZ < length ? "LapLine" + lap : "FinishLine").At(0, 0, lap * FinishZ);
				Box(line, new Vector3(200, 10, 0.5f), true);
				line.AddComponent<LapController>().levelEndCamera = endCamera;
				// Only the first line gets SurvivalMode, in every mode, and its panel is found by
				// the name Hud gave it.
				if (lap == 1)
					line.AddComponent<SurvivalMode>().numOfPlayersPanel = hud.transform.Find("NumberofPlayersPanel").gameObject;
			}
			// Every 10 units, stopping before the finish: z 10 and 20 in career, and 10 to 80 in
			// survival, where 30 and 60 share a z with the lap lines.
			for (float z = 10; z < length; z += 10)
				Box(Go("MapTrigger", null, "MapTriggers").At(0, 0, z), new Vector3(200, 10, 0.5f), true);

			// Both tutorial triggers exist only in career mode, at z 4 and 9.
			if (mode == Variables.ModeType.CareerMode)
			{
				Box(Go("TutorialTrigger").At(0, 0, 4), new Vector3(200, 10, 0.5f), true).gameObject.AddComponent<TutorialManager>();
				Box(Go("TiltTutorial").At(0, 0, 9), new Vector3(200, 10, 0.5f), true).gameObject.AddComponent<TutorialManager>();
			}
			// Props are ordered along the course: wrong-way trigger at 2, coin at 6, fire tube at
			// 12, fence at 15 and electricity at 18, all within the first 30 units.
			Box(Go("Coin").At(0, 0, 6), Vector3.one, true).gameObject.AddComponent<Coin>();
			PropFireTube fire = Box(Go("FireTube", null, "PropTube").At(0, 0, 12), Vector3.one, true).gameObject.AddComponent<PropFireTube>();
			// The smoke is built through Host.BuildPrefab and assigned, not placed in the scene.
			fire.SmokeEffect = Host.BuildPrefab(() => Go("SmokeEffect"));
			GameObject hurdle = Go("fence", null, "JumpObstacle").At(0, 0, 15);
			Box(hurdle, new Vector3(3, 1, 0.3f), false);
			// Unlike the trigger props, the fence has a solid collider and a kinematic body.
			Body(hurdle, true);
			PropElectricityPlayer electric = Box(Go("Electricity", null, "PropElectricitySingle").At(0, 0, 18), Vector3.one, true).gameObject.AddComponent<PropElectricityPlayer>();
			electric.electrcEffect = Host.BuildPrefab(() => Go("ElectricEffect"));
			Box(Go("WrongWayTrigger").At(0, 0, 2), new Vector3(200, 10, 0.5f), true).gameObject.AddComponent<WrongWay>();
			// Centred at x = LavaX + 10 with width 20, the lava spans x 8 to 28. Centred at length
			// / 2 with depth length, it covers z 0 to the finish.
			Box(Go("Lava", null, "Lava").At(LavaX + 10, 0, length / 2), new Vector3(20, 10, length), true);
		}

		static GameObject Hud()
		{
			GameObject hud = Go("Hud", null, "Hud");
			Transform h = hud.transform;
			EventHandler events = hud.AddComponent<EventHandler>();
			ControlManager controls = hud.AddComponent<ControlManager>();
			PlayerBoosters boosters = hud.AddComponent<PlayerBoosters>();
			hud.AddComponent<CanvasGroup>();
			events.speedBar = Img(h, "SpeedBar");
			// The speed bar starts half full, and the motion blur image starts disabled.
			events.speedBar.fillAmount = 0.5f;
			events.staminaBar = Img(h, "StaminaBar");
			events.motionBlur = Img(h, "MotionBlur");
			events.motionBlur.enabled = false;
			events.PushButton = Btn(h, "btn_Push", events.onPushBtnClick);
			// The easy button starts inactive and has no click handler; Hold binds its press and
			// release instead.
			events.EasyButton = Btn(h, "btn_Easy", null, false);
			Hold(events.EasyButton, events.onEasyBtnDown, events.onEasyBtnUp);
			// ControlManager is given the same button objects that EventHandler holds.
			controls.pushBtn = events.PushButton.gameObject;
			controls.easyBtn = events.EasyButton.gameObject;
			controls.raceBar = Go("RaceBar", h);
			controls.boostEffect = Go("BoostEffect", h, null, false);
			controls.JumpTutorial = Go("JumpTutorial", h, null, false);
			controls.DiveTutorial = Go("DiveTutorial", h, null, false);
			controls.PushButtonPopup = Go("PushButtonPopup", h, null, false);
			controls.EasyButtonPopup = Go("EasyButtonPopup", h, null, false);
			Button shield = Btn(h, "IgnoreCollisionBooster", boosters.IgnoreCollisionBooster);
			// The shield timer label is a child of the booster button.
			Label(shield.transform, "lbl_ShieldTimer");
			boosters.ignoreCollisionBoosterButton = shield.gameObject;
			Label(Go("NumberofPlayersPanel", h).transform, "lbl_Players");
			hud.AddComponent<PlayerPreviewHUDController>().survivalModeText = Label(h, "lbl_Survival");

			// Tagged Loading, like the menu's Loading prefab root.
			GameObject loadingPanel = Go("LoadingPanel", h, "Loading");
			MenuLoadingController loader = loadingPanel.AddComponent<MenuLoadingController>();
			loader.loadingPanel = Go("Loading", loadingPanel.transform);
			// The begin button starts inactive.
			loader.startBtn = Btn(loadingPanel.transform, "btn_Begin", loader.onBeginBtnClick, false).gameObject;

			CalibrationMenuListener calibration = Go("CalibrationMenu", h).AddComponent<CalibrationMenuListener>();
			calibration.calibrationText = Label(calibration.transform, "lbl_Calibration");
			Btn(calibration.transform, "btn_Calibrate", calibration.onCalibrationBarClick);
			return hud;
		}

		static void Manager(Transform hud, float length, int rivals)
		{
			GameObject manager = Go("Manager", null, "Manager");
			Refrences refs = manager.AddComponent<Refrences>();
			refs.WrongWayImage = Img(hud, "img_WrongWay");
			refs.PerfectJumpImage = Img(hud, "img_PerfectJump");
			refs.HudCanvas = hud.GetComponent<CanvasGroup>();
			refs.CurrentSpeed = Label(hud, "lbl_Speed");
			refs.LevelSucessfullEffect = Go("LevelSuccessEffect", null, null, false);
			Transform raceBar = hud.Find("RaceBar");
			refs.PlayerDistancebar = Go("PlayerBar", raceBar).AddComponent<Scrollbar>();
			// One inactive scrollbar per rival under RaceBar, each with a Handle child holding a
			// Dot image.
			refs.AINPCbar = new Scrollbar[rivals];
			for (int i = 0; i < rivals; i++)
			{
				refs.AINPCbar[i] = Go("RivalBar" + i, raceBar, null, false).AddComponent<Scrollbar>();
				Img(Go("Handle", refs.AINPCbar[i].transform).transform, "Dot");
			}
			Transform maps = Go("MapPoints").transform;
			// Twenty-five identical map paths, Map0 to Map24, each with points at z 0, length / 2
			// and length; in career these are 0, 15 and 30.
			for (int level = 0; level < 25; level++)
				Path("Map" + level, maps, new Vector3(0, 0, 0), new Vector3(0, 0, length / 2), new Vector3(0, 0, length));
			refs.MapPointsMainParent = maps;

			manager.AddComponent<LevelsDevelopment>();
			manager.AddComponent<GameOverManager>();
			manager.AddComponent<LevelsPreview>();
			manager.AddComponent<FadeInOut>();
			manager.AddComponent<StarsPerLevel>();
			PlayerSpawnManager spawn = manager.AddComponent<PlayerSpawnManager>();
			// Dolphin0 is the default material, and Dolphin1 to Dolphin3 fill the array.
			spawn.defaultDolphinMaterial = Asset<Material>("Materials/Dolphin0");
			spawn.dolphinMaterials = new[] { Asset<Material>("Materials/Dolphin1"), Asset<Material>("Materials/Dolphin2"), Asset<Material>("Materials/Dolphin3") };
		}

		/// <summary>A rival, started behind the player, swimming its own path past the finish.</summary>
		static void Rival(Transform parent, int index, float length)
		{
			// Rivals alternate sides and start further back each time: index 0 at x 2, z -20;
			// index 1 at x -3, z -22; index 2 at x 4, z -24.
			float x = index % 2 == 0 ? 2 + index : -2 - index;
			float z = -20 - 2 * index;
			// The path ends 10 units beyond the course length, so a rival swims past the finish
			// line. The path is found by the name given to PathName.
			Path("AIPath" + index, null, new Vector3(x, 0, z), new Vector3(x, 0, length + 10));
			GameObject rival = Go("Rival" + index, parent, "AINPC").At(x, 0, z);
			rival.AddComponent<Animator>();
			Body(rival, true);
			Box(rival, new Vector3(0.5f, 0.5f, 1f), false);
			AINPC ai = rival.AddComponent<AINPC>();
			ai.MoveSpeed = 2.5f;
			ai.PathName = "AIPath" + index;
			rival.AddComponent<AINPCMap>();
			rival.AddComponent<HurdleController>();
		}

		/// <summary>The player's dolphin prefab, "Player/Dolphin".</summary>
		public static GameObject Dolphin()
		{
			GameObject dolphin = Go("Dolphin", null, "Player");
			Transform t = dolphin.transform;
			Animator animator = dolphin.AddComponent<Animator>();
			// The jump clip calls PlayJumpSplash halfway and AllowSwip at its end, and the dive
			// clip calls AllowSwip at its end.
			animator.AddClipEvent("jump", 0.5f, "PlayJumpSplash");
			animator.AddClipEvent("jump", 1f, "AllowSwip");
			animator.AddClipEvent("dive", 1f, "AllowSwip");
			// A dynamic body, with gravity off from Body and y position and all rotation frozen,
			// so the dolphin moves only in the horizontal plane.
			Body(dolphin, false).constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
			// The main collider is centred 0.5 behind the pivot, while the water patch and surface
			// colliders below are centred 0.5 ahead.
			Box(dolphin, new Vector3(0.5f, 0.5f, 0.5f), false, new Vector3(0, 0, -0.5f));
			dolphin.AddComponent<AudioSource>();

			Go("EmptyBody", t, "EmptyBody");
			MeshRenderer body = Go("dolphin", t).AddComponent<MeshRenderer>();
			Go("Boost", t, null, false);
			Go("CoinDestination", t).At(0, 1, 0);
			Go("EndCameraLevelFail", t).At(3, 2, -5);
			Box(Go("WaterPatchCollider", t), new Vector3(0.5f, 0.5f, 0.5f), false, new Vector3(0, 0, 0.5f));
			BoxCollider surface = Box(Go("SurfaceCollider", t), new Vector3(0.5f, 0.5f, 0.5f), false, new Vector3(0, 0, 0.5f));
			// Both the rider's Animator and its transform are handed to PlayerController.
			Animator rider = Go("Rider", t).AddComponent<Animator>();

			PlayerEffectsController effects = dolphin.AddComponent<PlayerEffectsController>();
			effects.windEffect = Particles(t, "WindEffect");
			effects.runEffect = Particles(t, "RunEffect");
			effects.waterEffect = Particles(t, "WaterEffect");
			effects.lavaAfterEffect = Particles(t, "LavaEffect");
			PlayerController controller = dolphin.AddComponent<PlayerController>();
			controller.translateSpeed = 10;
			controller.renderer = body;
			controller.riderAnim = rider;
			controller.RiderLink = rider.transform;
			Movement movement = dolphin.AddComponent<Movement>();
			movement.trailParticles = Go("Trail", t);
			movement.dolphinParticles = Go("DolphinParticles", t);
			HurdleHit hits = dolphin.AddComponent<HurdleHit>();
			hits.dustEffect = Particles(t, "Dust");
			hits.sparksEffect = Particles(t, "Sparks");
			JumpOnSwipe jump = dolphin.AddComponent<JumpOnSwipe>();
			jump.MinSwipeDistance = 50;
			jump.SwipeAllowedVariance = 50;
			// The surface collider made above is the one JumpOnSwipe uses, and PlayerJumpSetter is
			// handed this same JumpOnSwipe.
			jump.surfaceCollider = surface;
			dolphin.AddComponent<PlayerJumpSetter>().jumpOnSwipe = jump;
			dolphin.AddComponent<swip>();
			dolphin.AddComponent<PlayerPosition>();
			dolphin.AddComponent<StraightMapPlayer>();
			return dolphin;
		}

		static ParticleSystem Particles(Transform parent, string name)
		{
			// Each effect is a child of the given parent with its own ParticleSystem.
			return Go(name, parent).AddComponent<ParticleSystem>();
		}
	}
}
