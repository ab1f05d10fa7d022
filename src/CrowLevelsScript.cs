/*
 * Shows the crow level-select grid and loads the level that is tapped. Start unlocks the entries
 * from index 0 up to the saved "oplc" value by whitening their sprites and enabling their
 * colliders. Update sends Escape back to the menu and raycasts from the main camera. A press greys
 * the sprite that was hit, and a release either loads the scene named after a "levels"-tagged
 * collider or goes back to Slectbirds.
 */
using UnityEngine;
public class CrowLevelsScript : MonoBehaviour
{
    public GameObject[] levels;

    Ray ray;
    RaycastHit hit;
    void Start()
    {
        // A missing key reads as 0, so index 0 is always unlocked; with oplc = 2, levels[0] to
        // levels[2] open. The value must stay below levels.Length.
        int lastUnlocked = PlayerPrefs.GetInt("oplc");
        for (int i = 0; i <= lastUnlocked; i++)
        {
            levels[i].GetComponent<SpriteRenderer>().color = Color.white;
            levels[i].GetComponent<BoxCollider>().enabled = true;
        }

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel("ManuScene");
        }
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit))
        {

            if (Input.GetMouseButtonUp(0))
            {
                if (hit.collider.tag == "levels")
                {
                    ButtonSelector(hit.collider.name,false);
                    transform.FindChild("bg").gameObject.SetActive(false);
                    transform.FindChild("loading").gameObject.SetActive(true);
                    // Each level button's GameObject name must equal the scene name it loads.
                    Application.LoadLevel(hit.collider.name);

                }
                if (hit.collider.name == "back")
                {
                    ButtonSelector(hit.collider.name, false);
                    Application.LoadLevel("Slectbirds");

                }
               
    }
            // Checked after the release branch, so a press greys any hit collider, even one that
            // is not a button.
            if (Input.GetMouseButtonDown(0))
            {
                ButtonSelector(hit.collider.name, true);
            }
        }

        
    }
    void ButtonSelector(string buttonName,bool pressed)
    {
        // GameObject.Find returns the first active object with this name, so button names must be
        // unique in the scene.
        SpriteRenderer sp = GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
        if (pressed)
        {
            sp.color = Color.gray;
        }
        
        else
        {
            sp.color = Color.white;
        }
    }
}
