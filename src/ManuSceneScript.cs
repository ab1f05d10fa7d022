/*
 * Main menu: shows a Chartboost interstitial on start and handles the play and more buttons. A
 * press greys the button that was hit. A release on play shows the load object and opens bird
 * selection, and a release on more opens Chartboost's more-apps page.
 */
using UnityEngine;
using ChartboostSDK;

public class ManuSceneScript : MonoBehaviour
{
    RaycastHit hit;
    Ray ray;
    public GameObject load;

    void Start()
    {
        Chartboost.cacheInterstitial(CBLocation.Default); Chartboost.showInterstitial(CBLocation.Default);
    }

    void Update()
    {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {

            if (Input.GetMouseButtonUp(0))
            {
                if (hit.collider.name == "play")
                {
                    ButtonSelector(hit.collider.name, false);
                    // Activated before LoadLevel, so it is visible while the next scene loads.
                    load.SetActive(true);
                    Application.LoadLevel("Slectbirds");
                }
                else if (hit.collider.name == "more")
                {
                    ButtonSelector(hit.collider.name, false);
                    Chartboost.showMoreApps(CBLocation.Default);
                }
               
            }
            // Runs after the release check, so the grey tint applies to any collider that is hit.
            if (Input.GetMouseButtonDown(0))
            {
                ButtonSelector(hit.collider.name, true);
            }
        }
    }
    /// <summary>
    /// Tints the named object's sprite grey when pressed and white when released.
    /// </summary>
    void ButtonSelector(string buttonName, bool pressed)
    {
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
