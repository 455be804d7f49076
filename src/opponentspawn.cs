/*
 * At Start, picks a random prefab and swaps it in for every controllable vehicle in the scene.
 */
using UnityEngine;

public class opponentspawn : MonoBehaviour {

    public RCC_CarControllerV4[] selectableVehicles;

    public int selectedCarIndex;
    
    public void SelectVehicle(int index)
    {
    }

    void Start() {

        // Random.Range with ints excludes the upper bound, giving 0 to 8, so selectableVehicles
        // needs nine entries.
        selectedCarIndex = UnityEngine.Random.Range(0, 9);
        Spawn ();
    }

    public void Spawn() {

        RCC_CarControllerV4[] vehicles = FindObjectsOfType<RCC_CarControllerV4>();

        Vector3 pos = new Vector3();
        Quaternion rot = new Quaternion();

        // The first controllable car gives the spawn pose; with none, the prefab lands one unit
        // above the origin with an all-zero Quaternion.
        if (vehicles != null && vehicles.Length > 0) {
            foreach (RCC_CarControllerV4 c in vehicles) {
                if (c.canControl) {
                    pos = c.transform.position;
                    rot = c.transform.rotation;
                    break;
                }
            }
        }

        for (int i = 0; i < vehicles.Length; i++) {
            if (vehicles[i].canControl) {
                Destroy(vehicles[i].gameObject);
            }
        }

        Instantiate(selectableVehicles[selectedCarIndex].gameObject, pos + Vector3.up, rot);

    }

}
