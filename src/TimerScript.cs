using UnityEngine;
using UnityEngine.UI;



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
        // Once time reaches 60 the seconds restart from zero and one minute is carried; the
        // fraction past 60 is kept.
        if (intseconds > 59)
        {
            time = time - 60;
            minutes = minutes + 1;
            intseconds = 0;
            intminutes = minutes;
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
        // Whole elapsed seconds: the fraction is dropped, so 0.6 s shows as 0.
        intseconds = (int)time;
        intminutes = minutes;
        SetTimer();
    }
}
