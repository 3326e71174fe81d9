/*
 * Drives the main menu. On start it reads the purchased-boost flag to decide whether ads run and
 * whether the remove-ads button stays visible, then hides the quit and rate panels. Each frame it
 * cycles textures on the first tiger model and, after eight seconds, disables an AIsetC component
 * on this object. The button handlers step through the panels in order: ExitGame shows the rate
 * panel, noRate or rateNow replace it with the quit panel, and NoPress restores the main menu and
 * its buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class guimenu : MonoBehaviour
{
    public GameObject Mainmenu;
    public GameObject quitMenu;
    public Button play;
    public Button more;
    public Button rate;
    public Button volumeBtn;
    public Button exit;
    public GameObject rateUs;

    public GameObject[] tiger;
    public  Texture2D[] tigerTexture ;
    float sec;

    public allAds AlladsObj;
    public bool adsOff;
    public GameObject removeAdsButton;
    Color col;
    int i;
    int j;
    int sky;
  

    void Start()
    {
        

        // Get the manager object for all our ads
        adsOff=GameDataExample.IsBoostPurchased;
        AlladsObj = FindObjectOfType(typeof(allAds)) as allAds;

        if (adsOff)
        {
            removeAdsButton.SetActive(false);
        }

        if (!adsOff)
        {
            AlladsObj.showAllAds("entry");
        }
        // Restores normal time so Time.deltaTime advances; both timers in Update depend on it.
        Time.timeScale = 1;
	    play=play.GetComponent<Button>();
	    more=more.GetComponent<Button>();
	    rate=rate.GetComponent<Button>();
	    exit=exit.GetComponent<Button>();
        
	    quitMenu.SetActive(false);
	    rateUs.SetActive (false);
	    volumeBtn = volumeBtn.GetComponent<Button> ();
       
	
    }
	
    public void PlayGame()
    {
        Application.LoadLevel("sceneSelect");

        if (!adsOff)
        {
            AlladsObj.showAllAds("play");
        }
    }

    /// <summary>
    /// Starting at 200, an even value, makes the very first frame apply a texture at once.
    /// </summary>
    public float myTimer=200;
    bool skybox = true;
    void Update()
    {
         // The disable runs on each frame while the floored time is 8, from 8.0 to just under 9.0
         // seconds.
         sec += Time.deltaTime;
         int intSec = Mathf.FloorToInt(sec);
         if(intSec == 8 )
         {
            GetComponent<AIsetC>().enabled = false;
         }  
         
         myTimer += Time.deltaTime;
         int inttimer = Mathf.FloorToInt(myTimer);
         print(inttimer);
         // j lets each even second swap the texture once, and odd seconds re-arm it. i wraps after
         // index 4, so five textures are used in turn. Example: 200.x applies texture 0, 201.x
         // re-arms, and 202.x applies texture 1.
         if (inttimer%2 == 0)
         {
            if(j==0)
            {
                tiger[0].GetComponent<SkinnedMeshRenderer>().material.mainTexture = tigerTexture[i];
                i++;
                j=1;
            }

            if(i==5)
            {
                i=0;
            }
        }

        if(inttimer%2 !=0)
        {
            j=0;
        }
         
    }
   
    public void triggerAudio ()
    {
		// Any non-zero volume counts as on, so this toggles between silence and full volume.
		if (AudioListener.volume > 0) {
			AudioListener.volume = 0;
			volumeBtn.GetComponent<Image>().sprite=Resources.Load<Sprite>("off");
		} 
		else {
			AudioListener.volume = 1;				
			volumeBtn.GetComponent<Image>().sprite=Resources.Load<Sprite>("on");
		}
	}
    
    public void ExitGame()
    {

        // These Button components stay disabled until NoPress or EnableMenuButtons re-enables
        // them.
        Mainmenu.SetActive(false);
        rateUs.SetActive (true);
        play.enabled = false;
        rate.enabled = false;
        more.enabled = false;
        exit.enabled = false;
	    volumeBtn.enabled = false;
    }

    public void NoPress()
    {
	    quitMenu.SetActive (false);
        Mainmenu.SetActive(true);
	    play.enabled = true;
	    rate.enabled = true;
	    more.enabled = true;
	    volumeBtn.enabled = true;
	    exit.enabled = true;
    }


    public void YesPress()
    {
        Application.Quit();
    }

    public void rateWindow()
    {
	    Application.OpenURL("market://details?id=com.solnovik.crocodile.furious");
    }

    public void moreApps()
    {
	    Application.OpenURL (allAds.MORE_APPS_URL);
    }


    public void noRate()
    {
        Mainmenu.SetActive(false);
        rateUs.SetActive (false);
        quitMenu.SetActive (true);
    }

    public void rateNow()
    {
        rateUs.SetActive (false);
        quitMenu.SetActive (true);
    }

    public void EnableMenuButtons()
    {
  
        play.enabled = true;
        rate.enabled = true;
        more.enabled = true;
	    volumeBtn.enabled = true;
        exit.enabled = true;
    }
}
