/*
 * Shows the eagle level-select grid, where level numbers start at 10 and array slots start at 0.
 * Start sets the saved "ople" progress to 10 the first time, guarded by the "a" flag, and then
 * unlocks each slot up to it. Update handles Escape, the press highlight, the release that loads a
 * level, and back, in the same way as the crow screen.
 */
using UnityEngine;
public class EagleLevelsScript : MonoBehaviour
{
    public GameObject[] levels;

    Ray ray;
    RaycastHit hit;
    void Start()
    {

        // The "a" flag makes the default of 10 be written only once, so later progress saved in
        // "ople" is not overwritten.
        if (PlayerPrefs.GetInt("a") != 1)
        {
            PlayerPrefs.SetInt("ople", 10);
            PlayerPrefs.SetInt("a", 1);
        }
        int lastUnlocked = PlayerPrefs.GetInt("ople");
        // Level numbers are offset by 10: with ople = 12, i runs 10 to 12 and unlocks levels[0] to
        // levels[2].
        for (int i = 10; i <= lastUnlocked; i++)
        {
            levels[i - 10].GetComponent<SpriteRenderer>().color = Color.white;
            levels[i - 10].GetComponent<BoxCollider>().enabled = true;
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
                    ButtonSelector(hit.collider.name, false);
                    transform.FindChild("bg").gameObject.SetActive(false);
                    transform.FindChild("loading").gameObject.SetActive(true);
                    Application.LoadLevel(hit.collider.name);

                }
                // A back button without the "levels" tag returns to bird selection.
                if (hit.collider.name == "back")
                {
                    ButtonSelector(hit.collider.name, false);
                    Application.LoadLevel("Slectbirds");

                }
               
            }
            // The press greys the hit sprite; the matching release above sets it white again
            // before the scene changes.
            if (Input.GetMouseButtonDown(0))
            {
                ButtonSelector(hit.collider.name, true);
            }
        }

        
    }
    void ButtonSelector(string buttonName, bool pressed)
    {
        // Looks up by name, which needs a unique active object; a collider whose object cannot be
        // found here throws.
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
