/*
 * Turns its own component off on Start, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GSDRoad : MonoBehaviour
{
    void Start()
    {
        this.enabled = false;
    }
}
