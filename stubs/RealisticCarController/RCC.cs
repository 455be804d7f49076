// Stand-in for the Realistic Car Controller asset, a paid asset that can't be had here. Written
// from the game's calls: the cars, the camera that follows one, and the shared settings. No car is
// driven.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool canControl;
}

public class RCC_CarControllerV4 : MonoBehaviour
{
    public bool canControl;
}

public class RCC_Camera : MonoBehaviour
{
    // The car the camera follows.
    public GameObject playerCar;

    public void SetPlayerCar(GameObject player)
    {
        playerCar = player;
    }
}

public class RCC_Settings
{
    static RCC_Settings instance;

    public static RCC_Settings Instance
    {
        get
        {
            instance = instance ?? new RCC_Settings();
            return instance;
        }
    }

    public float gyroSensitivity = 1f;
}
