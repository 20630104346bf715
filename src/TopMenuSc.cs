/*
 * Shows the heart counter and its refill countdown. Start first credits hearts earned while the
 * game was closed, using MainInfro.Heart_SaveTime, an absolute deadline in whole seconds. Then
 * timeAdd runs every second: it counts startTime down, shows the remaining time as mm:ss and
 * grants a heart when the count passes 0, setting a new 3-minute deadline while the count is below
 * 5. Heart_Number is shared with other screens and saved to PlayerPrefs. A count of 5 shows "max",
 * more than 5 shows the surplus, and infinite mode shows "Unlimited".
 */
using UnityEngine;

public class TopMenuSc : MonoBehaviour {

    private UISprite Top_heart1;
    private UISprite Top_heart2;
    private UISprite Top_heart3;
    private UISprite Top_heart4;
    private UISprite Top_heart5;
    private UILabel La_NumberHeart;
    /// <summary>
    /// Holds the last heart count drawn, so timeAdd redraws only when the shared count changes.
    /// </summary>
    private int Old_Number = 0;
    private int endTime;
    private int currentTime;
    /// <summary>
    /// Despite its name, startTime holds the seconds left on the current countdown.
    /// </summary>
    private int startTime;
    private int second;
    private int minute;
	
    void Start()
    {
        // InitState has to run first, because FlashStar colors the sprites it finds.
        InitState();
        // Seconds left equal the deadline minus the current time; a negative value means the
        // deadline has already passed.
        startTime = MainInfro.Heart_SaveTime - (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
        if (startTime < 0 && MainInfro.Heart_Number < 5)
        {
            // Hearts earned while away: the one that was due, and one more for each 180 seconds
            // after it. For example, 400 seconds overdue gives 1 + 400 / 180 = 3 hearts.
            int heartAdd = -startTime / 180 + 1;
            
            MainInfro.Heart_Number += heartAdd;
            // The count is capped at 5, and no new deadline is needed at full hearts.
            if (MainInfro.Heart_Number > 5)
            {
                MainInfro.Heart_Number = 5;
            }
            else if (MainInfro.Heart_Number < 5)
            {
                // The next deadline becomes now + 180 + startTime + 180·(heartAdd − 1). With
                // startTime = −400 and heartAdd = 3, that is now + 140: the 40 seconds past
                // the third heart count toward the fourth.
                MainInfro.Heart_SaveTime = (int)(System.DateTime.Now.AddMinutes(3).Ticks / System.TimeSpan.TicksPerSecond) + startTime + (heartAdd - 1) * 60 * 3;
                PlayerPrefs.SetInt(MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
                startTime = MainInfro.Heart_SaveTime - (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
            }
            PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
        }
        else if(startTime > 180)
        {
            MainInfro.Heart_SaveTime = (int)(System.DateTime.Now.AddMinutes(3).Ticks / System.TimeSpan.TicksPerSecond);
            PlayerPrefs.SetInt(MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
            startTime = 180;
        }
        // Calls timeAdd immediately and then once every second.
        InvokeRepeating("timeAdd",0,1);
        FlashStar(MainInfro.Heart_Number);
    }

    /// <summary>
    /// Lights the first number of hearts white and the rest black. Counts outside 0 to 5 leave the
    /// colors unchanged, but Old_Number is still updated.
    /// </summary>
    private void FlashStar(int number)
    {
        switch (number)
        {
            case 0:
                Top_heart1.color = Color.black;
                Top_heart2.color = Color.black;
                Top_heart3.color = Color.black;
                Top_heart4.color = Color.black;
                Top_heart5.color = Color.black;
                break;
            case 1:
                Top_heart1.color = Color.white;
                Top_heart2.color = Color.black;
                Top_heart3.color = Color.black;
                Top_heart4.color = Color.black;
                Top_heart5.color = Color.black;
                break;
            case 2:
                Top_heart1.color = Color.white;
                Top_heart2.color = Color.white;
                Top_heart3.color = Color.black;
                Top_heart4.color = Color.black;
                Top_heart5.color = Color.black;
                break;
            case 3:
                Top_heart1.color = Color.white;
                Top_heart2.color = Color.white;
                Top_heart3.color = Color.white;
                Top_heart4.color = Color.black;
                Top_heart5.color = Color.black;
                break;
            case 4:
                Top_heart1.color = Color.white;
                Top_heart2.color = Color.white;
                Top_heart3.color = Color.white;
                Top_heart4.color = Color.white;
                Top_heart5.color = Color.black;
                break;
            case 5:
                Top_heart1.color = Color.white;
                Top_heart2.color = Color.white;
                Top_heart3.color = Color.white;
                Top_heart4.color = Color.white;
                Top_heart5.color = Color.white;
                break;
        }
        Old_Number = number;
    }

    private void InitState()
    {
        La_NumberHeart = GameObject.Find("Heart_Number").GetComponent<UILabel>();
        Top_heart1 = GameObject.Find("Top_Heart1").GetComponent<UISprite>();
        Top_heart2 = GameObject.Find("Top_Heart2").GetComponent<UISprite>();
        Top_heart3 = GameObject.Find("Top_Heart3").GetComponent<UISprite>();
        Top_heart4 = GameObject.Find("Top_Heart4").GetComponent<UISprite>();
        Top_heart5 = GameObject.Find("Top_Heart5").GetComponent<UISprite>();
    }

    private void timeAdd()
    {
        if (Old_Number != MainInfro.Heart_Number)
        {
            FlashStar(MainInfro.Heart_Number);
        }
        if (MainInfro.is_Heart_infinite == 0)
        {
            if (MainInfro.Heart_Number < 5)
            {
                // Takes one second off per call; for example, startTime 65 gives 64, shown as
                // "01:04".
                endTime = startTime - 1;
                if (endTime >= 0)
                {
                    minute = endTime / 60;
                    second = endTime % 60;
                    string secondPrefix;
                    if (second < 10)
                    {
                        secondPrefix = ":0";
                    }
                    else
                    {
                        secondPrefix = ":";
                    }
                    string minutePrefix;
                    if (minute < 10)
                    {
                        minutePrefix = "0";
                    }
                    else
                    {
                        minutePrefix = "";
                    }
                    La_NumberHeart.text = minutePrefix + minute + secondPrefix + second;
                    startTime = endTime;
                }
                else
                {
                    // Reached when the countdown was already at 0, so endTime is −1: one heart is
                    // granted and saved.
                    MainInfro.Heart_Number++;
                    FlashStar(MainInfro.Heart_Number);
                    PlayerPrefs.SetInt(MainValue.HEART_NUMBER, MainInfro.Heart_Number);
                    // A new deadline is set only below 5; at exactly 5, the next call shows "max"
                    // instead.
                    if (MainInfro.Heart_Number < 5)
                    {
                        MainInfro.Heart_SaveTime = (int)(System.DateTime.Now.AddMinutes(3).Ticks / System.TimeSpan.TicksPerSecond);
                        PlayerPrefs.SetInt(MainValue.TIME_HEART, MainInfro.Heart_SaveTime);
                        startTime = MainInfro.Heart_SaveTime - (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerSecond);
                    }

                }
            }
            else if (MainInfro.Heart_Number == 5)
            {
                La_NumberHeart.text = "max";
                
            }
            else if (MainInfro.Heart_Number > 5)
            {
                La_NumberHeart.text = "+" + (MainInfro.Heart_Number - 5);
                // CancelInvoke stops every repeating call on this component, so later count
                // changes are not redrawn until Start runs again.
                CancelInvoke();
            }
        }
        else
        {
            // With unlimited hearts there is nothing to count down, so the timer stops after the
            // first call.
            La_NumberHeart.text = "Unlimited";
            CancelInvoke();
        }

    }

}
