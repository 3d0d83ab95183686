/*
 * Toggles the menu by checking every frame for an object tagged ModeSelection: while none exists,
 * the menu components are hidden and the main camera is enabled. When one exists again, the follow
 * camera's local pose is reset, the menu is shown and the main camera is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour
{
    public GameObject mainCamera;
    public GameObject followCamera;
    public GameObject[] MenuComponents;
    private Transform temp;
    /// <summary>
    /// True while the menu is hidden, so each branch runs once per change instead of every frame.
    /// </summary>
    private bool disabled;

    // Use this for initialization
    void Start()
    {
        disabled = false;
        foreach (GameObject g in MenuComponents)
        {
            g.SetActive(true);
        }
        mainCamera.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (GameObject.FindWithTag("ModeSelection") == null && disabled == false)
        {
            disabled = true;
            foreach (GameObject g in MenuComponents)
            {
                g.SetActive(false);
            }

            mainCamera.SetActive(true);
        }
        else if (GameObject.FindWithTag("ModeSelection") != null && disabled == true)
        {
            followCamera.transform.localPosition = new Vector3(1.5f, 1.7f, -4.3f);
            followCamera.transform.localRotation = Quaternion.Euler(26.08009f, 358.9f, -3.051758f);
            foreach(GameObject g in MenuComponents)
            {
                g.SetActive(true);
            }
            
            disabled = false;
            mainCamera.SetActive(false);
        }
    }
}
