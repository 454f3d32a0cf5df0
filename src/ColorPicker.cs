/*
 * Samples a texel under the touch, darkens it by a tone slider and sends it to receiver as
 * OnColorPickerValueChange. Presses, drags, RandomColor and slider changes each resend the color,
 * and currentColor keeps the unscaled pick for later tone changes.
 */
using UnityEngine;

public class ColorPicker : MonoBehaviour
{
	private UITexture uTxt;
	private Texture2D txt;
	public GameObject receiver;
	
	public UISlider slider;
	
	public Color currentColor;
	
	public float toneValue = 1.0f;
	
	void Awake ()
	{
		uTxt = GetComponent<UITexture>();
		txt = uTxt.mainTexture as Texture2D;
	}
	
	void Handle ()
	{
		Vector3 centerScreenPos = UICamera.currentCamera.WorldToScreenPoint(transform.position);
		Vector2 pos = UICamera.lastTouchPosition - new Vector2(centerScreenPos.x, centerScreenPos.y);	
		int activeHeight = GetComponentInParent<UIRoot>().activeHeight;
		
		// Converts screen pixels to UIRoot virtual units by scaling with
		// activeHeight/Screen.height.
		int x = (int)(pos.x * activeHeight / Screen.height);
		int activeWidth = txt.height * activeHeight /Screen.height;
		int y = (int)(-(pos.y * activeHeight/Screen.height));
		
		// Maps virtual units to texel indices via the widget scale; y flips because texture rows
		// count from the bottom.
		x = (int)(x * txt.width / transform.localScale.x);
		y = txt.height - (int)(y * txt.height/transform.localScale.y);

		// Only negative coordinates are rejected: touches left of the widget's position, or more
		// than its height below it.
		if(x < 0 || y < 0) 
			return;
		
		currentColor = txt.GetPixel(x, y);
		
		Color fc = currentColor;
		fc.r *= slider.sliderValue;
		fc.g *= slider.sliderValue;
		fc.b *= slider.sliderValue;
		fc.a = 1;
		
		toneValue = slider.sliderValue;
		
		receiver.SendMessage("OnColorPickerValueChange", fc);
	}
	
	public void RandomColor()
	{
		// Tone resets to 1, so the random color is sent unscaled.
		slider.sliderValue = 1;
		currentColor = new Color(Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f), Random.Range(0.0f, 1.0f));
		
		Color fc = currentColor;
		fc.r *= slider.sliderValue;
		fc.g *= slider.sliderValue;
		fc.b *= slider.sliderValue;
		fc.a = 1;
		
		toneValue = slider.sliderValue;
		
		receiver.SendMessage("OnColorPickerValueChange", fc);
	}
	
	void OnPress (bool pressed)
	{
		Handle();
	}
	
	void OnDrag (Vector2 delta)
	{
		Handle();
	}
	
	public void SetTone(float v)
	{
		slider.sliderValue = v;
		OnSliderChange(v);
	}
	
	/// <summary>
	/// Reads slider.sliderValue rather than val; tone 0.5 turns (1,0.4,0) into (0.5,0.2,0).
	/// </summary>
	void OnSliderChange (float val)
	{
		Color fc = currentColor;
		fc.r *= slider.sliderValue;
		fc.g *= slider.sliderValue;
		fc.b *= slider.sliderValue;
		fc.a = 1;
		
		toneValue = slider.sliderValue;
		
		receiver.SendMessage("OnColorPickerValueChange", fc);
	}
}
