/*
 * Gates level loading on PlayerPrefs flags: level button n opens only when isLevelCleared{n-1} is
 * 1, and each button's lock icon mirrors that flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{

    public GameObject[] btnLevels;

    // Use this for initialization
    void Start()
    {
        // Setting flag 0 on every start keeps the first level open.
        PlayerPrefs.SetInt("isLevelCleared0", 1);
        init();
    }

    public void levelClicked(string levelButtonName)
    {
        // For example "3" checks isLevelCleared2 and loads Game_Track3; a non-numeric name makes
        // int.Parse throw.
        int num = int.Parse(levelButtonName );
        num--;

        if (PlayerPrefs.GetInt("isLevelCleared" + num) == 1)
        {
            Application.LoadLevel("Game_Track" + levelButtonName);
        }
    }

    public void init()
    {
        int num = 0;

        foreach (GameObject item in btnLevels)
        {
            if (PlayerPrefs.GetInt("isLevelCleared" + num) == 1)
            {
                item.transform.FindChild("LockIcon").GetComponent<Image>().enabled = false;
                Debug.Log("Clear");
            }
            else
            {
                item.transform.FindChild("LockIcon").GetComponent<Image>().enabled = true;
            }
            num++;
        }
    }
}
