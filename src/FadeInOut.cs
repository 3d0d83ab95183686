using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a menu's texts and images together.
/// </summary>
public class FadeInOut : MonoBehaviour
{
	public void CrossFade(Text[] texts, Image[] images, float alpha, float duration)
	{
		foreach (Text text in texts)
			text.CrossFadeAlpha(alpha, duration, true);
		foreach (Image image in images)
			image.CrossFadeAlpha(alpha, duration, true);
	}
}
