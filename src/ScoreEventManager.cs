/*
 * Shows or hides an event panel by switching its canvas group alpha between 1 and 0; it starts
 * hidden, and HideScore hides it after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreEventManager : SingletonForScripts<ScoreEventManager>
{
    private const float eventPanelTime = 4;
    public CanvasGroup eventCanvasGroup;
    public Text eventText;
    // Use this for initialization
    void Start()
    {
        hideEventPanel();
    }
    public void showEventPanel()
    {
        eventCanvasGroup.alpha = 1f;
    }
    public void HideScore()
    {
        Invoke("hideEventPanel", 2);
    }
    public void hideEventPanel()
    {
        eventCanvasGroup.alpha = 0f;
    }



}
