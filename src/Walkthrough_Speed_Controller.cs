/*
 * Cycles the sibling SplineAnimator's speed through normal, double and half of a base speed
 * derived from the selected level, and swaps the button sprite to match. Awake sets the base, and
 * Start re-reads it after 0.5 s and applies the first step, which is normal.
 */
using UnityEngine;
using UnityEngine.UI;

public class Walkthrough_Speed_Controller : MonoBehaviour
{
    public Image Button_Speed;

    public Sprite Speed_Normal, Speed_Double, Speed_Half;

    int Speed_Type = 0;

    float Current_Speed;

    float New_Speed;

    public float Level_Num;

    void Awake()
    {
        Level_Num = PlayerPrefs.GetInt("Selected_Level", 1);      
        
        // The base drops 0.0013 per level, so level 1 gives 0.1187 and level 50 gives 0.055.
        Current_Speed = GetComponent<SplineAnimator>().speed = 0.12f - (Level_Num * 0.0013f);
    }

    void Start()
    {        
        Speed_Type = 0;
        Invoke("Get_Speed", 0.5f);
    }

    void Get_Speed()
    {
        Current_Speed = GetComponent<SplineAnimator>().speed;

        Apply_Next_Speed();
    }



    public void Apply_Next_Speed()
    {
        // The order is 0 to normal, 1 to double, 2 to half, then back again. Because Get_Speed
        // already applies normal once, the first press gives double.
        if(Speed_Type == 1)
        {
            Speed_Type = 2;
            Apply_Speed_Double();
        }
        else if(Speed_Type == 2)
        {
            Speed_Type = 0;
            Apply_Speed_Half();
        }
        else
        {
            Speed_Type = 1;
            Apply_Speed_Normal();
        }
    }

    void Apply_Speed_Normal()
    {        
        New_Speed = Current_Speed;
        Button_Speed.sprite = Speed_Normal;

        GetComponent<SplineAnimator>().speed = New_Speed;
    }

    void Apply_Speed_Half()
    {        
        // Half and double both scale Current_Speed, not New_Speed, so repeated presses never
        // compound.
        New_Speed = Current_Speed * 0.5f;
        Button_Speed.sprite = Speed_Half;

        GetComponent<SplineAnimator>().speed = New_Speed;
    }

    void Apply_Speed_Double()
    {        
        New_Speed = Current_Speed * 2;
        Button_Speed.sprite = Speed_Double;

        GetComponent<SplineAnimator>().speed = New_Speed;
    }


}
