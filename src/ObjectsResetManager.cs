/*
 * Declares a singleton script type that adds no members of its own.
 */
using UnityEngine;

public class ObjectsResetManager : SingletonForScripts<ObjectsResetManager>
{
}
