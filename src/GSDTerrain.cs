/*
 * Turns its own component off on Start, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GSDTerrain : MonoBehaviour
{
    void Start()
    {
        this.enabled = false;
    }
}
