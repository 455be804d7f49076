using UnityEngine;

/// <summary>
/// Moves its object onto physics layer 9 as soon as it starts.
/// </summary>
public class tagger : MonoBehaviour
{
  

	void Start ()
    {
        // set to correct setting
        gameObject.layer = 9; // layer 9 for player_without ray
    }


    void Update ()
    {
	
	}
    
}
