/*
 * At scene start, finds every collider within 150 units of the Player-tagged object and activates
 * each one carrying an NPC, also turning on its animator unless the collider's name contains
 * TropicalFishGroup.
 */
using UnityEngine;


public class NPCManager : MonoBehaviour
{

    private const float detectionSphereRadius = 150f;
    private const string tropicalFishGroup = "TropicalFishGroup";

    void Start()
    {
        GameObject player = GameObject.FindWithTag("Player");
        Collider[] colliders = Physics.OverlapSphere(player.transform.position, detectionSphereRadius);

        // Only colliders present at Start are checked; NPCs entering the radius later are not
        // activated here.
        for (int i = 0; i < colliders.Length; i++)
        {
            if (colliders[i].GetComponent<NPC>())
            {
                colliders[i].GetComponent<NPC>().setActiveStatus(true);

                if (!colliders[i].name.Contains(tropicalFishGroup))
                {
                    colliders[i].GetComponent<NPC>().getNPCAnimation().turnOnAnimator();
                }
            }
        }
    }

}
