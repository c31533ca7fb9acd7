using UnityEngine;
using UnityEngine.UI;
using System;



public class TimerScript : MonoBehaviour {

    //sets the text component in the editor to new variable
    [SerializeField]
    private Text text;

    //create a time string
    string TimeString;

    int minutes; //created minutes
    float time; //time in float

    int intminutes;
    int intseconds;

    void Start()
    {
        minutes = 0;
        time = 0.0f;
    }

    void SetTimer()
    {
        // Once time reaches 59.5 it rounds to 60. The seconds then restart from zero and one
        // minute is carried.
        if (intseconds > 59)
        {
            time = 0;
            minutes = minutes + 1;
            intseconds = 0;
        }

        // Pads each part to two digits, e.g. 3 min 7 s gives "03:07". Minutes of 100 or more print
        // in full.
        if (intseconds < 10 && intminutes < 10)
        {
            TimeString = "0" + intminutes + ":" + "0" + intseconds;
        }

        else if (intseconds < 10 && intminutes >= 10)
        {
            TimeString = intminutes + ":" + "0" + intseconds;
        }

        else if (intseconds >= 10 && intminutes < 10)
        {
            TimeString = "0" + intminutes + ":" + intseconds;
        }

        else if (intseconds >= 10 && intminutes >= 10)
        {
            TimeString = intminutes + ":" + intseconds;
        }
        
        text.text = TimeString;
    }

    void Update()
    {
        time = time +  Time.deltaTime;
        // Convert.ToInt16 rounds to the nearest value with ties to even instead of truncating, so
        // 0.6 s shows as 1.
        intseconds = Convert.ToInt16(time);
        intminutes = Convert.ToInt16(minutes);
        SetTimer();
    }
}
