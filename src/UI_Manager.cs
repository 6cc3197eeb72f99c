using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class UI_Manager : MonoBehaviour
{
    public GoogleAnalyticsV4 googleAnalytics;
    public GameObject Panel_Pause;
    public GameObject Panel_In_Game_UI;
    public GameObject Panel_Level_Failed;
    public GameObject Panel_Level_Completed;
    public GameObject Panel_Gizmos;
    public GameObject Loading_Screen;
    public Text T_Level_Failed;
    public Text T_Level_Completed;
    int Full_Credits = 0;
    int Half_Credits = 0;
    int Level_Credits = 0;
    public Text T_Total_Credits;
    public Text T_Level_Credits;
    int Total_Credits = 0;
    public Camera_Rotation CR;
    public Transform Cam_Parent;
    int Max_Shots = 20;
    public Text T_Shots_Left;
    [HideInInspector]public int Shots_Left = 0;
    public Level_Details LD;
    public int Selected_Level;
    public Extra_Tracking ET;

    //Level Completed Actions
    public GameObject Button_Next;
    public GameObject prompt_new_levels;
    public GameObject PoupRateUs;

    public Transform MG1, MG2, MG3;

    public int LevelsPlayedTotal;


    void Start()
    {
        ET = GetComponent<Extra_Tracking>();

        Selected_Level = PlayerPrefs.GetInt("Selected_Level", 1);
                       
        Invoke("Load_Level_Details", 0.2f);

        Panel_In_Game_UI.SetActive(false);
        Panel_Level_Failed.SetActive(false);
        Panel_Level_Completed.SetActive(false);
        Panel_Pause.SetActive(false);
        Loading_Screen.SetActive(false);
        Panel_Gizmos.SetActive(false);

        Time.timeScale = 1f;

        Total_Credits = PlayerPrefs.GetInt("Credits", 0);

        PoupRateUs.SetActive(false);

        if (Selected_Level == 75)
        {
            Button_Next.SetActive(false);
        }

        LevelsPlayedTotal = PlayerPrefs.GetInt("Levels_Played", 0);

        if (LevelsPlayedTotal >= 75)
        {            
            MG1.localPosition = new Vector3(0f, MG1.localPosition.y, MG1.localPosition.z);
            MG2.localPosition = new Vector3(0f, MG2.localPosition.y, MG2.localPosition.z);
            MG3.localPosition = new Vector3(0f, MG3.localPosition.y, MG3.localPosition.z);
        }
    }

    void Load_Level_Details()
    {
        Full_Credits = LD.Full_Credits;
        Half_Credits = LD.Half_Credits;
        int play = PlayerPrefs.GetInt("Levels_Played", 0);

        if (play < Selected_Level) //If Played, get half credits else get full
        {
            print("First Attempt");
            Level_Credits = Full_Credits;
        }
        else
        {
            print("Not First Attempt");
            Level_Credits = Half_Credits;
        }

        Max_Shots = LD.Max_Hits + 1;
        Shots_Left = Max_Shots;
    }



    void Enable_Gizmos()
    {
        Panel_Gizmos.SetActive(true);
    }

    private void Update()
    {       
#if UNITY_EDITOR
        // Editor-only keys to try the level result panels.
        if(Input.GetKeyUp(KeyCode.Space))
        {
            Open_Panel_Level_Completed();
        }
        else if (Input.GetKeyUp(KeyCode.F))
        {
            Open_Panel_Level_Failed();
        }
#endif


        T_Shots_Left.text = "Shots Remaining : " + Shots_Left.ToString();
    }

    //Pause Buttons
    public void On_Click_Pause()
    {
        Ad.Show_Banner();

        Panel_Gizmos.SetActive(false);

        Time.timeScale = 0f;

        Panel_Pause.SetActive(true);
        Panel_In_Game_UI.SetActive(false);

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Button Hit").SetEventAction("Pause"));
    }

    public void On_Click_Resume()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(true);

        Time.timeScale = 1f;

        Panel_Pause.SetActive(false);
        Panel_In_Game_UI.SetActive(true);       
    }

    public void On_Click_Restart()
    {     
        Ad.Hide_Banner();

        Panel_Gizmos.SetActive(false);

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Pause Buttons").SetEventAction("Restart Level " + Selected_Level));

        Time.timeScale = 1f;

        FindObjectOfType<Loading_Manager>().Load_Level(SceneManager.GetActiveScene().buildIndex, 0.1f, true, true);
    }

    public void On_Click_Main_Menu()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(false);

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Pause Buttons").SetEventAction("Main Menu from Level " + Selected_Level));

        Time.timeScale = 1f;

        Loading_Screen.SetActive(true);
        
        FindObjectOfType<Loading_Manager>().Load_Level(1, 0.1f, false, true);
    }



    //Level Fail And Level Completed Buttons
    public void On_Click_Next_Level()
    {
        PlayerPrefs.SetInt("Selected_Level", Selected_Level + 1);
        PlayerPrefs.Save();

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Pause Buttons").SetEventAction("Next from Level " + Selected_Level));

        On_Click_Restart();
    }

    public void On_Click_More_Games(string EventName)
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("More Games Click").SetEventAction(EventName));
    }

    public void On_Click_Store()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(false);

        Time.timeScale = 1f;

        FindObjectOfType<Loading_Manager>().Load_Level(2, 0.1f, false, true);

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Pause Buttons").SetEventAction("Store from Level " + Selected_Level));

    }

    public void On_Click_Remove_Ads()
    {
        FindObjectOfType<Unity_IAP>().BuyNoAds();
    }

    public void On_Click_Purchase_All_Levels()
    {
        FindObjectOfType<Unity_IAP>().BuyAllLevels();
    }


    public void Open_Panel_Level_Failed()
    {
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Level Result").SetEventAction("Level " + Selected_Level +" Fail"));


        Ad.Show_Banner();

        Panel_Gizmos.SetActive(false);

        Panel_Level_Failed.SetActive(true);
        
        Panel_In_Game_UI.SetActive(false);

        T_Level_Failed.text = "Level " + Selected_Level.ToString() + " Fail";
    }

    public void Open_Panel_Level_Completed()
    {
        
        if (PlayerPrefs.GetString("Rating_Response", "none") == "none" || PlayerPrefs.GetString("Rating_Response", "none") == "maybe")
        {
            if (Selected_Level == 8)
            {
                if (PlayerPrefs.GetInt("RaeteUs_Shown_8", 0) == 0)
                {
                    PlayerPrefs.SetInt("RaeteUs_Shown_8", 1);
                    PlayerPrefs.Save();
                    PoupRateUs.SetActive(true);
                }
                else
                {
                    Ad.Show_Banner();
                }
            }
            else if (Selected_Level == 18)
            {
                if (PlayerPrefs.GetInt("RaeteUs_Shown_18", 0) == 0)
                {
                    PlayerPrefs.SetInt("RaeteUs_Shown_18", 1);
                    PlayerPrefs.Save();
                    PoupRateUs.SetActive(true);
                }
                else
                {
                    Ad.Show_Banner();
                }
            }
            else if (Selected_Level == 27)
            {
                if (PlayerPrefs.GetInt("RaeteUs_Shown_27", 0) == 0)
                {
                    PlayerPrefs.SetInt("RaeteUs_Shown_27", 1);
                    PlayerPrefs.Save();
                    PoupRateUs.SetActive(true);
                }
                else
                {
                    Ad.Show_Banner();
                }
            }
            else if (Selected_Level == 36)
            {
                if (PlayerPrefs.GetInt("RaeteUs_Shown_36", 0) == 0)
                {
                    PlayerPrefs.SetInt("RaeteUs_Shown_36", 1);
                    PlayerPrefs.Save();
                    PoupRateUs.SetActive(true);
                }
                else
                {
                    Ad.Show_Banner();
                }
            }
            else if (Selected_Level == 45)
            {
                if (PlayerPrefs.GetInt("RaeteUs_Shown_45", 0) == 0)
                {
                    PlayerPrefs.SetInt("RaeteUs_Shown_45", 1);
                    PlayerPrefs.Save();
                    PoupRateUs.SetActive(true);
                }
                else
                {
                    Ad.Show_Banner();
                }
            }
            else if (Selected_Level == 66)
            {
                if (PlayerPrefs.GetInt("RaeteUs_Shown_66", 0) == 0)
                {
                    PlayerPrefs.SetInt("RaeteUs_Shown_66", 1);
                    PlayerPrefs.Save();
                    PoupRateUs.SetActive(true);
                }
                else
                {
                    Ad.Show_Banner();
                }
            }
            else if (Selected_Level == 75)
            {
                if (PlayerPrefs.GetInt("RaeteUs_Shown_75", 0) == 0)
                {
                    PlayerPrefs.SetInt("RaeteUs_Shown_75", 1);
                    PlayerPrefs.Save();
                    PoupRateUs.SetActive(true);
                }
                else
                {
                    Ad.Show_Banner();
                }
            }
            else
            {
                Ad.Show_Banner();
            }
        }
        else
        {
            Ad.Show_Banner();

            
        }

        
        ET.OnCompleting();

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Level Result").SetEventAction("Level " + Selected_Level + " Complete"));
        Panel_Gizmos.SetActive(false);

        int play = PlayerPrefs.GetInt("Levels_Played", 0);

        if (play < Selected_Level)
        {
            PlayerPrefs.SetInt("Levels_Played", Selected_Level);
            PlayerPrefs.Save();
        }

        Total_Credits += Level_Credits;

        PlayerPrefs.SetInt("Credits", Total_Credits);
        PlayerPrefs.Save();

        if (Selected_Level == 75)
        {
            prompt_new_levels.SetActive(true);
            T_Level_Completed.text = "Level " + Selected_Level + " Completed";
        }
        else
        {
            prompt_new_levels.SetActive(false);
            T_Level_Completed.text = "Level " + Selected_Level + " Completed";
        }

        

        T_Level_Credits.text = "Level Credits +" + Level_Credits.ToString();
        T_Total_Credits.text = "Total Credits : " + Total_Credits.ToString();
        Panel_Level_Completed.SetActive(true);
        Panel_In_Game_UI.SetActive(false);

        Invoke("Stop_Replay", 1f);
    }

    void Stop_Replay()
    {
        Camera.main.GetComponent<Replay_System>().Stop_Recording_Replay();
    }

    void Enable_Camera_Rotation()
    {
        GameObject.FindWithTag("Ball_Follow").GetComponent<Camera_Rotation>().enabled = true;
    }

    public void Track_levels_yes()
    {
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Need More Levels").SetEventAction("Yes"));
    }

    public void Track_levels_no()
    {
        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Need More Levels").SetEventAction("No"));
    }

    //Rate Us
    public void OnRateUS_Yes()
    {
        PoupRateUs.SetActive(false);
        PlayerPrefs.SetString("Rating_Response", "done");
        PlayerPrefs.Save();

        Ad.Show_Banner();

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Rate Us Response").SetEventAction("Yes I Will"));

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.MiniGolfEldoradoGolfCourse");
    }

    public void OnRateUS_NeverAsk()
    {
        PoupRateUs.SetActive(false);
        PlayerPrefs.SetString("Rating_Response", "deny");
        PlayerPrefs.Save();

        Ad.Show_Banner();

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Rate Us Response").SetEventAction("Never Ask"));
    }

    public void OnRateUS_NotNow()
    {
        PoupRateUs.SetActive(false);
        PlayerPrefs.SetString("Rating_Response", "maybe");
        PlayerPrefs.Save();

        Ad.Show_Banner();

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Rate Us Response").SetEventAction("May Be Later"));
    }


    public void Continue_From_Level_Fail()
    {
        Ad.Hide_Banner();
        Panel_Gizmos.SetActive(true);
        Panel_Level_Failed.SetActive(false);

        Panel_In_Game_UI.SetActive(true);

        Shots_Left += 3;

        GetComponent<Input_Control>().ContinueAfterFail = true;

        googleAnalytics.LogEvent(new EventHitBuilder().SetEventCategory("Button Hit").SetEventAction("Continue with 3 shots"));
    }

    public void Show_Ad_For_Continue()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions
            {
                resultCallback = Give_Free_Shots_Continue
            };

            Advertisement.Show("rewardedVideo", options);
        }
    }

    void Give_Free_Shots_Continue(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Continue_From_Level_Fail();
                break;

            case ShowResult.Failed:
                break;

            case ShowResult.Skipped:
                break;
        }
    }
}
