/*
 * After 0.3 s, reads the saved Solution_Number, which defaults to 1, and shows the button for the
 * other solution. For any value other than 1 it also hides Child_Water and spawns a separate
 * Water_Only copy 0.1 s later. The setters only save the choice and hide their button, and the
 * choice takes effect when Start runs again.
 */
using UnityEngine;

public class Water_Solutions : MonoBehaviour
{
    public GameObject Button_Sol_1;
    public GameObject Button_Sol_2;
    public GameObject Water_Only;
    public GameObject Child_Water;

    // Start is called before the first frame update
    void Start()
    {
        Invoke("Check_Solution", 0.3f);
    }

    void Check_Solution()
    {
        if (PlayerPrefs.GetInt("Solution_Number", 1) == 1)
        {
            Button_Sol_2.SetActive(true);
            Button_Sol_1.SetActive(false);
        }
        else
        {
            Button_Sol_2.SetActive(false);
            Button_Sol_1.SetActive(true);
            Child_Water.SetActive(false);

            Invoke("Load_Water", 0.1f);
        }
    }

    void Load_Water()
    {
        // No position or parent is given, so the copy uses the prefab's own transform.
        Instantiate(Water_Only);
    }

    public void Set_Solution_1()
    {        
        Button_Sol_1.SetActive(false);
        PlayerPrefs.SetInt("Solution_Number", 1);
        PlayerPrefs.Save();
    }

    
    public void Set_Solution_2()
    {        
        Button_Sol_2.SetActive(false);
        PlayerPrefs.SetInt("Solution_Number", 2);
        PlayerPrefs.Save();
    }
}
