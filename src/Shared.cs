using UnityEngine;

/// <summary>
/// Holds what outlives a level: the player's car, taken from the vehicle selection into the game.
/// </summary>
public class Shared : MonoBehaviour {
    public static Shared instance;
    public GameObject playerCar;

    void Awake () {
        // Coming back to the vehicle selection brings a new car, so the holder left from before goes.
        if (instance != null)
            Destroy(instance.gameObject);
        instance = this;
        DontDestroyOnLoad(gameObject);
        DontDestroyOnLoad(playerCar);
    }
}
