/*
 * Runs a skin shop for a tiger model, paid from a score total stored in PlayerPrefs under
 * Totalscore. Update rereads that total and the ownership flags car0 to car8 every frame, so
 * writes from BuySelectedTexture or the rewarded-video reward show on the next frame. textures(no)
 * previews a skin and either saves it as the selection under setTexture when owned or shows the
 * buy button with its price. BuySelectedTexture then charges for the previewed skin and records
 * ownership. A rewarded Unity Ads video adds 1000 to the total when it finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class inappurchase : MonoBehaviour
{
    public GameObject buyButtonObject;

    public static int count=0;
    public Renderer tiger;
    public Texture2D[] tigertexture;
    
    public Text scoretxt;
    public Text Tigerprice;

    /// <summary>
    /// The skin index that BuySelectedTexture acts on. It is set from the saved choice on the first
    /// Update, then by each textures call.
    /// </summary>
    public  int textureNo=0;

    public GameObject watchVideoPanel;

    string car0;
    string car1;
    string car2;
    string setTexture;
    
    int purchasedcar0;
    int purchasedcar1;
    int purchasedcar2;
    int purchasedcar3;
    int purchasedcar4;
    int purchasedcar5;
    int purchasedcar6;
    int purchasedcar7;
    int purchasedcar8;
    int purchasedcar9;
    int purchasedcar10;

    gameplay gpPlay;
    int scorecount;

    void Start()
    {
        // Both panels start hidden; textures and getCoins show them on demand.
        buyButtonObject.SetActive(false);
        watchVideoPanel.SetActive(false);
        gpPlay = FindObjectOfType(typeof(gameplay)) as gameplay;
        scorecount=PlayerPrefs.GetInt("Totalscore");
        
        scorecount=PlayerPrefs.GetInt("Totalscore");
        scoretxt.text = scorecount.ToString();

        purchasedcar0 = PlayerPrefs.GetInt("car0");
        purchasedcar1 = PlayerPrefs.GetInt("car1");
        
            Debug.Log(scorecount);
        scoretxt.text = scorecount.ToString();
        count=0;
  
    }
    /// <summary>
    /// Static, so it outlives scene loads. The saved skin is applied on the first Update after
    /// launch, and later instances skip that step while set stays 1.
    /// </summary>
    public static int set=0;
    void Update()
    {
        if (set==0)
        {
            // A missing key reads as 0, so a new player starts on skin 0. The stored index must be
            // within the length of tigertexture.
            textureNo = PlayerPrefs.GetInt("setTexture");
            print(textureNo);
            tiger.material.mainTexture = tigertexture[textureNo];
            set=1;
        }


        // Reread each frame because BuySelectedTexture and ifVideoWatched write only to
        // PlayerPrefs, not to these fields.
        scorecount=PlayerPrefs.GetInt("Totalscore");
        scoretxt.text = scorecount.ToString();

       // car0 to car8 record ownership of skins 1 to 9, with car(n-1) holding the flag for skin n.
       purchasedcar0 = PlayerPrefs.GetInt("car0");
       purchasedcar1 = PlayerPrefs.GetInt("car1");
       purchasedcar2 = PlayerPrefs.GetInt("car2");
       purchasedcar3 = PlayerPrefs.GetInt("car3");
       purchasedcar4 = PlayerPrefs.GetInt("car4");
       purchasedcar5 = PlayerPrefs.GetInt("car5");
       purchasedcar6 = PlayerPrefs.GetInt("car6");
       purchasedcar7 = PlayerPrefs.GetInt("car7");
       purchasedcar8 = PlayerPrefs.GetInt("car8");
    }

    public void textures(int no)
    {
        print(scorecount);
        textureNo = no;
        
        // Skin 0 is free: it is saved as the selection at once and the buy button is hidden.
        if (textureNo == 0)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            tiger.material.mainTexture = tigertexture[0];
        }

        if (textureNo == 1)
        {
            // The preview texture is applied before any ownership check, so an unowned skin shows
            // on the model while its buy button is up.
            tiger.material.mainTexture = tigertexture[1];
            // The last two checks settle the result. An owned skin hides the button and is saved
            // as the selection; an unowned skin shows the button with the price, whatever the
            // score. Example: with score 4000 and car0 = 0, the button shows $:3000, and buying
            // then succeeds since 4000 >= 3000.
            if (scorecount < 3000 && purchasedcar0==0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:3000";

            }
            
            if  (purchasedcar0==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);

            }
            if (purchasedcar0 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:3000";
            }
        }

        // Prices are 3000 for skin 1 and 5000 for skin 2, then rise by 1000 per skin up to 12000
        // for skin 9. Each branch follows the pattern of skin 1 with its own price and flag.
        if (textureNo == 2)
        {
            tiger.material.mainTexture = tigertexture[2];
            if (scorecount < 5000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:5000";
            }
           if  (purchasedcar1==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);


            }
            
            if (purchasedcar1 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:5000";
            }
        }

        if (textureNo == 3)
        {
            tiger.material.mainTexture = tigertexture[3];
            if (scorecount < 6000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:6000";
            }
            if  (purchasedcar2==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);

            }
            if (purchasedcar2 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:6000";
            }


        }
        if (textureNo == 4)
        {
            tiger.material.mainTexture = tigertexture[4];
            if (scorecount < 7000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:7000";
            }
            if  (purchasedcar3==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);
                
            }
            if (purchasedcar3 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:7000";
            }

        }
        if (textureNo == 5)
        {
            tiger.material.mainTexture = tigertexture[5];
            if (scorecount < 8000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:8000";
            }
            if  (purchasedcar4==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);
               
            }
            if (purchasedcar4 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:8000";
            }
        }
        if (textureNo == 6)
        {
            tiger.material.mainTexture = tigertexture[6];
            if (scorecount < 9000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:9000";
            }
            if  (purchasedcar5==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);
                
            }
            if (purchasedcar5 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:9000";
            }
        }
        if (textureNo == 7)
        {
            tiger.material.mainTexture = tigertexture[7];
            if (scorecount < 10000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:10000";
            }
            if (purchasedcar6==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);
                
            }
            if (purchasedcar6 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:10000";
            }
        }
        if (textureNo == 8)
        {
            tiger.material.mainTexture = tigertexture[8];
            if (scorecount < 11000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:11000";
            }
            if (purchasedcar7==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);
                
            }
            if (purchasedcar7 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:11000";
            }
        }
        // Skin 9 is the last case. Any other index only updates textureNo and leaves the texture,
        // the button and the saved selection unchanged.
        if (textureNo == 9)
        {
            tiger.material.mainTexture = tigertexture[9];
            if (scorecount < 12000 && purchasedcar1==0)
            {
                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:12000";
            }
            if (purchasedcar8==1)
            {
                buyButtonObject.gameObject.SetActive(false);
                PlayerPrefs.SetInt("setTexture", textureNo);
                
            }
            if (purchasedcar8 == 0)
            {

                buyButtonObject.gameObject.SetActive(true);
                Tigerprice.text = "$:12000";
            }
        }

    }

    /// <summary>
    /// At most one branch matches, since textureNo holds a single index. The price is taken from
    /// scorecount as read in the last Update, and the new total, ownership flag and selection are
    /// written to PlayerPrefs. Example: buying skin 4 with a score of 7200 leaves Totalscore at
    /// 200, car3 = 1 and setTexture = 4. With too little score nothing is written and the button
    /// stays up.
    /// </summary>
    public void BuySelectedTexture()
    {
        if (textureNo == 1 && scorecount>=3000 )
        {
            // The selection saved here is the texture already on the model from the preview.
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            // The score check above keeps the stored total from going below zero.
            PlayerPrefs.SetInt("Totalscore", scorecount - 3000);
            PlayerPrefs.SetInt("car0", 1);

        }
        if (textureNo == 2 && scorecount>=5000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 5000);
            PlayerPrefs.SetInt("car1", 1);
    
        }
        if (textureNo == 3 && scorecount>=6000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 6000);
            PlayerPrefs.SetInt("car2", 1);
            
           
        }
        if (textureNo == 4 && scorecount>=7000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 7000);
            PlayerPrefs.SetInt("car3", 1);
           
        }
        if (textureNo == 5 && scorecount>=8000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 8000);
            PlayerPrefs.SetInt("car4", 1);
            
        }
        if (textureNo == 6 && scorecount>=9000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 9000);
            PlayerPrefs.SetInt("car5", 1);
            
        }
        if (textureNo == 7 && scorecount>=10000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 10000);
            PlayerPrefs.SetInt("car6", 1);
            
        }
        if (textureNo == 8 && scorecount>=11000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 11000);
            PlayerPrefs.SetInt("car7", 1);
            
        }
        if (textureNo == 9 && scorecount>=12000)
        {
            buyButtonObject.gameObject.SetActive(false);
            PlayerPrefs.SetInt("setTexture", textureNo);
            PlayerPrefs.SetInt("Totalscore", scorecount - 12000);
            PlayerPrefs.SetInt("car8", 1);
            
        }
    }

    public  void getCoins()
    {
        // Only opens the offer panel; the ad itself starts from watchVideo.
        watchVideoPanel.SetActive(true);
		
    }

    //Video Manager Part
    public void ifVideoWatched()
    {
        // Adds the 1000 reward to the total as of the last Update; the label shows the new value
        // on the next frame.
        PlayerPrefs.SetInt("Totalscore", scorecount + 1000);
        watchVideoPanel.SetActive(false);

    }


    public void ifVideoNotWatched()
    {
        //nothing will happen
    }


    public void watchVideo()
    {
        // The panel closes right after the request, whether or not an ad was ready to show.
        ShowAd("rewardedVideo");
        watchVideoPanel.SetActive(false);
    }

    public void NowatchVideo()
    {
        watchVideoPanel.SetActive(false);
		
    }


    public void ShowAd(string zone="rewardedVideo")
    {
        
        // The callback is set before Show so the result reaches AdCallbackhanler. If the zone is
        // not ready, nothing shows, the callback never runs and no reward is given.
        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhanler;
        if (Advertisement.isReady(zone))
        {
            Advertisement.Show(zone, options);
        }
        
    }
    
    private void AdCallbackhanler(ShowResult result)
    {
        // Only Finished grants the reward; Skipped and Failed log a message and leave the total
        // unchanged.
        switch (result)
        {
            case ShowResult.Finished:
                ifVideoWatched();
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                 ifVideoNotWatched();
                break;
            case ShowResult.Failed:
                Debug.Log("Ad failed");
                 ifVideoNotWatched();
                break;

        }
    }
}
