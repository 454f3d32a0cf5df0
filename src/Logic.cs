using UnityEngine;
using System.Collections;

/// <summary>
/// class for main-game logic
/// </summary>
public class Logic : MonoBehaviour {
    GameObject player;
    Transform playerTf;
    TrafficSpawner[] trafficSpawner;
    PeopleSpawner[] peopleSpawner;
    TrafficAction[] trafficAction;
    PhysObject[] props;
    public UILabel lblMoney;

    public GoogleAnalyticsV3 googleAn;
    public UILabel lblStatus;
    CamSmoothFollow follow;
    Color statusColor = Color.white;

    // Use this for initialization
    void Awake() {
        // The status label starts fully transparent, and AddMoney makes it visible again.
        statusColor = lblStatus.color;
        statusColor.a = 0;
        lblStatus.color = statusColor;
        //Find player
        player = Shared.instance.playerCar;
        follow = Camera.main.GetComponent<CamSmoothFollow>();
        // The wheels are cached here for ResetWheels.
        carWheels = Shared.instance.playerCar.GetComponentsInChildren<CarWheel>();
        //Move to player-spawn (defined in each level)
        player.transform.position = GameObject.Find("PlayerSpawn").transform.position;
        player.transform.rotation = GameObject.Find("PlayerSpawn").transform.rotation;
        //load other objects
        trafficSpawner = GameObject.FindObjectsOfType<TrafficSpawner>();
        peopleSpawner = GameObject.FindObjectsOfType<PeopleSpawner>();
        trafficAction = GameObject.FindObjectsOfType<TrafficAction>();
        props = GameObject.FindObjectsOfType<PhysObject>();
        //store player transform for faster access
        playerTf = player.transform;
        //start spawner-control
        InvokeRepeating("HandleSpawner", 0, 0.75f);
        //start money-adder function
        InvokeRepeating("HandleMoney", 0, 1);
        //set center of mass for player-vehicle
        Shared.instance.playerCar.rigidbody.centerOfMass = Shared.instance.playerCar.transform.FindChild("COM").localPosition;

        // The first ad loads after 300 s, then every 300 s.
        InvokeRepeating("ShowAd", 300f,300f);

        googleAn.LogScreen("Ingame");
    }

    void ShowAd() {
        AdmobAd.Instance().LoadInterstitialAd();
    }

    void HandleMoney() {
        //increases money by 1 (show it on label)
        int money = PlayerPrefs.GetInt("money") + 1;
        lblMoney.text = "$ " + money.ToString();
        PlayerPrefs.SetInt("money", money);
    }
    /// <summary>
    /// method for adding rewards to player's account
    /// </summary>
    /// <param name="value">The value.</param>
    public void AddMoney(int value) {
        // Only the status label changes here, and HandleMoney refreshes lblMoney within a second.
        int newMoney = PlayerPrefs.GetInt("money") + value;
        PlayerPrefs.SetInt("money", newMoney);
        lblStatus.text = "+ $ " + value.ToString();
        statusColor.a = 1;
        lblStatus.color = statusColor;
    }

    void LateUpdate() {
        if (statusColor.a > 0) {
            // Alpha falls by 1 per second, so a reward stays visible for about one second.
            statusColor.a -= Time.deltaTime;
            lblStatus.color = statusColor;
        }
        if (playerTf == null)
            return;
        Vector3 ps = playerTf.position;

        //Handle "Loop" - move player to opposite side of map
        if (ps.z > 190) { //top
            ps.z = -260;
            // Wheels pause 0.1 s after each jump. Crossing a corner wraps both axes and starts two
            // overlapping coroutines.
            StartCoroutine(ResetWheels());
        }
        else if (ps.z < -290) { //bottom
            ps.z = 160;
            StartCoroutine(ResetWheels());
        }
        if (ps.x > 345) { //left
            ps.x = -160;
            StartCoroutine(ResetWheels());
        }
        else if (ps.x < -210) { //right
            ps.x = 330;
            StartCoroutine(ResetWheels());
        }
        playerTf.position = ps;
    }

    CarWheel[] carWheels;
    IEnumerator ResetWheels() {
        //disable all wheels
        for (int i = 0; i < carWheels.Length; i++) {
            carWheels[i].enabled = false;
        }
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < carWheels.Length; i++) {
            carWheels[i].enabled = true;
        }
    }
    /// <summary>
    /// method that handles the spawning of traffic, based on the player's position
    /// </summary>
    void HandleSpawner() {
        // Traffic and people are handled only in "traffic" mode, while props are handled in every
        // mode.
        if (PlayerPrefs.GetString("mode", "traffic") == "traffic") {
            for (int i = 0; i < trafficSpawner.Length; i++) {
                //check if any spawner is to close or to far away
                float sqrDist = (playerTf.position - trafficSpawner[i].transform.position).sqrMagnitude;
                // Squared distances avoid a square root. A spawner runs only while the player is
                // 30–70 units away, never right beside it.
                bool status = (sqrDist < 70 * 70 && sqrDist > 30 * 30);
                trafficSpawner[i].enabled = status;
            }
            for (int i = 0; i < peopleSpawner.Length; i++) {
                //check if any spawner is to close or to far away
                float sqrDist = (playerTf.position - peopleSpawner[i].transform.position).sqrMagnitude;
                // People spawners use a 25–50 unit ring.
                bool status = (sqrDist < 50 * 50 && sqrDist > 25 * 25);
                peopleSpawner[i].enabled = status;
            }
            for (int i = 0; i < trafficAction.Length; i++) {
                //check if any traffic-Action is near
                float sqrDist = (playerTf.position - trafficAction[i].transform.position).sqrMagnitude;
                bool status = (sqrDist < 120 * 120);
                // Only the collider is toggled, so the object stays in the scene.
                trafficAction[i].collider.enabled = status;
            }
        }
        for (int i = 0; i < props.Length; i++) {
            //check if prop is near
            float sqrDist = (playerTf.position - props[i].transform.position).sqrMagnitude;
            bool status = (sqrDist < 35 * 35);
            props[i].renderer.enabled = status;
            // A prop beyond 35 units is hidden, reset and made kinematic, so it stops simulating
            // until the player returns.
            if (status == false) { //if not visible - reset to default pos
                props[i].Reset();
            }
            props[i].rigidbody.isKinematic = !status;
        }
    }
}
