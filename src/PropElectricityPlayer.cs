/*
 * Slows the player when it touches an electric prop. Forward speed drops to 0.5, an electric
 * effect is attached to the player for 3 s, and the dolphin material blinks blue and white. The
 * flag isEffectApplied and the disabled collider block re-triggering until ActivateCollider runs 4
 * s later. Meanwhile, the Effect coroutine raises speed by 0.02 roughly every frame until it
 * reaches Variables.playerInitialSpeed.
 */
using UnityEngine;
using System.Collections;

public class PropElectricityPlayer : MonoBehaviour
{
    GameObject player;
    public GameObject electrcEffect;
    Movement playerMovementScript;
    private Material playerMaterial;
    private bool isEffectApplied;

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
            ApplyEffect(other.gameObject);
    }

    public void ApplyEffect(GameObject player)
    {
        // While the flag is set, a repeat call does nothing. ActivateCollider clears the flag.
        if (!isEffectApplied)
        {
            isEffectApplied = true;
            playerMovementScript = player.GetComponent<Movement>();
            playerMovementScript.forwardSpeed = 0.5f;

            GetComponent<Collider>().enabled = false;
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.electric);
            // The effect is spawned, parented to the player, and then given zero local position
            // and rotation, so it sits on the player's origin and follows it.
            GameObject temp = (GameObject)Instantiate(electrcEffect, gameObject.transform.position, new Quaternion());
            temp.transform.parent = player.transform;
            temp.transform.localPosition = new Vector3();
            temp.transform.localRotation = new Quaternion();
            Destroy(temp, 3);

            // Renderer.material returns this renderer's own material instance, so the color
            // changes below affect only this model.
            playerMaterial = player.transform.Find("dolphin").gameObject.GetComponent<Renderer>().material;

            // Invoke finds the method by its name string, so renaming ActivateCollider would stop
            // the reset.
            Invoke("ActivateCollider", 4);
            StartCoroutine(Effect());
            StartCoroutine(ColorBlinkingEffect());
        }
    }
    void ActivateCollider()
    {
        isEffectApplied = false;
        GetComponent<Collider>().enabled = true;

    }
    IEnumerator ColorBlinkingEffect()
    {
        // Blue and white alternate in 0.2 s steps, giving four blue flashes over about 1.4 s and
        // ending on white.
        playerMaterial.color = Color.blue;
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = Color.blue;
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = Color.blue;
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = Color.blue;
        yield return new WaitForSeconds(0.2f);
        playerMaterial.color = new Color(1, 1, 1, 1);

    }

    IEnumerator Effect()
    {
        do
        {
            yield return new WaitForSeconds(Time.deltaTime);
            playerMovementScript.forwardSpeed += 0.02f;
            // The clamp lets the exact != test end the loop. Without it, 0.02 float steps could
            // step past the target and the loop would never stop.
            if (playerMovementScript.forwardSpeed > Variables.playerInitialSpeed)
            {
                playerMovementScript.forwardSpeed = Variables.playerInitialSpeed;
            }
        } while (playerMovementScript.forwardSpeed != Variables.playerInitialSpeed);
    }
}
