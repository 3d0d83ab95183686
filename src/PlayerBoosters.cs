/*
 * Runs the shield booster. At Start it gathers the colliders of every object tagged JumpObstacle,
 * TreeHurdles or WaterPatch, and shows the booster button only if the shield was bought.
 * IgnoreCollisionBooster makes obstacle and water colliders triggers and disables tree-hurdle
 * colliders. Update then counts down BOOST_TIMER and undoes all of this when it runs out. It also
 * clears the purchase, hides the button and saves prefs. The collider arrays are filled once at
 * Start, so objects created later are not affected.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerBoosters : MonoBehaviour
{


    private float timerForIgnoreCollisionBooster;
    [HideInInspector]
    public bool ignoreCollision;
    GameObject[] colliderObject;
    Collider[] obstacles;
    Collider[] bushes;
    Collider[] waterPatches;
    public GameObject ignoreCollisionBoosterButton;
    Text timerText;
 
    void Start()
    {
        ignoreCollision = false;
        timerForIgnoreCollisionBooster = Variables.BOOST_TIMER;

        if (ignoreCollisionBoosterButton == null)
            ignoreCollisionBoosterButton = GameObject.Find("IgnoreCollisionBooster");

        // The countdown is shown in the first Text found under the button; the button must exist
        // by this point, either assigned or found by name.
        timerText = ignoreCollisionBoosterButton.GetComponentInChildren<Text>();

        colliderObject = GameObject.FindGameObjectsWithTag("JumpObstacle");
        obstacles = GetColliders(colliderObject, obstacles);


        colliderObject = GameObject.FindGameObjectsWithTag("TreeHurdles");
        bushes = GetColliders(colliderObject, bushes);

        colliderObject = GameObject.FindGameObjectsWithTag("WaterPatch");
        waterPatches = GetColliders(colliderObject, waterPatches);
        setShieldBooster();
    }

    void Update()
    {
        if (ignoreCollision)
        {

            timerForIgnoreCollisionBooster -= Time.deltaTime;
            // Rounds to whole seconds for display, for example 4.6 shows as "5".
            timerText.text = "" + Mathf.Round(timerForIgnoreCollisionBooster);

            if (timerForIgnoreCollisionBooster < 0)
            {

                ignoreCollision = false;
               
                UserPrefs.isAvoidObstaclesPurchased = false;
                Variables.isShieldOn = false;
                ignoreCollisionBoosterButton.SetActive(false);
                // Resets the timer so the next activation starts from the full duration.
                timerForIgnoreCollisionBooster = Variables.BOOST_TIMER;
                IgnoreCollision(obstacles, false);
                IgnoreCollision(waterPatches, false);
                DisableTreeHurdles(bushes, true);
                UserPrefs.Save();
            }
        }

        
    }

    public void IgnoreCollisionBooster()
    {
        ignoreCollision = true;
        Variables.isShieldOn = true;
        IgnoreCollision(obstacles, true);
        IgnoreCollision(waterPatches, true);
        DisableTreeHurdles(bushes, false);
        // The button stays visible but cannot be pressed while the shield runs; when the timer
        // expires it is hidden rather than re-enabled.
        ignoreCollisionBoosterButton.GetComponent<Button>().interactable = false;

    }


    /// <summary>
    /// The incoming colliders argument is replaced, not filled. The result holds one entry per
    /// object, and an entry is null when that object has no Collider.
    /// </summary>
    Collider[] GetColliders(GameObject[] objects, Collider[] colliders)
    {
        colliders = new Collider[objects.Length];

        for (int i = 0; i < objects.Length; i++)
        {
            colliders[i] = objects[i].GetComponent<Collider>();
        }
        return colliders;
    }

    void IgnoreCollision(Collider[] array, bool value)
    {
        for (int i = 0; i < array.Length; i++)
        {
            // As triggers, the colliders no longer block the player but still raise trigger
            // events.
            array[i].isTrigger = value;
        }

    }

    void DisableTreeHurdles(Collider[] array, bool value)
    {
        for (int i = 0; i < array.Length; i++)
        {
            // Tree hurdles are switched off entirely instead of being made triggers, so they raise
            // no events at all while the shield is on.
            array[i].enabled = value;
        }
    }


    public void setShieldBooster()
    {
        if (UserPrefs.isAvoidObstaclesPurchased)
        {
            ignoreCollisionBoosterButton.SetActive(true);
        }
		else
		{
			ignoreCollisionBoosterButton.SetActive(false);
		}
    }

}
