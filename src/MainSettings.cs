/*
 * Keeps the music, sound effects and notification toggles in step with the PlayerPrefs ints
 * "Music", "SFX" and "Notification", where 1 means on and 0 off, and feeds a slider into
 * RCC_Settings.Instance.gyroSensitivity. Start and Update read each saved value and call the
 * matching ON or OFF method, which saves the value again and swaps which object of the pair is
 * active. Any other stored value matches neither branch and leaves that pair as it is.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainSettings : MonoBehaviour {

    public GameObject sfxon;
    public GameObject sfxoff;

    public GameObject musicon;
    public GameObject musicoff;

    public GameObject notificationon;
    public GameObject notificationoff;

    public int _music;
    public int sfx;
    public int notifications;

    public Slider sensitvity;

    RCC_Settings RCCSettings { get { return RCC_Settings.Instance; } }

    // Use this for initialization
    void Start () {
        // The slider opens at the current sensitivity, and SliderChanged copies later moves back.
        sensitvity.value = RCCSettings.gyroSensitivity;
        print("Main settings Value gyro " + sensitvity.value);

        // Music, effects and notifications all start from the saved values.
        _music = PlayerPrefs.GetInt("Music");
        sfx = PlayerPrefs.GetInt("SFX");
        if (_music == 1)
        {
            MusicON();
        }

        if (_music == 0)
        {
            MusicOFF();
        }

        if (sfx == 1)
        {
            SFXON();
        }
        if (sfx == 0)
        {
            SFXOFF();
        }

        notifications = PlayerPrefs.GetInt("Notification");
        if (notifications == 1)
        {
            NotificationON();
        }
        if (notifications == 0)
        {
            NotificationOFF();
        }
	}
	
	// Update is called once per frame
	void Update () {

        // Polling every frame picks up values that other code saved, and a key never saved reads
        // 0, so it falls to the OFF method.
        _music = PlayerPrefs.GetInt("Music");
        sfx = PlayerPrefs.GetInt("SFX");
        notifications = PlayerPrefs.GetInt("Notification");

        if (_music == 1)
        {
            MusicON();
        }

        if (_music == 0)
        {
            MusicOFF();
        }

        if (sfx == 1)
        {
            SFXON();
        }
        if (sfx == 0)
        {
            SFXOFF();
        }

        if (notifications == 1)
        {
            NotificationON();
        }
        if (notifications == 0)
        {
            NotificationOFF();
        }
    }

    /// <summary>
    /// While music is on, the musicon object is hidden and musicoff is shown; MusicOFF does the
    /// reverse, and the SFX and notification pairs follow the same pattern.
    /// </summary>
    public void MusicON()
    {
        _music = 1;
        PlayerPrefs.SetInt("Music", _music);
        musicon.SetActive(false);
        musicoff.SetActive(true);
    }

    public void MusicOFF()
    {
        _music = 0;
        PlayerPrefs.SetInt("Music", _music);
        musicon.SetActive(true);
        musicoff.SetActive(false);
    }



    public void SFXON()
    {
        sfx = 1;
        PlayerPrefs.SetInt("SFX", sfx);
        sfxon.SetActive(false);
        sfxoff.SetActive(true);
    }

    public void SFXOFF()
    {
        sfx = 0;
        PlayerPrefs.SetInt("SFX", sfx);
        sfxon.SetActive(true);
        sfxoff.SetActive(false);
    }


    public void NotificationON()
    {
        notifications = 1;
        PlayerPrefs.SetInt("Notification", notifications);
        notificationon.SetActive(false);
        notificationoff.SetActive(true);
    }

    public void NotificationOFF()
    {
        notifications = 0;
        PlayerPrefs.SetInt("Notification", notifications);
        notificationon.SetActive(true);
        notificationoff.SetActive(false);
    }

    public void SliderChanged()
    {
        // Writes straight into the shared settings instance; nothing here saves it to PlayerPrefs.
        RCCSettings.gyroSensitivity = sensitvity.value;
    }
}
