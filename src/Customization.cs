using UnityEngine;

/// <summary>
/// Class that represents the customizing logic
/// </summary>
public class Customization : MonoBehaviour {
    //references to all relevant objects
    public UIPanel panelGame;
    public UIPanel panelCustomize;
    public Vector3 startupCam;
    public UIButton btnBuy;
    public UISlider pbBuy;
    public UILabel lblCost;
    public VehicleSelection sel;
    public GameObject buyElems;

    //variable that stores the cost for new paintjob
    int paintCost = 250;
    //Stores the old paint (for the revert-action)
    Color oldColor;
    float oldTone;

    void Awake() {
        //store camera's default position, for swapping back later
        startupCam = Camera.main.transform.position;
    }

    void Update() {
        // The target defaults to the startup position, so the camera glides back whenever the
        // customize panel is hidden.
        Vector3 pos = startupCam; //targeted camera-postion. default is startup-pos;
        if (panelCustomize.gameObject.activeSelf) {
            //customize-panel is enabled
            pos = new Vector3(3.69f, 2.9f, -4.39f); //set custmization camera-pos as target

            // Tone scales only RGB, and alpha is untouched. For example, colour (1, 0.8, 0.2) at
            // tone 0.5 becomes (0.5, 0.4, 0.1).
            Color vehCol = sel.colorPicker.currentColor;
            vehCol.r *= sel.colorPicker.toneValue;
            vehCol.g *= sel.colorPicker.toneValue;
            vehCol.b *= sel.colorPicker.toneValue;

            // The stored paint gets its own tone, so an unchanged pick compares equal.
            Color paidCol = oldColor;
            paidCol.r *= oldTone;
            paidCol.g *= oldTone;
            paidCol.b *= oldTone;

            //check if new color is  diffrent to old color
            if (paidCol != vehCol) {
                //true
                buyElems.gameObject.SetActive(true); //show costs
                //check if player has enough money to buy
                if (PlayerPrefs.GetInt("money") < paintCost) {
                    //player doesn't have enough money, show how much he needs
                    pbBuy.gameObject.SetActive(true);
                    // With 100 money and a cost of 250, this shows "$ 150 left" and the bar sits
                    // at 0.4.
                    lblCost.text = "$ " + (paintCost - PlayerPrefs.GetInt("money")).ToString() + " left";
                    // The float cast is needed because integer division would give 0 for any
                    // shortfall.
                    pbBuy.sliderValue = (float)PlayerPrefs.GetInt("money") / paintCost;
                    btnBuy.gameObject.SetActive(false);
                } else {
                    //player has enough money, show buy-button (and hide progess-bar)
                    pbBuy.gameObject.SetActive(false);
                    lblCost.text = "BUY: $ " + paintCost.ToString();
                    btnBuy.gameObject.SetActive(true);
                }
            } else {
                // The colour matches the stored paint, so there is nothing to buy.
                buyElems.gameObject.SetActive(false); //no changes to color observed - hide cost-display
            }
        }

        //move camera
        Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, pos, Time.deltaTime * 10);
    }
    /// <summary>
    /// method that buys new paintjob
    /// </summary>
    public void Buy() {
        //removes money
        int newMoney = PlayerPrefs.GetInt("money") - paintCost;

        //save oldcolor - for possibly revert it
        // The new baseline is stored before Hide runs, because Hide writes oldColor back to the
        // picker. Swapping the order would revert the purchase.
        oldColor = sel.colorPicker.currentColor;
        oldTone = sel.colorPicker.toneValue;

        //save money
        PlayerPrefs.SetInt("money", newMoney);

        //buy color
        sel.BuyColor();

        //save
        PlayerPrefs.Save();

        //Hide panel
        Hide();
    }
    /// <summary>
    /// method that show customization-panel
    /// </summary>
    public void Show() {
        //store old color
        oldColor = sel.GetCurrentColor(false);
        // Colour and tone are kept separately because Hide restores them through separate calls.
        oldTone = sel.colorPicker.toneValue;

        //hide game-panel
        panelGame.gameObject.SetActive(false);
        //show customize-panel
        panelCustomize.gameObject.SetActive(true);
    }
    /// <summary>
    /// method that hides the customization-panel, and shows game-panel
    /// </summary>
    public void Hide() {
        //restore old color
        sel.colorPicker.currentColor = oldColor;
        // This reverts any unbought pick, whether the player cancels or buys.
        sel.colorPicker.SetTone(oldTone);
        sel.Reset(false);

        //show game-panel
        panelGame.gameObject.SetActive(true);
        //hide customize-panel
        panelCustomize.gameObject.SetActive(false);
    }
}
