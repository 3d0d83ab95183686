/*
 * Empty component with no fields and no Unity messages.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour 
{

}
