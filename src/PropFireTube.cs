/*
 * Slows the player when it touches a fire tube. Forward speed drops to 0.5 and a smoke effect is
 * attached to the player for 3 s. The dolphin material fades from dark, semi-transparent gray back
 * to opaque white over about 1.6 s. The Effect coroutine raises speed by 0.02 roughly every frame
 * until it reaches Variables.playerInitialSpeed, and the trigger collider is re-enabled after 4 s.
 * There is no flag, so the disabled collider is what blocks repeat hits.
 */
using UnityEngine;
using System.Collections;

public class PropFireTube : MonoBehaviour
{
    GameObject player;
    public GameObject SmokeEffect;
    Movement playerMovementScript;
    private Material playerMaterial;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
            ApplyEffect(other.gameObject);
    }

    public void ApplyEffect(GameObject player)
    {
        playerMovementScript = player.GetComponent<Movement>();
        playerMovementScript.forwardSpeed = 0.5f;
        GetComponent<Collider>().enabled = false;
        // The smoke is parented to the player and zeroed locally so it follows the player until it
        // is destroyed after 3 s.
        GameObject temp = (GameObject)Instantiate(SmokeEffect, gameObject.transform.position, new Quaternion());
        temp.transform.parent = player.transform;
        temp.transform.localPosition = new Vector3();
        temp.transform.localRotation = new Quaternion();
        Destroy(temp, 3);

        playerMaterial = player.transform.Find("dolphin").gameObject.GetComponent<Renderer>().material;

        Invoke("ActivateCollider", 4);
        StartCoroutine(Effect());
        StartCoroutine(ColorBlinkingEffect());
    }
    void ActivateCollider()
    {
        GetComponent<Collider>().enabled = true;
    }
    IEnumerator ColorBlinkingEffect()
    {
        // The fade runs in eight steps. Their waits total 0.2 × 5 + 0.5 + 0.01 + 0.1 = 1.61 s, and
        // the last step restores opaque white.
        playerMaterial.color = new Color(0.1f, 0.1f, 0.1f, 0.5f);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(0.2f, 0.2f, 0.2f, 0.5f);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(0.3f, 0.3f, 0.3f, 0.5f);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(0.6f, 0.6f, 0.6f, 0.9f);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(0.7f, 0.7f, 0.7f, 0.95f);
        yield return new WaitForSeconds(0.5f);
        playerMaterial.color = new Color(0.8f, 0.8f, 0.8f, 1f);
        yield return new WaitForSeconds(0.01f);
        playerMaterial.color = new Color(0.9f, 0.9f, 0.9f, 1f);
        yield return new WaitForSeconds(0.1f);
        playerMaterial.color = new Color(1, 1, 1, 1);

    }

    IEnumerator Effect()
    {
        do
        {
            // Waiting Time.deltaTime seconds resumes about once per frame. Starting from 0.5,
            // reaching a speed of, say, 10 takes 475 steps.
            yield return new WaitForSeconds(Time.deltaTime);
            playerMovementScript.forwardSpeed += 0.02f;
            // This clamp makes the speed land exactly on the target, which the != loop test needs
            // in order to end.
            if (playerMovementScript.forwardSpeed > Variables.playerInitialSpeed)
            {
                playerMovementScript.forwardSpeed = Variables.playerInitialSpeed;
            }
        } while (playerMovementScript.forwardSpeed != Variables.playerInitialSpeed);
    }
}
