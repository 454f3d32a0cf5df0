using UnityEngine;

/// <summary>
/// The vehicle-selection screen: paints the car from the colour picker, keeps the bought paint and
/// starts the game.
/// </summary>
public class VehicleSelection : MonoBehaviour {
    public ColorPicker colorPicker;

    //the car's own colour, before any paint
    Color carColor;

    void Start () {
        carColor = Shared.instance.playerCar.renderer.material.color;
        Reset(false);
    }

    void OnColorPickerValueChange (Color color) {
        Shared.instance.playerCar.renderer.material.color = color;
    }

    /// <summary>
    /// The bought paint without its tone, or the car's own colour when original is set or nothing
    /// was bought.
    /// </summary>
    public Color GetCurrentColor (bool original) {
        if (original)
            return carColor;
        return new Color(PlayerPrefs.GetFloat("paint_r", carColor.r), PlayerPrefs.GetFloat("paint_g", carColor.g), PlayerPrefs.GetFloat("paint_b", carColor.b));
    }

    public void BuyColor () {
        PlayerPrefs.SetFloat("paint_r", colorPicker.currentColor.r);
        PlayerPrefs.SetFloat("paint_g", colorPicker.currentColor.g);
        PlayerPrefs.SetFloat("paint_b", colorPicker.currentColor.b);
        PlayerPrefs.SetFloat("paint_tone", colorPicker.toneValue);
    }

    /// <summary>
    /// Puts the colour and tone back on the picker, which paints the car with them.
    /// </summary>
    public void Reset (bool original) {
        colorPicker.currentColor = GetCurrentColor(original);
        colorPicker.SetTone(original ? 1f : PlayerPrefs.GetFloat("paint_tone", 1f));
    }

    public void Play () {
        Application.LoadLevel("Ingame");
    }
}
