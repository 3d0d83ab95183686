/*
 * Static device values, set once at startup and read by shadow setup.
 */
using UnityEngine;

public class StaticVariables
{
	public static int SystemMemorySize;
	public static int videoGraphicsMemorySize;
	public static bool supportShadows;


	public static bool onlyOnce;
}
