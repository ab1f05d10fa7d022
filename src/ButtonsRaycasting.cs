/*
 * Turns taps on in-game buttons into gun actions, pause and resume, scene changes and ad calls.
 * Start caches and shows a Chartboost interstitial, takes the GunHanddle on this same object and
 * requests an AdMob interstitial through Ads_Manager. Each frame Update casts a ray from uicam
 * through the pointer and matches the hit collider's name against fixed button names. It acts only
 * on the frame the mouse button goes down. Pause, resume and reset go through the GAMEStates
 * component on the object assigned to script.
 */
using UnityEngine;
using ChartboostSDK;

public class ButtonsRaycasting : MonoBehaviour
{
    GunHanddle gunHanddle;

    Ray ray;
    RaycastHit hit;
    public Camera uicam;
    public GameObject script;
    Vector3 s;
    bool is2ndcamra;

    void Start()
    {

        Chartboost.cacheInterstitial(CBLocation.Default); Chartboost.showInterstitial(CBLocation.Default); Chartboost.cacheMoreApps(CBLocation.Default);
        s = new Vector3(0.1f, 0.1f, 0);
        // Must be found here; the gunchange and zoom taps call it directly.
        gunHanddle = GetComponent<GunHanddle>();
        
        Ads_Manager.ADMOB_INT_REQUEST();

    }

    void Update()
    {

        // The ray is cast every frame, and only the nearest collider hit is compared, so a
        // collider in front of a button blocks it.
        ray = uicam.ScreenPointToRay(Input.mousePosition);

        if (Physics.Raycast(ray, out hit))
        {
          
            if (hit.collider.name == "gunchange" && Input.GetMouseButtonDown(0))
            {
                gunHanddle.SwitchGun();
            }
            if (hit.collider.name == "rate" && Input.GetMouseButtonDown(0))
            {
                Application.OpenURL("market://details?id=com.dalvotra.birds.hunting.sniper");
            }
            if (hit.collider.name == "zoom" && Input.GetMouseButtonDown(0))
            {
                gunHanddle.Zoom();


            }
            if ((hit.collider.name == "resume") && Input.GetMouseButtonDown(0))
            {
                script.GetComponent<GAMEStates>().ispause(false);
            }
            if ((hit.collider.name == "restart") && Input.GetMouseButtonDown(0))
            {
                script.GetComponent<GAMEStates>().resetvalue();
                // LoadLevel takes effect at the end of the frame, so the interstitial call after
                // it still runs.
                Application.LoadLevel(Application.loadedLevelName);
                Ads_Manager.ShowInterstitial();
            }
            if ((hit.collider.name == "next") && Input.GetMouseButtonDown(0))
            {

                script.GetComponent<GAMEStates>().resetvalue();
                Application.LoadLevel("ManuScene");
                Ads_Manager.ShowInterstitial();
            }

            if ((hit.collider.name == "menu") && Input.GetMouseButtonDown(0))
            {
                Ads_Manager.ShowInterstitial();
                script.GetComponent<GAMEStates>().resetvalue();
                Application.LoadLevel("ManuScene");
            }
            if ((hit.collider.name == "pause") && Input.GetMouseButtonDown(0))
            {
                // Pausing also shows an interstitial; resume only clears the pause.
                script.GetComponent<GAMEStates>().ispause(true);
                Ads_Manager.ShowInterstitial();
            }
        }


    }


}
