/*
 * Counts a text timer down from 3 seconds and hides it after 2.5 seconds. Halves game speed when
 * the Player enters the trigger, and restores it when a Finish-tagged object leaves.
 */
using UnityEngine;
using UnityEngine.UI;

public class completiondetection : MonoBehaviour
{
	public Text timer;
	float timeleft = 5f;
    void Start()
    {
		timeleft = 3f;
		Invoke ("offtext", 2.5f);
	}

    void Update()
    {
		timeleft -= Time.deltaTime;
		// Shows whole seconds, so 2.6 left displays "3".
		timer.text = Mathf.Round(timeleft).ToString();
    }
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			Time.timeScale = 0.5f;
		}
	}
	public void offtext(){
		timer.gameObject.SetActive (false);
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject.tag == "Finish")
			Time.timeScale = 1;
	}
}
