/*
 * Drives a character customization screen where hair, saddle and body materials and rider sprites
 * are cycled one button press at a time, and locked items can be bought with coins. Each category
 * handler advances its counter with wrap-around, records the index as the current choice only when
 * the UserPrefs unlock flag is 1, then refreshes the Play/Buy buttons, the renderer material and
 * the highlighted sprite. Pressing a different category first reverts every category to its last
 * unlocked index, so a locked preview never lingers. Buying goes through BuyButton, a confirmation
 * popup and BuyPopUpConfirmButton, which uses Constants.HorseIndex and the price computed by the
 * last refresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerCustomization : MonoBehaviour 
{
    // Hair and body animation switch
    public SkinnedMeshRenderer saddleRenderer;
    public SkinnedMeshRenderer hairRenderer;
    public SkinnedMeshRenderer bodyRenderer;
    // Array of materials to be instantiated in each index
    public Material[] hairs, body, saddle;

    // Index used to instantiate and count
    int hairCounter, saddleCounter, bodyCounter, riderCounter;

    // Sprite arrays to be enabled and disabled
    public GameObject[] hairSelectionSprite, bodySelectionSprite, saddleSelectionSprite, riderSelectionSprite;

    // Checking for all the buttons 
    public Button[] customizationButtons;

    // unlock Button Price TExt & cash text
    public Text unlockButtonPriceText ,cashText;

    // Unlock ALL button, if during the game we want to unlock something new
    // and enable or diable Play button
    public GameObject unlockAllButton, playButton, buyButton;

    // Prices for every item that can be bought
    int price;

    // All renderes in order to turn everyting off
    SkinnedMeshRenderer[] allRenderers;

    // hats
    MeshRenderer[] hats;
    /// <summary>
    /// Set only inside a button handler and cleared right after ResetButtonsPositions runs, so it
    /// is never true between presses.
    /// </summary>
    bool resetAllButtonPositions;

    // Count how many timers a button has been pressed for the currect animation
    // to reset the button positions so that it won't show previous state
    int resetCountHair, resetCountSaddle, resetCountBody, resetCountRider;

    Animator currentCharacterAnimator;

    void Awake()
    {
        // These counts start at the saved last-unlocked indices, so any nonzero saved index counts
        // as an earlier press; with lastBodyUnlocked 2, the first hair press already reverts all
        // categories.
        resetCountBody = Variables.lastBodyUnlocked;
        resetCountHair = Variables.lastHairUnlocked;
        resetCountRider = Variables.lastRiderUnlocked;
        resetCountSaddle = Variables.lastSaddleUnlocked;
        
        resetAllButtonPositions = false;
        
        // If the key is absent, only AttributesSetupSave runs; otherwise AttributesSetupLoad runs
        // first and its result is saved back.
        if(!PlayerPrefs.HasKey("Riders1"))
        {
            UserPrefs.AttributesSetupSave();
        }
        else
        {
            UserPrefs.AttributesSetupLoad();
            UserPrefs.AttributesSetupSave();
        }
        // Hidden at start; only BuyingSystem shows it, when a locked item is selected.
        buyButton.SetActive(false);
    }

     void Start()
    {
        // Counter takes the value of the number of the counter in order to show it when a button is preseed
         hairCounter = Variables.hairNumber;
        saddleCounter = Variables.saddleNumber;
        bodyCounter = Variables.bodyNumber; 
        
        
        // The renderer fields are set in the Inspector.
        AttributeSelection(hairs, hairCounter, hairRenderer);
        Selection(hairSelectionSprite, hairCounter); 
        
        AttributeSelection(body, bodyCounter, bodyRenderer);
        Selection(bodySelectionSprite, bodyCounter);
        
        AttributeSelection(saddle, saddleCounter, saddleRenderer);
        Selection(saddleSelectionSprite, saddleCounter);
        
        // riderCounter is not loaded from Variables, so it is still 0 here and the first rider
        // sprite is highlighted.
        Selection(riderSelectionSprite, riderCounter);
    }

    public void HairButton()
    {
        SwitchRiderAnimation(true);
        // The other categories' counts are checked before anything moves: hair pressed twice and
        // then body reverts hair from a locked preview to its last unlocked index before body
        // advances.
        resetCountHair++;

        if (resetCountBody > 0 || resetCountSaddle > 0 || resetCountRider > 0)
        {
            resetCountBody = resetCountSaddle = resetCountRider = 0;
            resetAllButtonPositions = true;
        }

        if(resetAllButtonPositions)
        {
            ResetButtonsPositions();
            resetAllButtonPositions = false;
        }

        // Marks which category a purchase applies to: 0 rider, 1 saddle, 2 hair, 3 body, as read
        // by BuyPopUpConfirmButton.
        Constants.HorseIndex = 2;
    
        // Cycles through the materials: with 4 hairs a counter of 3 becomes 4 and wraps to 0.
        hairCounter++;          
        if(hairCounter >= hairs.Length)
        {
            hairCounter = 0;
        }
        // A locked item is only previewed; the saved choice stays on the last unlocked index.
        if(UserPrefs.hairUnlock[hairCounter] == 1)
        {
            Variables.lastHairUnlocked = hairCounter;
            Variables.hairNumber = hairCounter;
        }
        
        // The third argument selects the price table row: 0 hair, 1 saddle, 2 body, 3 rider. This
        // mapping differs from HorseIndex.
        BuyingSystem(UserPrefs.hairUnlock, hairCounter, 0);
        AttributeSelection(hairs, hairCounter, hairRenderer);
        Selection(hairSelectionSprite, hairCounter);
    }

    public void SaddleButton()
    {
        SwitchRiderAnimation(true);
        resetCountSaddle++;

        if (resetCountBody > 0 || resetCountHair > 0 || resetCountRider > 0)
        {
            resetCountBody = resetCountHair = resetCountRider = 0;
            resetAllButtonPositions = true;
        }

        if (resetAllButtonPositions)
        {
            ResetButtonsPositions();
            resetAllButtonPositions = false;
        }

        // Saddle is HorseIndex 1 and price row 1, so these two numbers happen to match here.
        Constants.HorseIndex = 1;

        saddleCounter++;          
        if(saddleCounter >= saddle.Length)
        {
            saddleCounter = 0;
        }
        if(UserPrefs.saddleUnlock[saddleCounter] == 1)
        {
            Variables.lastSaddleUnlocked = saddleCounter;
            Variables.saddleNumber = saddleCounter;
        }

        BuyingSystem(UserPrefs.saddleUnlock, saddleCounter, 1);
        AttributeSelection(saddle, saddleCounter, saddleRenderer);
        Selection(saddleSelectionSprite, saddleCounter);
    }

    public void BodyButton()
    {
        SwitchRiderAnimation(true);
        resetCountBody++;

        if (resetCountHair > 0 || resetCountSaddle > 0 || resetCountRider > 0)
        {
            resetCountHair = resetCountSaddle = resetCountRider = 0;
            resetAllButtonPositions = true;
        }

        if (resetAllButtonPositions)
        {
            ResetButtonsPositions();
            resetAllButtonPositions = false;
        }

        Constants.HorseIndex = 3;

        bodyCounter++;          
        if(bodyCounter >= body.Length)
        {
            bodyCounter = 0;
        }
        if(UserPrefs.bodyUnlock[bodyCounter] == 1)
        {
            Variables.lastBodyUnlocked = bodyCounter;
            Variables.bodyNumber = bodyCounter;
        }
                 
        BuyingSystem(UserPrefs.bodyUnlock, bodyCounter, 2);
        AttributeSelection(body, bodyCounter, bodyRenderer);
        Selection(bodySelectionSprite, bodyCounter);
    }

    /// <summary>
    /// Riders have no materials, so the cycle length is the number of rider sprites, and only the
    /// highlight changes.
    /// </summary>
    public void RiderButton()
    {
        resetCountRider++;

        if (resetCountHair > 0 || resetCountSaddle > 0 || resetCountBody > 0)
        {
            resetCountHair = resetCountSaddle = resetCountBody = 0;
            resetAllButtonPositions = true;
        }

        if (resetAllButtonPositions)
        {
            ResetButtonsPositions();
            resetAllButtonPositions = false;
        }

        Constants.HorseIndex = 0;

        riderCounter++;
        if(riderCounter >= riderSelectionSprite.Length)
        {
            riderCounter = 0;
        }
        if(UserPrefs.riderUnlock[riderCounter] == 1)
        {
            Variables.lastRiderUnlocked = riderCounter;
            Variables.riderNumber = riderCounter;
        }

        BuyingSystem(UserPrefs.riderUnlock, riderCounter, 3);
        Selection(riderSelectionSprite, riderCounter);
        // Unlike the other handlers, the animation switch runs after the selection instead of
        // before it.
        SwitchRiderAnimation(true);
    }

    /// <summary>
    /// Restores every category, including the one being pressed, to its last unlocked index. The
    /// pressing handler then advances its own counter from there, so the first press after a switch
    /// shows the item after the owned one.
    /// </summary>
    void ResetButtonsPositions()
    {
        bodyCounter = Variables.lastBodyUnlocked;
        AttributeSelection(body, bodyCounter, bodyRenderer);
        Selection(bodySelectionSprite, bodyCounter);        
        
        riderCounter = Variables.lastRiderUnlocked;
        Selection(riderSelectionSprite, riderCounter);    
        
        saddleCounter = Variables.lastSaddleUnlocked;
        AttributeSelection(saddle, saddleCounter, saddleRenderer);
        Selection(saddleSelectionSprite, saddleCounter);        
        
        hairCounter = Variables.lastHairUnlocked;
        AttributeSelection(hairs, hairCounter, hairRenderer);
        Selection(hairSelectionSprite, hairCounter);
    }

    void EnableMeshRenders(int riderNumber)
    {
    }

    // Activating and deactivating the animations
    void SwitchRiderAnimation(bool value)
    {
    }

    /// <summary>
    /// Highlights exactly one sprite and deactivates the rest. An index outside the array leaves
    /// all of them inactive. Every call also plays the click sound, so a reset plays it four times.
    /// </summary>
    void Selection(GameObject[] array, int index)
    {
        // Click sound
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

        for (int a = 0; a < array.Length; a++)
        {
            // Found the item and activating the sprite
            if(a == index)
            {
                
                array[a].SetActive(true);
            }
            // Disable all the sprites that are not selected/found
            else
            {
                
                array[a].SetActive(false);
            }
        }
    }

    // Activating the attribute
    void AttributeSelection(Material[] array, int index, SkinnedMeshRenderer renderer)
    {
        // Only a matching index assigns a material. An out-of-range index leaves the renderer's
        // current material as it is.
        for (int a = 0; a < array.Length; a++)
        {
            // Found the item and activating it
            if(a == index)
            {
                renderer.material = array[a];
            }
        }
    }

    /// <summary>
    /// array holds the unlock flags, where 1 means owned. An owned item shows Play; otherwise price
    /// is recalculated and Buy is shown with it. The price field is shared, so BuyButton and
    /// BuyProduct use the value set by the latest locked selection.
    /// </summary>
    void BuyingSystem(int[] array, int index, int DisableButtonIndex)
    {
        // "if" Decides if we will show the Play button or the Buy button depending on the decision
        if(array[index] == 1)
        {
            playButton.SetActive(true);
            buyButton.SetActive(false);
        }
        else
        {
            PriceDecsion(DisableButtonIndex, index);
           
            // For a price of 2500 the label reads " 2500$".
            unlockButtonPriceText.text = " " + price + "$";
            playButton.SetActive(false); 
            buyButton.SetActive(true);  
        }
    }

    // Disabling all buttons but one that has been presssed
    void ButtonDisableSystem(int index)
    {
        // Makes only the button at index interactable. An index outside the array leaves every
        // button non-interactable.
        for (int a = 0; a < customizationButtons.Length; a++)
        {
            if (index == a)
            {
                customizationButtons[a].interactable = true;
            }
            else
            {
                customizationButtons[a].interactable = false;
            }
        }
    }
    
    /// <summary>
    /// Makes every customization button interactable again.
    /// </summary>
    void EnableAllButton()
    {
        for (int a = 0; a < customizationButtons.Length; a++)
        {
            customizationButtons[a].interactable = true;            
        }
    }

    public void BuyButton()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        // Compares against the price from the last locked item shown. With 2000 coins and a price
        // of 2500 the popup is skipped and the out-of-coins state is raised.
        if (UserPrefs.totalCoins >= price)
        {
            //Instantiate the BuyConfirmationPopup
            
            Instantiate (Resources.Load ("uGUIMenus/BuyConfirmationPopup"));
        }
        else
        {
            SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.OUTOFCOINS);
        } 
    }

    /// <summary>
    /// Each category passes its own counter and the item string that LastUnlockedItem matches. Any
    /// other HorseIndex buys nothing.
    /// </summary>
    public void BuyPopUpConfirmButton()
    {
        //Depending on what item we want to buy we unlock it
        if (Constants.HorseIndex == 0){
            BuyProduct(UserPrefs.riderUnlock, riderCounter, "Rider");
        }
        else if (Constants.HorseIndex == 1){
            BuyProduct (UserPrefs.saddleUnlock, saddleCounter, "Saddle");
        }
        else if (Constants.HorseIndex == 2){
            BuyProduct (UserPrefs.hairUnlock, hairCounter, "Mane");
        }
        else if (Constants.HorseIndex == 3){
            BuyProduct (UserPrefs.bodyUnlock, bodyCounter, "HorseBody");
        }
    }
    void BuyProduct(int[] array,int index, string item)
    {
        // Marks the item owned before charging, then deducts price: 3000 coins with a price of
        // 2500 leaves 500, which is written to cashText.
        array[index] = 1;                    
        GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>().InstantiateEffect();
        
        UserPrefs.totalCoins -= price;
        cashText.text = "" + UserPrefs.totalCoins;
        
        LastUnlockedItem(index, item);
        UserPrefs.AttributesSetupSave();
        // The flag is now 1, so BuyingSystem takes the Play branch, and the 0 passed here never
        // reaches the price table.
        BuyingSystem(array, index, 0);
        

//        Send to google analytics
        SingeltonBase<GAManager>.Instance.LogResourceEvent(true, "Cash", price, "Cash", "Cash");
    }

    void LastUnlockedItem(int index, string item)
    {
        // The strings must match those passed by BuyPopUpConfirmButton exactly. Any other string
        // updates nothing.
        if (item.Equals ("Rider")) {
            Variables.lastRiderUnlocked = index;
            Variables.riderNumber = index;
        } else if (item.Equals ("Saddle")) {
            Variables.lastSaddleUnlocked = index;
            Variables.saddleNumber = index;
        } else if (item.Equals ("Mane")) {
            Variables.lastHairUnlocked = index;
            Variables.hairNumber = index;
        } else if (item.Equals ("HorseBody")) {
            Variables.lastBodyUnlocked = index;
            Variables.bodyNumber = index;
        }
    }
    
   /// <summary>
   /// Sets price from the table row (0 hair, 1 saddle, 2 body, 3 rider) and the item index. Index 0
   /// and any combination not listed leave price at its previous value; for example, row 3 with
   /// index 5 gives 4500.
   /// </summary>
   void PriceDecsion(int DisableButtonIndex, int index)
   {
        // Checking the price based on what button is activated
        if(DisableButtonIndex == 3 && index == 1)
        {
            price = 1500;
        }
        else if(DisableButtonIndex == 3 && index == 2)
        {
            price = 2500;
        }
        else if(DisableButtonIndex == 3 && index == 3)
        {
            price = 2500;
        }
        else if(DisableButtonIndex == 3 && index == 4)
        {
            price = 3500;
        }
        else if(DisableButtonIndex == 3 && index == 5)
        {
            price = 4500;
        }
        else if(DisableButtonIndex == 2 && index == 1)
        {
            price = 2500;
        }
        else if(DisableButtonIndex == 2 && index == 2)
        {
            price = 4000;
        }
        else if(DisableButtonIndex == 1 && index == 1)
        {
            price = 1000;
        }
        else if(DisableButtonIndex == 1 && index == 2)
        {
            price = 1500;
        }
        else if(DisableButtonIndex == 0 && index == 1)
        {
            price = 1000;
        }
        else if(DisableButtonIndex == 0 && index == 2)
        {
            price = 1500;
        }
    }
}
