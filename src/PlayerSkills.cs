/*
 * Drives the skill upgrade screen for five characters, chosen by Constants.HorseIndex 0 to 4.
 * Evolve reads the speed, stamina and jump levels from PreviewLabs.PlayerPrefs keys such as
 * "Item3Jump" and sets the price texts and buttons through SetTextButtonAndImage. It then scales
 * the levels to 0..1, and Update eases the three fill bars toward those values every frame. Each
 * upgrade method prices the next level at level × 300 and checks coins and the cap. On success it
 * logs the spend, shows an effect, raises the UserPrefs level, deducts the coins, saves, and calls
 * Evolve to refresh the screen. The shared field temp carries the price from the upgrade methods
 * to NotEnoughCoins.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PlayerSkills : MonoBehaviour
{
    /// <summary>
    /// Taken from the same GameObject in Awake. Evolve uses it only to reach its totalCoins label.
    /// </summary>
    private PlayerBuyController buyController;
    public Image SpeedBar;
    public Image StaminaBar;
    public Image JumpBar;
    public Text SpeedText;
    public Text StaminaText;
    public Text JumpText;
    /// <summary>
    /// Evolve first sets these to the raw stored level and then to level / Max, a fraction in 0..1
    /// that Update uses as a fill target. For example, level 4 becomes 0.4. Until Evolve runs they
    /// are 0, so the bars ease toward empty.
    /// </summary>
    private float Speed;
    private float Stamina;
    private float Jump;
    public Image SpeedDollarSign;
    public Button SpeedUpgradeButton;
    public Text SpeedFullyUpgraded;
    public Text CurrentSpeed;
    public Image StaminaDollarSign;
    public Button StaminaUpgradeButton;
    public Text StaminaFullyUpgraded;
    public Text CurrentStamina;
    public Image JumpDollarSign;
    public Button JumpUpgradeButton;
    public Text JumpFullyUpgraded;
    public Text CurrentJump;
    /// <summary>
    /// This scratch price is written by the upgrade methods and read by NotEnoughCoins, so it must
    /// be set before that call.
    /// </summary>
    private int temp;

    /// <summary>
    /// These caps serve two purposes. A stored level equal to the cap shows "Max" in
    /// SetTextButtonAndImage, and a UserPrefs level below the cap is required before buying.
    /// </summary>
    private float MaxSpeed = 10;
    private float MaxStamina = 10;
    private float MaxJump = 10;

    void Awake()
    {
        buyController = GetComponent<PlayerBuyController>();
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Mathf.Lerp with t = deltaTime × 2 closes part of the remaining gap each frame. At 60
        // fps, t is about 0.033, so each bar moves about 3.3% of the way per frame and eases in
        // rather than jumping.
        if (Constants.HorseIndex == 4)
        {
            SpeedBar.fillAmount = Mathf.Lerp(SpeedBar.fillAmount, Speed, Time.deltaTime * 2);
            StaminaBar.fillAmount = Mathf.Lerp(StaminaBar.fillAmount, Stamina, Time.deltaTime * 2);
            JumpBar.fillAmount = Mathf.Lerp(JumpBar.fillAmount, Jump, Time.deltaTime * 2);
        }
        if (Constants.HorseIndex == 3)
        {
            SpeedBar.fillAmount = Mathf.Lerp(SpeedBar.fillAmount, Speed, Time.deltaTime * 2);
            StaminaBar.fillAmount = Mathf.Lerp(StaminaBar.fillAmount, Stamina, Time.deltaTime * 2);
            // For this character the jump target is divided by 2.3, so a jump fraction of 0.7
            // fills the bar to about 0.30. Indices 2 and 1 divide by 1.7 and 1.4, while indices 0
            // and 4 use the value unscaled.
            JumpBar.fillAmount = Mathf.Lerp(JumpBar.fillAmount, Jump / 2.3f, Time.deltaTime * 2);
        }
        if (Constants.HorseIndex == 2)
        {
            SpeedBar.fillAmount = Mathf.Lerp(SpeedBar.fillAmount, Speed, Time.deltaTime * 2);
            StaminaBar.fillAmount = Mathf.Lerp(StaminaBar.fillAmount, Stamina, Time.deltaTime * 2);
            JumpBar.fillAmount = Mathf.Lerp(JumpBar.fillAmount, Jump / 1.7f, Time.deltaTime * 2);
        }
        if (Constants.HorseIndex == 1)
        {
            SpeedBar.fillAmount = Mathf.Lerp(SpeedBar.fillAmount, Speed, Time.deltaTime * 2);
            StaminaBar.fillAmount = Mathf.Lerp(StaminaBar.fillAmount, Stamina, Time.deltaTime * 2);
            JumpBar.fillAmount = Mathf.Lerp(JumpBar.fillAmount, Jump / 1.4f, Time.deltaTime * 2);
        }
        if (Constants.HorseIndex == 0)
        {
            SpeedBar.fillAmount = Mathf.Lerp(SpeedBar.fillAmount, Speed, Time.deltaTime * 2);
            StaminaBar.fillAmount = Mathf.Lerp(StaminaBar.fillAmount, Stamina, Time.deltaTime * 2);
            JumpBar.fillAmount = Mathf.Lerp(JumpBar.fillAmount, Jump, Time.deltaTime * 2);
        }
    }

    //This method retrieves values form playerprefs and sets texts and buttons on screen
    public void Evolve()
    {
        // These texts are found by object name when not assigned in the Inspector. If the named
        // object is missing, GameObject.Find returns null and GetComponent throws.
        if (SpeedText == null)
        {
            SpeedText = GameObject.Find("CoinsSpeedText").GetComponent<Text>();
        }
        if (StaminaText == null)
        {
            StaminaText = GameObject.Find("CoinsStaminaText").GetComponent<Text>();
        }
        if (JumpText == null)
        {
            JumpText = GameObject.Find("CoinsJumptext").GetComponent<Text>();
        }
        // This index-0 block is a separate if, and indices 1 to 4 form their own else-if chain.
        // Since HorseIndex holds one value, at most one block runs per call.
        if (Constants.HorseIndex == 0)
        {
            Speed = PreviewLabs.PlayerPrefs.GetInt("Item1Speed");
            Stamina = PreviewLabs.PlayerPrefs.GetInt("Item1Stamina");
            Jump = PreviewLabs.PlayerPrefs.GetInt("Item1Jump");

            // An empty result means the skill is maxed. The check below adds the "  Coins" suffix
            // only to a non-empty price, and the Contains test keeps repeated calls from adding it
            // twice.
            SpeedText.text = SetTextButtonAndImage("Item1Speed", SpeedUpgradeButton, SpeedDollarSign, SpeedFullyUpgraded);
            if (SpeedText.text != String.Empty && !SpeedText.text.Contains("Coins"))
            {
                SpeedText.text = SpeedText.text + "  Coins";
            }
            StaminaText.text = SetTextButtonAndImage("Item1Stamina", StaminaUpgradeButton, StaminaDollarSign, StaminaFullyUpgraded);
            if (StaminaText.text != String.Empty && !StaminaText.text.Contains("Coins"))
            {
                StaminaText.text = StaminaText.text + "  Coins";
            }
            // Unlike speed and stamina, the jump price text gets no suffix here.
            JumpText.text = SetTextButtonAndImage("Item1Jump", JumpUpgradeButton, JumpDollarSign, JumpFullyUpgraded);

            // CurrentData resolves and blanks the three current-value texts. Each character passes
            // its own number.
            CurrentData(30);
        }

        if (Constants.HorseIndex == 1)
        {
            Speed = PreviewLabs.PlayerPrefs.GetInt("Item2Speed");
            Stamina = PreviewLabs.PlayerPrefs.GetInt("Item2Stamina");
            Jump = PreviewLabs.PlayerPrefs.GetInt("Item2Jump");

            SpeedText.text = SetTextButtonAndImage("Item2Speed", SpeedUpgradeButton, SpeedDollarSign, SpeedFullyUpgraded);
            if (SpeedText.text != String.Empty && !SpeedText.text.Contains("  Coins"))
            {
                SpeedText.text = SpeedText.text + "  Coins";
            }
            StaminaText.text = SetTextButtonAndImage("Item2Stamina", StaminaUpgradeButton, StaminaDollarSign, StaminaFullyUpgraded);
            if (StaminaText.text != String.Empty && !StaminaText.text.Contains("  Coins"))
            {
                StaminaText.text = StaminaText.text + "  Coins";
            }
            JumpText.text = SetTextButtonAndImage("Item2Jump", JumpUpgradeButton, JumpDollarSign, JumpFullyUpgraded);

            CurrentData(25);
        }
        else if (Constants.HorseIndex == 2)
        {
            Speed = PreviewLabs.PlayerPrefs.GetInt("Item3Speed");
            Stamina = PreviewLabs.PlayerPrefs.GetInt("Item3Stamina");
            Jump = PreviewLabs.PlayerPrefs.GetInt("Item3Jump");

            SpeedText.text = SetTextButtonAndImage("Item3Speed", SpeedUpgradeButton, SpeedDollarSign, SpeedFullyUpgraded);
            if (SpeedText.text != String.Empty && !SpeedText.text.Contains("  Coins"))
            {
                SpeedText.text = SpeedText.text + "  Coins";
            }
            StaminaText.text = SetTextButtonAndImage("Item3Stamina", StaminaUpgradeButton, StaminaDollarSign, StaminaFullyUpgraded);
            if (StaminaText.text != String.Empty && !StaminaText.text.Contains("  Coins"))
            {
                StaminaText.text = StaminaText.text + "  Coins";
            }
            JumpText.text = SetTextButtonAndImage("Item3Jump", JumpUpgradeButton, JumpDollarSign, JumpFullyUpgraded);
            CurrentData(20);
        }
        else if (Constants.HorseIndex == 3)
        {
            Speed = PreviewLabs.PlayerPrefs.GetInt("Item4Speed");
            Stamina = PreviewLabs.PlayerPrefs.GetInt("Item4Stamina");
            Jump = PreviewLabs.PlayerPrefs.GetInt("Item4Jump");

            SpeedText.text = SetTextButtonAndImage("Item4Speed", SpeedUpgradeButton, SpeedDollarSign, SpeedFullyUpgraded);
            if (SpeedText.text != String.Empty && !SpeedText.text.Contains("  Coins"))
            {
                SpeedText.text = SpeedText.text + "  Coins";
            }
            StaminaText.text = SetTextButtonAndImage("Item4Stamina", StaminaUpgradeButton, StaminaDollarSign, StaminaFullyUpgraded);
            if (StaminaText.text != String.Empty && !StaminaText.text.Contains("  Coins"))
            {
                StaminaText.text = StaminaText.text + "  Coins";
            }
            JumpText.text = SetTextButtonAndImage("Item4Jump", JumpUpgradeButton, JumpDollarSign, JumpFullyUpgraded);
            CurrentData(15);

        }
        else if (Constants.HorseIndex == 4)
        {
            Speed = PreviewLabs.PlayerPrefs.GetInt("Item5Speed");
            Stamina = PreviewLabs.PlayerPrefs.GetInt("Item5Stamina");
            Jump = PreviewLabs.PlayerPrefs.GetInt("Item5Jump");

            SpeedText.text = SetTextButtonAndImage("Item5Speed", SpeedUpgradeButton, SpeedDollarSign, SpeedFullyUpgraded);
            if (SpeedText.text != String.Empty && !SpeedText.text.Contains("  Coins"))
            {
                SpeedText.text = SpeedText.text + "  Coins";
            }
            StaminaText.text = SetTextButtonAndImage("Item5Stamina", StaminaUpgradeButton, StaminaDollarSign, StaminaFullyUpgraded);
            if (StaminaText.text != String.Empty && !StaminaText.text.Contains("  Coins"))
            {
                StaminaText.text = StaminaText.text + "  Coins";
            }
            JumpText.text = SetTextButtonAndImage("Item5Jump", JumpUpgradeButton, JumpDollarSign, JumpFullyUpgraded);

            CurrentData(10);
        }
        // The coin label is refreshed here, so after a purchase it shows the balance minus the
        // price just paid.
        buyController.totalCoins.text = String.Empty + UserPrefs.totalCoins + String.Empty;
        // This scaling runs after the branch reads. For example, a stored speed of 7 becomes 0.7,
        // which Update then uses as the fill target.
        Speed = Speed / MaxSpeed;//Scaling with total number of skills so that they are HUD friendly(values: 0:1)
        Stamina = Stamina / MaxStamina;
        Jump = Jump / MaxJump;
    }

    //Sets up button and it's corresponding text against a specific playerprefs variable
    private string SetTextButtonAndImage(string PlayerPrefVarName, Button b, Image i, Text t)
    {
        // The key name chooses the cap. Both sides are multiplied by 300, so the test amounts to
        // stored level == 10. A maxed skill disables and hides its button and coin icon, shows
        // "Max", and returns an empty string, which Evolve takes as "no price".
        if (PlayerPrefVarName.Contains("Jump") && (PreviewLabs.PlayerPrefs.GetInt(PlayerPrefVarName) * 300) == MaxJump * 300)
        {
            b.interactable = false;
            b.GetComponent<Image>().enabled = false;
            i.enabled = false;
            t.text = "Max";
            return String.Empty;
        }
        else if (PlayerPrefVarName.Contains("Speed") && (PreviewLabs.PlayerPrefs.GetInt(PlayerPrefVarName) * 300) == MaxSpeed * 300)
        {
            b.interactable = false;
            b.GetComponent<Image>().enabled = false;
            i.enabled = false;
            t.text = "Max";
            return String.Empty;
        }
        else if (PlayerPrefVarName.Contains("Stamina") && (PreviewLabs.PlayerPrefs.GetInt(PlayerPrefVarName) * 300) == MaxStamina * 300)
        {
            b.interactable = false;
            b.GetComponent<Image>().enabled = false;
            i.enabled = false;
            t.text = "Max";
            return String.Empty;
        }
        // The same button and coin icon may have been hidden by an earlier call for a maxed item,
        // so they are turned back on here.
        b.interactable = true;
        b.GetComponent<Image>().enabled = true;
        i.enabled = true;
        t.text = String.Empty;
        // Otherwise the returned text is the next price. For example, level 3 gives "900".
        return String.Empty + PreviewLabs.PlayerPrefs.GetInt(PlayerPrefVarName) * 300;
    }

    //Upgrades the speed of the selected character if enough coins are available.
    public void SpeedUpgrade()
    {
        // temp takes this upgrade's price (the same as each branch below) before NotEnoughCoins
        // checks it.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
        // The key is built from the index, so index 2 reads "Item3Speed". This is the same value
        // the matching branch below reads again.
        temp = PreviewLabs.PlayerPrefs.GetInt("Item" + (Constants.HorseIndex + 1) + "Speed") * 300;
        NotEnoughCoins();

        if (Constants.HorseIndex == 0)
        {
            //Speed upgrade for item 1
            temp = PreviewLabs.PlayerPrefs.GetInt("Item1Speed") * 300;
            // A purchase needs both enough coins and a UserPrefs level under the cap. For example,
            // level 3 costs 900. With 1000 coins, the level becomes 4 and 100 coins remain. With
            // 800 coins nothing changes beyond the sound chosen above.
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item1Speed < MaxSpeed)
            {
                // The spend is logged with the price before any state is changed.
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item1Speed = UserPrefs.Item1Speed + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                // Saving comes before Evolve, because Evolve re-reads the stored levels to redraw
                // the texts and bars.
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 1)
        {
            //Speed upgrade for item 2
            temp = PreviewLabs.PlayerPrefs.GetInt("Item2Speed") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item2Speed < MaxSpeed)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item2Speed = UserPrefs.Item2Speed + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 2)
        {
            //Speed upgrade for item 3
            temp = PreviewLabs.PlayerPrefs.GetInt("Item3Speed") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item3Speed < MaxSpeed)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item3Speed = UserPrefs.Item3Speed + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }

        }
        else if (Constants.HorseIndex == 3)
        {
            //Speed upgrade for item 4
            temp = PreviewLabs.PlayerPrefs.GetInt("Item4Speed") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item4Speed < MaxSpeed)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item4Speed = UserPrefs.Item4Speed + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 4)
        {
            //Speed upgrade for item 5
            temp = PreviewLabs.PlayerPrefs.GetInt("Item5Speed") * 300;

            if (temp <= UserPrefs.totalCoins && UserPrefs.Item5Speed < MaxSpeed)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item5Speed = UserPrefs.Item5Speed + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
    }

    //Upgrades the stamina of the selected character if enough coins are available.
    public void StaminaUpgrade()
    {
        // Unlike SpeedUpgrade, no upgrade sound is played first. NotEnoughCoins alone picks the
        // sound from this price.
        temp = PreviewLabs.PlayerPrefs.GetInt("Item" + (Constants.HorseIndex + 1) + "Stamina") * 300;
        NotEnoughCoins();
        // The branches mirror SpeedUpgrade, using the Stamina keys and the MaxStamina cap.
        if (Constants.HorseIndex == 0)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item1Stamina") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item1Stamina < MaxStamina)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item1Stamina = UserPrefs.Item1Stamina + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 1)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item2Stamina") * 300;

            if (temp <= UserPrefs.totalCoins && UserPrefs.Item2Stamina < MaxStamina)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item2Stamina = UserPrefs.Item2Stamina + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 2)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item3Stamina") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item3Stamina < MaxStamina)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item3Stamina = UserPrefs.Item3Stamina + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 3)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item4Stamina") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item4Stamina < MaxStamina)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                // This += has the same effect as the explicit additions in the other branches.
                UserPrefs.Item4Stamina += 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 4)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item5Stamina") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item5Stamina < MaxStamina)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item5Stamina += 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
    }

    //Upgrades the jump of the selected character if enough coins are available.
    public void JumpUpgrade()
    {
        // The price is computed the same way as for speed, from "Item" + (index + 1) + "Jump".
        temp = PreviewLabs.PlayerPrefs.GetInt("Item" + (Constants.HorseIndex + 1) + "Jump") * 300;
        NotEnoughCoins();
        // The branches mirror the other upgrades, using the Jump keys and the MaxJump cap.
        if (Constants.HorseIndex == 0)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item1Jump") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item1Jump < MaxJump)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item1Jump = UserPrefs.Item1Jump + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 1)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item2Jump") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item2Jump < MaxJump)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item2Jump = UserPrefs.Item2Jump + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 2)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item3Jump") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item3Jump < MaxJump)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item3Jump = UserPrefs.Item3Jump + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 3)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item4Jump") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item4Jump < MaxJump)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item4Jump = UserPrefs.Item4Jump + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }
        else if (Constants.HorseIndex == 4)
        {
            temp = PreviewLabs.PlayerPrefs.GetInt("Item5Jump") * 300;
            if (temp <= UserPrefs.totalCoins && UserPrefs.Item5Jump < MaxJump)
            {
                SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", temp, "Cash", "Cash");
                Effect();//Displaying Upgraded Effect
                UserPrefs.Item5Jump = UserPrefs.Item5Jump + 1;
                UserPrefs.totalCoins = UserPrefs.totalCoins - temp;
                UserPrefs.Save();
                Evolve();
            }
        }

    }

    //Decides which sound to play when user tries to "upgrade" skills
    private void NotEnoughCoins()
    {
        // This compares the price that the caller has just put in temp with the current coins.
        // Too little plays the click sound and sets OUTOFCOINS; otherwise the upgrade sound plays.
        if (temp > UserPrefs.totalCoins)
        {
            // The out-of-coins state is set before the click sound is played.
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.OUTOFCOINS);
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UPGRADESOUND);
        }
    }

    //Clears the texts on screen for current speed, stamina and jump of character
    private void CurrentData(int factor)
    {
        // The text components are resolved lazily by object name, and all three are then set to an
        // empty string.
        if (CurrentSpeed == null)
        {
            CurrentSpeed = GameObject.Find("CurrentSpeed").GetComponent<Text>();
        }
        if (CurrentStamina == null)
        {
            CurrentStamina = GameObject.Find("CurrentStamina").GetComponent<Text>();
        }
        if (CurrentJump == null)
        {
            CurrentJump = GameObject.Find("CurrentJump").GetComponent<Text>();
        }

        CurrentSpeed.text = String.Empty;
        CurrentStamina.text = String.Empty;
        CurrentJump.text = String.Empty;
    }

    //Shows effect on screen that marks successful upgradation
    private void Effect()
    {
        // This needs an object tagged "Referrer" with a ReferenceScript. FindWithTag returns null
        // when none exists, and the GetComponent call would then throw.
        GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>().InstantiateEffect();
    }
}
