using UnityEngine;

//Deletes the Rigidbody on this object
public class GSDRigidBody : MonoBehaviour
{
    Rigidbody RB;
    public float MinCollVelocity = 2;

    /// <summary>
    /// Removes the Rigidbody in Awake, before physics runs on it. DestroyImmediate removes it at
    /// once rather than at the end of the frame.
    /// </summary>
    void Awake()
    {
        RB = transform.GetComponent<Rigidbody>();

        if (RB != null)
        {
            DestroyImmediate(RB);
        }
    }
}
