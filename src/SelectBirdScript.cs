/*
 * Lets the player choose a crow or an eagle and load that bird's level. Each frame, Update
 * raycasts from the mouse, turns the hit sprite gray on press and white on release. A release on
 * an arrow swaps which bird and arrow are visible. A release on "select" or "back" loads a scene.
 */
using UnityEngine;
using ChartboostSDK;

public class SelectBirdScript : MonoBehaviour {
	private Ray ray;
	private RaycastHit hit;
	public GameObject crow;
	public GameObject eagle;
	public GameObject left;
	public GameObject right;
	/// <summary>
	/// Static, so the choice (1 for crow, 2 for eagle) outlives this instance; Start resets it to
	/// 1.
	/// </summary>
	public static int Birdslected = 1;

	// Use this for initialization
	void Start () 
	{
		Birdslected = 1;
		Chartboost.showInterstitial(CBLocation.Default);
		Chartboost.cacheMoreApps(CBLocation.Default);
		Ads_Manager.ADMOB_INT_REQUEST();
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel ("ManuScene");
		}
		ray=Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			if(Input.GetMouseButtonUp(0))
			{
				if(hit.collider.gameObject==left)
				{
					ButtonSelector(hit.collider.name,false);
					crow.SetActive(true);
					eagle.SetActive(false);
					left.SetActive(false);
					right.SetActive(true);
					Birdslected=1;
				}
				if(hit.collider.gameObject==right)
				{
					ButtonSelector(hit.collider.name,false);
					crow.SetActive(false);
					eagle.SetActive(true);
					right.SetActive(false);
					left.SetActive(true);
					Birdslected=2;
				}
				if(hit.collider.name=="select")
				{
					ButtonSelector(hit.collider.name,false);
					// Loads the crow scene for 1 and the eagle scene for 2; any other value loads
					// nothing.
					if(Birdslected==1)
					{
						Application.LoadLevel("CrowLevelScene");
					}
					if(Birdslected==2)
					{
						Application.LoadLevel("EagleLevelScene");
					}

				}
				if(hit.collider.name=="back")
				{
					ButtonSelector(hit.collider.name,false);
					Application.LoadLevel("MAnuScene");
					Ads_Manager.ShowInterstitial();
				}
			}
			if(Input.GetMouseButtonDown(0))
			{
				ButtonSelector(hit.collider.name,true);
			}
			
		}
	
	}
	void ButtonSelector(string buttonName,bool pressed)
	{
		// Finds the sprite by the hit collider's name, so the button's object must have that name
		// and a SpriteRenderer.
		SpriteRenderer sp=GameObject.Find(buttonName).GetComponent<SpriteRenderer>();
		if(pressed)
		{
			sp.color=Color.gray;
		}
		else
		{
			sp.color=Color.white;
		}
	}

}
