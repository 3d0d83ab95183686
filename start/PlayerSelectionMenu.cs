/*
 * Builds the dolphin selection menu prefab. Five cooperating components sit on one root, and the
 * choice handler is given the buy controller. The upgrade bars and labels go inside the upgrade
 * panel, followed by booster toggles, a customization section, and the row of menu dolphins that
 * swim the MenuScene paths. Order matters: Customization looks up SelectionMenuButtonHandler on
 * the root, so it must run after that component is added.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandIn;
using static GameStart.Build;

namespace GameStart
{
	/// <summary>The dolphin selection menu prefab: dolphin choice, skills and upgrades, boosters,
	/// customization shop, buy and play buttons, and the menu dolphins it shows.</summary>
	static class PlayerSelectionMenu
	{
		public static GameObject Build()
		{
			GameObject root = Go("PlayerSelectionMenu", null, "PlayerSelectionMenu");
			Transform t = root.transform;
			PlayerBuyController buy = root.AddComponent<PlayerBuyController>();
			PlayerChoiceHandler choice = root.AddComponent<PlayerChoiceHandler>();
			PlayerSkills skills = root.AddComponent<PlayerSkills>();
			SelectionMenuButtonHandler buttons = root.AddComponent<SelectionMenuButtonHandler>();
			root.AddComponent<BuyPopUpController>();

			buy.totalCoins = Label(t, "lbl_TotalCoins");
			buy.buyPanel = Go("BuyPanel", t);
			// The unlock-all button sits inside the buy panel and reports itself to the shared
			// SelectionMenuButtonHandler.
			BtnSelf(buy.buyPanel.transform, "btn_UnlockAll", buttons.onBtnClick);
			buy.upgradePanel = Go("UpgradePanel", t);

			// The choice handler is given a direct reference to the buy controller.
			choice.buyController = buy;
			choice.PlayerNameImage = Img(t, "img_DolphinName");
			choice.PlayerNamesTexture = new Sprite[4];
			// Loads Sprites/DolphinName0 to DolphinName3; a missing sprite leaves a null entry.
			for (int i = 0; i < 4; i++)
				choice.PlayerNamesTexture[i] = Asset<Sprite>("Sprites/DolphinName" + i);
			choice.nextArrow = Btn(t, "btn_NextDolphin", choice.IncrementIndex).gameObject;
			choice.preArrow = Btn(t, "btn_PreviousDolphin", choice.DecrementIndex).gameObject;
			// These names must match the parents MenuScene creates, because the handler is given
			// names, not objects.
			choice.CameraStartPointParentName = "CameraStartPoints";
			choice.CameraEndPointParentName = "CameraEndPoints";
			// The dolphins are built here and assigned as an object, not loaded from Resources.
			choice.MenuPlayerParentPrefab = MenuDolphins();

			Transform upgrades = buy.upgradePanel.transform;
			// The bars, price and level labels, buttons, coin icons and max labels are all
			// children of the upgrade panel, one set each for speed, stamina and jump.
			skills.SpeedBar = Img(upgrades, "SpeedBar");
			skills.StaminaBar = Img(upgrades, "StaminaBar");
			skills.JumpBar = Img(upgrades, "JumpBar");
			skills.SpeedText = Label(upgrades, "CoinsSpeedText");
			skills.StaminaText = Label(upgrades, "CoinsStaminaText");
			skills.JumpText = Label(upgrades, "CoinsJumptext");
			skills.CurrentSpeed = Label(upgrades, "CurrentSpeed");
			skills.CurrentStamina = Label(upgrades, "CurrentStamina");
			skills.CurrentJump = Label(upgrades, "CurrentJump");
			skills.SpeedUpgradeButton = Btn(upgrades, "btn_UpgradeSpeed", skills.SpeedUpgrade);
			skills.StaminaUpgradeButton = Btn(upgrades, "btn_UpgradeStamina", skills.StaminaUpgrade);
			skills.JumpUpgradeButton = Btn(upgrades, "btn_UpgradeJump", skills.JumpUpgrade);
			skills.SpeedDollarSign = Img(upgrades, "img_SpeedCoin");
			skills.StaminaDollarSign = Img(upgrades, "img_StaminaCoin");
			skills.JumpDollarSign = Img(upgrades, "img_JumpCoin");
			skills.SpeedFullyUpgraded = Label(upgrades, "lbl_SpeedMax");
			skills.StaminaFullyUpgraded = Label(upgrades, "lbl_StaminaMax");
			skills.JumpFullyUpgraded = Label(upgrades, "lbl_JumpMax");

			BoosterMenuController boosters = root.AddComponent<BoosterMenuController>();
			// Each booster toggle is stored in a field and also bound to its own parameterless
			// handler.
			boosters.speedBoosterBtn = Tgl(t, "tgl_SpeedBooster", boosters.onSpeedBoosterToggleClick);
			boosters.avoidObstacleBoosterBtn = Tgl(t, "tgl_ShieldBooster", boosters.onObstacleAvoidToggleClick);
			boosters.doubleRewardBoosterBtn = Tgl(t, "tgl_DoubleReward", boosters.onDoubleRewardToggleClick);
			boosters.doubleRewardBoosterPrice = Label(t, "lbl_DoubleRewardPrice");
			Btn(t, "btn_BoostersVideo", boosters.OnVideoAdBtnClick);

			Customization(root);

			// Back, Restore and FreeCoins report themselves to the same SelectionMenuButtonHandler
			// as btn_UnlockAll and btn_Play.
			foreach (string name in new[] { "btn_Back", "btn_Restore", "btn_FreeCoins" })
				BtnSelf(t, name, buttons.onBtnClick);
			root.AddComponent<PlayerPreviewHUDController>().survivalModeText = Label(t, "lbl_Survival");
			return root;
		}

		static void Customization(GameObject root)
		{
			PlayerCustomization shop = root.AddComponent<PlayerCustomization>();
			Transform t = Go("Customization", root.transform).transform;
			// Three materials each, loaded as Materials/Hair0 to Hair2, and likewise for Saddle
			// and Body.
			shop.hairs = Materials("Hair", 3);
			shop.saddle = Materials("Saddle", 3);
			shop.body = Materials("Body", 3);
			// The mark counts, 3, 3, 3 and 6, match the lengths of UserPrefs.hairUnlock,
			// saddleUnlock, bodyUnlock and riderUnlock.
			shop.hairSelectionSprite = Marks(t, "HairMark", 3);
			shop.saddleSelectionSprite = Marks(t, "SaddleMark", 3);
			shop.bodySelectionSprite = Marks(t, "BodyMark", 3);
			shop.riderSelectionSprite = Marks(t, "RiderMark", 6);
			Transform model = Go("CustomModel", t).transform;
			// The three renderers share the CustomModel parent.
			shop.hairRenderer = Go("Hair", model).AddComponent<SkinnedMeshRenderer>();
			shop.saddleRenderer = Go("Saddle", model).AddComponent<SkinnedMeshRenderer>();
			shop.bodyRenderer = Go("Body", model).AddComponent<SkinnedMeshRenderer>();
			// Button order is hair, saddle, body, rider.
			shop.customizationButtons = new[]
			{
				Btn(t, "btn_Hair", shop.HairButton), Btn(t, "btn_Saddle", shop.SaddleButton),
				Btn(t, "btn_Body", shop.BodyButton), Btn(t, "btn_Rider", shop.RiderButton)
			};
			shop.unlockButtonPriceText = Label(t, "lbl_ItemPrice");
			shop.cashText = Label(t, "lbl_Cash");
			shop.buyButton = Btn(t, "btn_Buy", shop.BuyButton).gameObject;
			// btn_Play is placed on the menu root, not under Customization. GetComponent finds the
			// handler that Build added before calling here.
			shop.playButton = BtnSelf(root.transform, "btn_Play", root.GetComponent<SelectionMenuButtonHandler>().onBtnClick).gameObject;
		}

		static Material[] Materials(string name, int count)
		{
			Material[] materials = new Material[count];
			// Asset yields null for a missing material, so the array still has count entries.
			for (int i = 0; i < count; i++)
				materials[i] = Asset<Material>("Materials/" + name + i);
			return materials;
		}

		static GameObject[] Marks(Transform parent, string name, int count)
		{
			GameObject[] marks = new GameObject[count];
			// Named by appending the index, for example RiderMark0 to RiderMark5.
			for (int i = 0; i < count; i++)
				marks[i] = Img(parent, name + i).gameObject;
			return marks;
		}

		/// <summary>The four dolphins the selection menu shows, ordered opposite to the player IDs;
		/// each swims its path under DlphinWayPoints when selected.</summary>
		public static GameObject MenuDolphins()
		{
			GameObject parent = Go("MenuDolphins");
			for (int i = 0; i < 4; i++)
			{
				// MenuDolphin i sits at x = i * 6 and follows Path i, which MenuScene places at
				// the same x. For example, MenuDolphin3 at x 18 swims Path3 along x 18.
				GameObject dolphin = Go("MenuDolphin" + i, parent.transform).At(i * 6, 0, 0);
				dolphin.AddComponent<Animator>();
				Body(dolphin, true);
				Go("Model", dolphin.transform);
				AINPC_MenuDolphin swim = dolphin.AddComponent<AINPC_MenuDolphin>();
				swim.MoveSpeed = 3;
				swim.PathName = "Path" + i;
				// Each dolphin gets its own running effect child, handed to its swim component.
				swim.runningEffect = Go("RunningEffect", dolphin.transform);
			}
			return parent;
		}
	}
}
