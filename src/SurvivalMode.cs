/*
 * Runs the survival-mode knockout at a trigger by counting the racers that pass it. Depending on
 * the lap and how many have passed, a late AI horse is removed, or the level fails if the player
 * has not yet passed. Outside survival mode, Awake hides the player-count panel and disables the
 * component. Start and the trigger handler both check enabled before doing anything. The first
 * racer through raises the shared lap count once.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalMode : MonoBehaviour {

    Refrences refObj;
    int position;
    bool justOnce;
    GameOverManager GameOverObj;
    FadeInOut obj;
    bool PlayerEntered;
    GameObject manager;
    EventHandler handle;
    public GameObject numOfPlayersPanel;
    Text numOfPlayers;
    void Awake()
    {
        if (Variables.currentModeType != Variables.ModeType.SurvivalMode)
        {
            numOfPlayersPanel.SetActive(false);
            enabled = false;
        }
    }

    void Start ()
    {
        if (enabled)
        {
            PlayerEntered = false;
            justOnce = false;
            manager = GameObject.FindWithTag("Manager");
            refObj = manager.GetComponent<Refrences>();
            position = 0;
            GameOverObj = manager.GetComponent<GameOverManager>();
            obj = manager.GetComponent<FadeInOut>();
            handle = GameObject.FindWithTag("Hud").GetComponent<EventHandler>();
            if (numOfPlayersPanel == null)
            {
                numOfPlayersPanel = GameObject.Find("NumberofPlayersPanel");
            }
            if (numOfPlayersPanel != null)
            {
                numOfPlayers = numOfPlayersPanel.transform.GetChild(0).GetComponent<Text>();
            }
                // Delayed so the panel text is set to 4 shortly after start, and the trigger
                // handler later parses that text as a number.
                Invoke("setNumOfPlayer",0.1f);
        }
    }

  void Update()
    {
    }
    void setNumOfPlayer()
    {
        int participants = 4;
        if (numOfPlayers != null)
        {
            numOfPlayers.text = (participants).ToString();
        }
    }
    void OnTriggerEnter(Collider collide)
    {
        if (enabled)
        {
            if (collide.CompareTag("AINPC"))
            {
                // All of the AI's colliders stop interacting with this trigger, so the same horse
                // is counted only once.
                Collider[] cols = collide.GetComponentsInChildren<Collider>();

                for (int i = 0; i < cols.Length; i++)
                {
                    Physics.IgnoreCollision(cols[i], GetComponent<Collider>());
                }
                position++;
                // justOnce is never cleared here, so Lap rises by one for this component's
                // lifetime.
                if (!justOnce)
                {
                    justOnce = true;
                    refObj.Lap++;
                }
                AIEliminator(collide);
            }
            if (collide.CompareTag("Player"))
            {
                position++;
                PlayerEntered = true;
                if (!justOnce)
                {
                    justOnce = true;
                    refObj.Lap++;
                    if (numOfPlayers != null)
                    {
                        // Only a player reaching the trigger first lowers the shown count, for
                        // example from 4 to 3.
                        int tempPlayersNo = int.Parse(numOfPlayers.text);
                        tempPlayersNo--;
                        numOfPlayers.text = tempPlayersNo.ToString();
                        
                    }
                }
                
            }
        }
    }

    void AIEliminator(Collider collide)
    {
        // An AI is removed when position equals 8 minus the lap, from 6th on lap 2 down to 3rd on
        // lap 5. Its map marker image is hidden before the object is destroyed.
        if ((position == 6 && refObj.Lap == 2) || (position == 5 && refObj.Lap == 3) || (position == 4 && refObj.Lap == 4) || (position == 3 && refObj.Lap == 5))
        {
            collide.GetComponent<AINPCMap>().bar.transform.GetChild(0).transform.GetChild(0).GetComponent<Image>().enabled = false;
            Destroy(collide.gameObject);

        }
        else if (!PlayerEntered)
        {
            PlayerElimintor(collide);
        }
    }

    void PlayerElimintor(Collider collide)
    {
        // The player fails one place earlier, at 7 minus the lap. If the 5th arrival on lap 2 is
        // an AI and the player has not passed, the level ends. The bought double reward is then
        // cleared and saved, and the HUD and its buttons are turned off.
        if ((position == 5 && refObj.Lap == 2) || (position == 4 && refObj.Lap == 3) || (position == 3 && refObj.Lap == 4) || (position == 2 && refObj.Lap == 5))
        {
            
            GameOverObj.LevelFail();
            UserPrefs.isDoubleRewardPurchased =false;
            UserPrefs.Save();
            refObj.HideHud(0, false);
            obj.CrossFade(handle.Text, handle.Images, 0, 0.5f);
            handle.PushButton.enabled = false; //Disabling Button
            handle.EasyButton.enabled = false;
            

        }
    }

}
