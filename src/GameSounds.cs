/*
 * Plays sound effects through one AudioSource and background music through another, and turns
 * saved preferences into mute states. Start and Update both read the Music and SFX preference
 * integers and apply them, so a change saved elsewhere takes effect by the next frame. Start also
 * starts the music source. Each public play method fires a one-shot clip.
 */
using UnityEngine;

public class GameSounds : MonoBehaviour
{
    public AudioClip click;
    public AudioClip select;
    public AudioClip buy;
    public AudioClip buyfail;
    public AudioClip racenow;
    public AudioClip won;
    public AudioClip fail;
    
    public AudioClip bgMusic;
    
    public AudioClip back;
    
    //SFX Source
    public AudioSource sfx;
    //Music Source
    public AudioSource music;
   
   
    
    
    public int _music;
    
    public int sfxa;
    
    
    void Start () 
    {
      // A missing key reads as 0, so both sources start muted until 1 is saved; any other value
      // leaves the mute state untouched.
      _music = PlayerPrefs.GetInt("Music");
      sfxa = PlayerPrefs.GetInt("SFX");
      if(_music == 1)
      {
        MusicOn();
      }  
      if(_music == 0)
      {
        MusicOff();
      }
      if(sfxa == 1)
      {
        SFXOn();
      }  
      if(sfxa == 0)
      {
        SFXOff();
      }
      // Music starts playing even while muted, so unmuting later makes it audible at once.
      music.Play();
    }
    
    void Update () 
    {
      _music = PlayerPrefs.GetInt("Music");
      sfxa = PlayerPrefs.GetInt("SFX");
      if(_music == 1)
      {
        MusicOn();
      }  
      if(_music == 0)
      {
        MusicOff();
      }
      if(sfxa == 1)
      {
        SFXOn();
      }  
      if(sfxa == 0)
      {
        SFXOff();
      }
      
      
    }
    
    public void _click () 
    {
       sfx.PlayOneShot(click, 1.0f);
    }
    public void _select () 
    {
       sfx.PlayOneShot(select, 1.0f);
    }
    public void _buy () 
    {
       sfx.PlayOneShot(buy, 1.0f);
    }
    public void _buyfail () 
    {
       sfx.PlayOneShot(buyfail, 1.0f);
    }
    public void _racenow () 
    {
       sfx.PlayOneShot(racenow, 1.0f);
    }
    public void _won () 
    {
       sfx.PlayOneShot(won, 1.0f);
    }
    public void _fail () 
    {
       sfx.PlayOneShot(fail, 1.0f);
    }
    
    public void _bgmusic () 
    {
       // This clip goes through the music source, so the music setting controls it rather than the
       // effects one.
       music.PlayOneShot(bgMusic, 1.0f);
    }
    
     public void _back () 
    {
       sfx.PlayOneShot(back, 1.0f);
    }
   
    
    
    
    
    
    public void MusicOff()
     {
        music.mute = true;
     }   
     
     public void MusicOn()
     {
         music.mute = false;
     }    
     
    public void SFXOff()
     {
        sfx.mute = true;
     }   
     
     public void SFXOn()
     {
         sfx.mute = false;
     }
    
    

}
