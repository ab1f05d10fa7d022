using UnityEngine;

/// <summary>
/// The level's pause, failed and complete states. It sits on the script object beside
/// FireCountScript, which calls isfailed and iscomplete every frame once they hold.
/// </summary>
public class GAMEStates : MonoBehaviour
{
    public static bool ispauseActive;
    public GameObject pausepanel;
    public GameObject failedpanel;
    public GameObject completepanel;
    // The level-select screens' numbering: crow levels are 0-9 and eagle levels 10-19.
    public int levelno;

    public void ispause(bool paused)
    {
        pausepanel.SetActive(paused);
        ispauseActive = paused;
    }

    public void isfailed()
    {
        failedpanel.SetActive(true);
        ispauseActive = true;
    }

    public void iscomplete()
    {
        completepanel.SetActive(true);
        ispauseActive = true;
        // The picked bird names the key that its level-select screen reads. A bird's last level
        // unlocks nothing, so the key stays inside that screen's levels.
        string key = SelectBirdScript.Birdslected == 1 ? "oplc" : "ople";
        if (levelno % 10 != 9 && PlayerPrefs.GetInt(key) <= levelno)
        {
            PlayerPrefs.SetInt(key, levelno + 1);
        }
    }

    public void resetvalue()
    {
        FireCountScript.birdkilled = 0;
        FireCountScript.totalfires = 0;
        ispauseActive = false;
    }
}
