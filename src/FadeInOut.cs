using UnityEngine;

/// <summary>
/// On the object named "FadeInOut". FadeOut fades the screen to black over fadeTime seconds.
/// </summary>
public class FadeInOut : MonoBehaviour {
	
	public float fadeTime = .5f;
	private float fadeStart = -1;
	
	public void FadeOut()
	{
		fadeStart = Time.time;
	}
	
	void OnGUI()
	{
		if (fadeStart >= 0)
		{
			float alpha = (Time.time - fadeStart) / fadeTime;
			GUI.color = new Color(0, 0, 0, alpha < 1 ? alpha : 1);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
			GUI.color = Color.white;
		}
	}
}
