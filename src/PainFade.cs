using UnityEngine;

/// <summary>
/// Made anew for each hit. FadeIn tints the whole screen with the colour and fades it out over the
/// given time, then destroys its object.
/// </summary>
public class PainFade : MonoBehaviour {
	
	private Color fadeColor;
	private float fadeTime;
	private float fadeStart;
	
	public void FadeIn(Color color, float time)
	{
		fadeColor = color;
		fadeTime = time;
		fadeStart = Time.time;
		Destroy(gameObject, time);
	}
	
	void OnGUI()
	{
		Color tint = fadeColor;
		tint.a *= 1 - (Time.time - fadeStart) / fadeTime;
		GUI.color = tint;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
		GUI.color = Color.white;
	}
}
