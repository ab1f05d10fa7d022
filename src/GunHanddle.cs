using UnityEngine;

/// <summary>
/// The guns on the HUD, the sniper scope and the shot. A press on a bird kills it, a press on
/// empty sky misses, and a press on anything else, such as a button, fires nothing.
/// </summary>
public class GunHanddle : MonoBehaviour
{
    public GameObject[] guns;
    public float normalview = 60;
    public float zoomview = 20;
    int gun;
    bool iszoom;

    Ray ray;
    RaycastHit hit;

    void Update()
    {
        if (!GAMEStates.ispauseActive && Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (!Physics.Raycast(ray, out hit))
            {
                FireCountScript.totalfires++;
            }
            else if (hit.collider.tag == "bird")
            {
                FireCountScript.birdkilled++;
                FireCountScript.totalfires++;
                hit.collider.gameObject.SetActive(false);
            }
        }
    }

    public void SwitchGun()
    {
        guns[gun].SetActive(false);
        gun = (gun + 1) % guns.Length;
        guns[gun].SetActive(true);
    }

    public void Zoom()
    {
        iszoom = !iszoom;
        Camera.main.fieldOfView = iszoom ? zoomview : normalview;
    }
}
