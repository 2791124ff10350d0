/*
 * Swaps a screen-space texture button between its normal and pressed images while the cursor is
 * over it. On release over the button, it calls a share routine chosen by the configured button
 * type.
 */
using UnityEngine;

public class MainMenuShareButtons : MonoBehaviour {
		
	public enum ButtonType {facebook = 0, twitter = 1, googlePlus = 2};
		
	public GUITexture guiBtn;
	public Texture2D imgActive;
	public Texture2D imgSimple;

	public ButtonType btnType;
	
	// Use this for initialization
	void Start ()
	{
		guiBtn.texture = imgSimple;
	}
	
	// Update is called once per frame
	void Update ()
	{		
		// The action fires on any left-button release over the button, whether or not the press
		// started there.
		if (guiBtn.HitTest(Input.mousePosition)) 
		{			
			if (Input.GetMouseButtonDown(0)) 
			{				
				guiBtn.texture = imgActive;				
			}	
					
			if (Input.GetMouseButtonUp(0)) {
				Debug.Log("Robin");
				guiBtn.texture = imgSimple;
				ButtonPressedAction();	
			}
		}
	}		
	
	void ButtonPressedAction()
	{	
		switch (btnType)
		{
			case ButtonType.facebook:
			Share.CallShare(string.Empty,string.Empty ,string.Empty);
			break;
		
			case ButtonType.twitter:
			Share.CallShare(string.Empty,string.Empty ,string.Empty);
			break;
		
			case ButtonType.googlePlus:
			Share.CallShare(string.Empty,string.Empty ,string.Empty);
			break;
		}
	}
}
