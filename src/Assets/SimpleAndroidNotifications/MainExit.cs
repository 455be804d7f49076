/*
 * Schedules local Android notifications when the scene starts, and offers a quit action. Start
 * first clears every pending notification through NotificationManager, then queues three reminders
 * 120, 360 and 1440 minutes ahead, so entering the scene again resets the schedule instead of
 * adding to it. Each scheduling method builds a NotificationParams with a title, message and
 * ticker picked from small fixed arrays, and passes it to SendCustom.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Assets.SimpleAndroidNotifications
{
public class MainExit : MonoBehaviour {

    void Start()
    {
        // Cancelling before scheduling leaves only the three notifications queued below pending,
        // whatever earlier runs queued.
        NotificationManager.CancelAll();
        // The argument is in minutes: 120 is two hours, 360 six hours and 1440 one day.
        ScheduleCustom(120);
        ScheduleCustom1(360);
        ScheduleCustom2(1440);
    }
    void Update()
    {
       
    }
    public void Exit()
    {
        // Application.Quit closes the player on a device and does nothing in the editor.
        Application.Quit();
    }


    /// <summary>
    /// Builds one notification due time minutes after the call and submits it. The id is random
    /// from 0 to int.MaxValue minus one, because Unity's integer Random.Range excludes its upper
    /// bound, so the three calls from Start are unlikely to share an id.
    /// </summary>
    public void ScheduleCustom(int time)
    {

        string[] header = { "Hey Driver!!", "Dragster!!", "Oh Tuner!!", "Hey Boy!!" };
        string[] messages = { "A new guy is Challenging you", "Come on,Your Rival is waiting", "Your car is ready to rev", 
            "Hey Lot of people looking for you" };
        string[] tickers = { "Hot Line", "New Message", "BEEP BEEP", "RAJA GEE" };


        var Param = new NotificationParams
        {
            Id = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = TimeSpan.FromMinutes(time),
            Title = header[UnityEngine.Random.Range(0,header.Length)],
            Message = messages[UnityEngine.Random.Range(0,messages.Length)],
            Ticker = tickers[UnityEngine.Random.Range(0,tickers.Length)],
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Event,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        };

        NotificationManager.SendCustom(Param);
    }
    
       /// <summary>
       /// Identical to ScheduleCustom; Start uses it for the six-hour reminder.
       /// </summary>
       public void ScheduleCustom1(int time)
    {

        string[] header = { "Hey Driver!!", "Dragster!!", "Oh Tuner!!", "Hey Boy!!" };
        string[] messages = { "A new guy is Challenging you", "Come on,Your Rival is waiting", "Your car is ready to rev", 
            "Hey Lot of people looking for you" };
        string[] tickers = { "Hot Line", "New Message", "BEEP BEEP", "RAJA GEE" };


        var Param = new NotificationParams
        {
            Id = UnityEngine.Random.Range(0, int.MaxValue),
            Delay = TimeSpan.FromMinutes(time),
            Title = header[UnityEngine.Random.Range(0,header.Length)],
            Message = messages[UnityEngine.Random.Range(0,messages.Length)],
            Ticker = tickers[UnityEngine.Random.Range(0,tickers.Length)],
            Sound = true,
            Vibrate = true,
            Light = true,
            SmallIcon = NotificationIcon.Event,
            SmallIconColor = new Color(0, 0.5f, 0),
            LargeIcon = "app_icon"
        };

        NotificationManager.SendCustom(Param);
    }
    
    /// <summary>
    /// Differs from ScheduleCustom only in using NotificationIcon.Message as the small icon; Start
    /// uses it for the one-day reminder.
    /// </summary>
    public void ScheduleCustom2(int time)
   {
 
       string[] header = { "Hey Driver!!", "Dragster!!", "Oh Tuner!!", "Hey Boy!!" };
        string[] messages = { "A new guy is Challenging you", "Come on,Your Rival is waiting", "Your car is ready to rev", 
           "Hey Lot of people looking for you" };
       string[] tickers = { "Hot Line", "New Message", "BEEP BEEP", "RAJA GEE" };
 
      var Param = new NotificationParams
      {
          Id = UnityEngine.Random.Range(0, int.MaxValue),
          Delay = TimeSpan.FromMinutes(time),
          Title = header[UnityEngine.Random.Range(0,header.Length)],
         Message = messages[UnityEngine.Random.Range(0,messages.Length)],
         Ticker = tickers[UnityEngine.Random.Range(0,tickers.Length)],
         Sound = true,
         Vibrate = true,
         Light = true,
         SmallIcon = NotificationIcon.Message,
         SmallIconColor = new Color(0, 0.5f, 0),
         LargeIcon = "app_icon"
      };
 
      NotificationManager.SendCustom(Param);
  }
}
}
