using System.Collections;
using System.Collections.Generic;
using System.Xml; 
using UnityEngine;

public class LoadPlistData : MonoBehaviour
{
    
    Dictionary<string, string> obj;
    private bool isServerFileAvailable = false;

    public TextAsset androidXmlDataFile;
    public TextAsset iosXmlDataFile;
    public string iosLinkXML; 
    public string androidLinkXML;
    public bool isLocalXML;

    string url = string.Empty;         
    void Awake()
    {        
        DontDestroyOnLoad(this);
    }

    void Start()
    {   
        if(isLocalXML)
        loadXML(string.Empty);
        else
        GetLevel(); 
    }

    void loadXML(string text)
    { 
        XmlDocument levelsXMLDoc = new XmlDocument();
        levelsXMLDoc.XmlResolver = null;

        if(isServerFileAvailable)
        {
            try { levelsXMLDoc.LoadXml(text); }
            catch (XmlException) { isServerFileAvailable = false; }
        }
        if(!isServerFileAvailable)
        {        
            #if UNITY_ANDROID
            levelsXMLDoc.LoadXml(androidXmlDataFile.text);  
            Debug.Log("////////  local file open");   
            #elif UNITY_IPHONE
                levelsXMLDoc.LoadXml(iosXmlDataFile.text);         
            #endif                         
        }

        XmlNodeList allDict = levelsXMLDoc.GetElementsByTagName("dict");

        for (int i = 0; i < allDict.Count; i++)
        {        
            XmlNode dictNode = allDict[i];
            XmlNodeList levelcontent = dictNode.ChildNodes;
            
            obj = new Dictionary<string, string>();

            if (levelcontent[0].InnerText == "Amazon")
            {
                StoreAdConstantsValues(dictNode.ChildNodes);
            }          
            else if (levelcontent[0].InnerText == "adsOnVersion")
            {
                StoreSetupValues(dictNode.ChildNodes);
            }      
            else if (levelcontent[0].InnerText == "Chartboost")
            {
                StoreAdConstantsValues(dictNode.ChildNodes);
            }          
            else if (levelcontent[0].InnerText == "adsOnVersion")
            {
                StoreSetupValues(dictNode.ChildNodes);
            }    
            else if (levelcontent[0].InnerText == "allLevels")
            {
            } 
        }
        Instantiate(Resources.Load("AdsManager/adsManager"));
        Application.LoadLevel("MainMenuScene"); 
    }

    public void GetLevel() 
    {            
        #if UNITY_IPHONE
        WWW www = new WWW(iosLinkXML);
        #else
        WWW www = new WWW(androidLinkXML); 
        #endif
        StartCoroutine(WaitForRequest(www));
    }

    IEnumerator WaitForRequest(WWW www) 
    {
        yield return www;        
        if (www.error == null)
        {
            Debug.Log("WWW Ok, yippyyy!: "+www.text);            
            isServerFileAvailable = true;
            loadXML(www.text); 

        } 
        else 
        {
            isServerFileAvailable = false;
            Debug.Log("WWW Error --> " + www.error);            
            loadXML(string.Empty);
        }
         Application.LoadLevel("MainMenuScene"); 
    }

    void bannerSetupValues(int i, XmlNodeList values)
    {          

        if (values[0].InnerText == "OnBecomeActive")
        { 
            XmlNodeList bannerOnBecomeActive = values[1].ChildNodes;
            AdConstants.bOnBecomeActiveApplovin = bannerOnBecomeActive[1].InnerText;
            AdConstants.bOnBecomeActiveAdmob = bannerOnBecomeActive[3].InnerText;
            AdConstants.bOnBecomeActiveAmazon = bannerOnBecomeActive[5].InnerText;
             AdConstants.bOnBecomeActiveShowAfterCount = float.Parse(bannerOnBecomeActive[7].InnerText);
        }

        if (values[2].InnerText == "OnCharacterSelection")
        {          
            
        }

        if (values[4].InnerText == "OnCoinShop")
        {         
            
        }

        if (values[6].InnerText == "OnGameover")
        {          

            XmlNodeList bannerOnGameover = values[7].ChildNodes;
            AdConstants.bOnGameoverApplovin = bannerOnGameover[1].InnerText;
            AdConstants.bOnGameoverAdmob = bannerOnGameover[3].InnerText;
            AdConstants.bOnGameoverAmazon = bannerOnGameover[5].InnerText;
            AdConstants.bOnGameoverShowAfterCount = float.Parse(bannerOnGameover[7].InnerText);
 
        }

        if (values[8].InnerText == "OnLevelsMenu")
        {

            XmlNodeList bannerOnLevelsMenu = values[9].ChildNodes;

            AdConstants.bOnLevelsMenuApplovin = bannerOnLevelsMenu[1].InnerText;
            AdConstants.bOnLevelsMenuAdmob = bannerOnLevelsMenu[3].InnerText;
            AdConstants.bOnLevelsMenuAmazon = bannerOnLevelsMenu[5].InnerText;
             AdConstants.bOnLevelsMenuShowAfterCount = float.Parse(bannerOnLevelsMenu[7].InnerText);
 
        }

        if (values[10].InnerText == "OnMainMenu")
        {
            XmlNodeList bannerOnMainMenu = values[11].ChildNodes;
            AdConstants.bOnMainMenuApplovin = bannerOnMainMenu[1].InnerText;
            AdConstants.bOnMainMenuAdmob = bannerOnMainMenu[3].InnerText;
            AdConstants.bOnMainMenuAmazon = bannerOnMainMenu[5].InnerText;
            AdConstants.bOnMainMenuShowAfterCount = float.Parse(bannerOnMainMenu[7].InnerText);
 
        }

        if (values[12].InnerText == "OnPauseMenu")
        {

            XmlNodeList bannerOnPauseMenu = values[13].ChildNodes;

            AdConstants.bOnPauseApplovin = bannerOnPauseMenu[1].InnerText;
            AdConstants.bOnPauseAdmob = bannerOnPauseMenu[3].InnerText;
            AdConstants.bOnPauseAmazon = bannerOnPauseMenu[5].InnerText;
              AdConstants.bOnPauseShowAfterCount = float.Parse(bannerOnPauseMenu[7].InnerText);
        }  
        

        if (values[14].InnerText == "OnPlaying")
        {

            XmlNodeList bannerOnPlaying = values[15].ChildNodes;

            AdConstants.bOnPlayingApplovin = bannerOnPlaying[1].InnerText;
            AdConstants.bOnPlayingAdmob = bannerOnPlaying[3].InnerText;
            AdConstants.bOnPlayingAmazon = bannerOnPlaying[5].InnerText;
             AdConstants.bOnPlayingShowAfterCount = float.Parse(bannerOnPlaying[7].InnerText);
 
        }
         
    }


    void interstitalSetupValues(int i,XmlNodeList values)
    {          

        if (values[0].InnerText == "OnBecomeActive")
        { 
            XmlNodeList intrstitalOnBecomeActive = values[1].ChildNodes;

            AdConstants.fOnBecomeActiveApplovin = intrstitalOnBecomeActive[1].InnerText;
            AdConstants.fOnBecomeActiveChartbhoost = intrstitalOnBecomeActive[3].InnerText;
            AdConstants.fOnBecomeActiveChartbhoostVideoAd = intrstitalOnBecomeActive[5].InnerText;
            AdConstants.fOnBecomeActiveAmazonFullScreen = intrstitalOnBecomeActive[7].InnerText;
            AdConstants.fOnBecomeActiveAdmobFullScreen  = intrstitalOnBecomeActive[9].InnerText;
            AdConstants.fOnBecomeActiveVungleVideo = intrstitalOnBecomeActive[11].InnerText;
            AdConstants.fOnBecomeActivePlayhaven = intrstitalOnBecomeActive[13].InnerText;
            AdConstants.fOnBecomeActiveUnityAdVideo = intrstitalOnBecomeActive[15].InnerText;
            AdConstants.fOnBecomeActiveAdColonyVideo = intrstitalOnBecomeActive[17].InnerText;
            AdConstants.fOnBecomeActiveShowAfterCount = float.Parse(intrstitalOnBecomeActive[19].InnerText);
        }

        if (values[2].InnerText == "OnCharacterSelection")
        {          
            
        }

        if (values[4].InnerText == "OnCoinShop")
        {         
            
        }

        if (values[6].InnerText == "OnGameover")
        {       
            XmlNodeList intrstitalOnGameover = values[7].ChildNodes;

            AdConstants.fOnGameoverApplovin = intrstitalOnGameover[1].InnerText;
            AdConstants.fOnGameoverChartbhoost = intrstitalOnGameover[3].InnerText;
            AdConstants.fOnGameoverChartbhoostVideoAd = intrstitalOnGameover[5].InnerText;
            AdConstants.fOnGameoverAmazonFullScreen = intrstitalOnGameover[7].InnerText;
            AdConstants.fOnGameoverAdmobFullScreen  = intrstitalOnGameover[9].InnerText;
            AdConstants.fOnGameoverVungleVideo = intrstitalOnGameover[11].InnerText;
            AdConstants.fOnGameoverPlayhaven = intrstitalOnGameover[13].InnerText;
            AdConstants.fOnGameoverUnityAdVideo = intrstitalOnGameover[15].InnerText;
            AdConstants.fOnGameoverAdColonyVideo = intrstitalOnGameover[17].InnerText;
            AdConstants.fOnGameoverShowAfterCount = float.Parse(intrstitalOnGameover[19].InnerText);
        }

        if (values[8].InnerText == "OnLevelsMenu")
        {          
            XmlNodeList intrstitalOnLevelsMenu = values[9].ChildNodes;

            AdConstants.fOnLevelsMenuApplovin = intrstitalOnLevelsMenu[1].InnerText;
            AdConstants.fOnLevelsMenuChartbhoost = intrstitalOnLevelsMenu[3].InnerText;
            AdConstants.fOnLevelsMenuChartbhoostVideoAd = intrstitalOnLevelsMenu[5].InnerText;
            AdConstants.fOnLevelsMenuAmazonFullScreen = intrstitalOnLevelsMenu[7].InnerText;
            AdConstants.fOnLevelsMenuAdmobFullScreen  = intrstitalOnLevelsMenu[9].InnerText;
            AdConstants.fOnLevelsMenuVungleVideo = intrstitalOnLevelsMenu[11].InnerText;
            AdConstants.fOnLevelsMenuPlayhaven = intrstitalOnLevelsMenu[13].InnerText;
            AdConstants.fOnLevelsMenuUnityAdVideo = intrstitalOnLevelsMenu[15].InnerText;
            AdConstants.fOnLevelsMenuAdColonyVideo = intrstitalOnLevelsMenu[17].InnerText;
            AdConstants.fOnLevelsMenuShowAfterCount = float.Parse(intrstitalOnLevelsMenu[19].InnerText);
            Debug.Log("BRINOZO--->>>"+ AdConstants.fOnMainMenuAdColonyVideo+AdConstants.fOnMainMenuShowAfterCount);
        }

        if (values[10].InnerText == "OnMainMenu")
        {

            XmlNodeList intrstitalOnMainMenu = values[11].ChildNodes;
            AdConstants.fOnMainMenuApplovin = intrstitalOnMainMenu[1].InnerText;
            AdConstants.fOnMainMenuChartbhoost = intrstitalOnMainMenu[3].InnerText;
            AdConstants.fOnMainMenuChartbhoostVideoAd = intrstitalOnMainMenu[5].InnerText;
            AdConstants.fOnMainMenuAmazonFullScreen = intrstitalOnMainMenu[7].InnerText;
            AdConstants.fOnMainMenuAdmobFullScreen  = intrstitalOnMainMenu[9].InnerText;
            AdConstants.fOnMainMenuVungleVideo = intrstitalOnMainMenu[11].InnerText;
            AdConstants.fOnMainMenuPlayhaven = intrstitalOnMainMenu[13].InnerText;
            AdConstants.fOnMainMenuUnityAdVideo = intrstitalOnMainMenu[15].InnerText;
            AdConstants.fOnMainMenuAdColonyVideo = intrstitalOnMainMenu[17].InnerText;   
            AdConstants.fOnMainMenuShowAfterCount = float.Parse(intrstitalOnMainMenu[19].InnerText);    

            Debug.Log("BRINOZO--->>>"+ AdConstants.fOnMainMenuAdColonyVideo+AdConstants.fOnMainMenuShowAfterCount);
        }

        if (values[12].InnerText == "OnPauseMenu")
        {
            XmlNodeList intrstitalOnPauseMenu = values[13].ChildNodes;

            AdConstants.fOnPauseApplovin = intrstitalOnPauseMenu[1].InnerText;
            AdConstants.fOnPauseChartbhoost = intrstitalOnPauseMenu[3].InnerText;
            AdConstants.fOnPauseChartbhoostVideoAd = intrstitalOnPauseMenu[5].InnerText;
            AdConstants.fOnPauseAmazonFullScreen = intrstitalOnPauseMenu[7].InnerText;
            AdConstants.fOnPauseAdmobFullScreen  = intrstitalOnPauseMenu[9].InnerText;
            AdConstants.fOnPauseVungleVideo = intrstitalOnPauseMenu[11].InnerText;
            AdConstants.fOnPausePlayhaven = intrstitalOnPauseMenu[13].InnerText;
            AdConstants.fOnPauseUnityAdVideo = intrstitalOnPauseMenu[15].InnerText;
            AdConstants.fOnPauseAdColonyVideo = intrstitalOnPauseMenu[17].InnerText;
             AdConstants.fOnPauseShowAfterCount = float.Parse(intrstitalOnPauseMenu[19].InnerText); 
        }  
        

        if (values[14].InnerText == "OnPlaying")
        {

            XmlNodeList intrstitalOnPlaying = values[15].ChildNodes;

            AdConstants.fOnPlayingApplovin = intrstitalOnPlaying[1].InnerText;
            AdConstants.fOnPlayingChartbhoost = intrstitalOnPlaying[3].InnerText;
            AdConstants.fOnPlayingChartbhoostVideoAd = intrstitalOnPlaying[5].InnerText;
            AdConstants.fOnPlayingAmazonFullScreen = intrstitalOnPlaying[7].InnerText;
            AdConstants.fOnPlayingAdmobFullScreen  = intrstitalOnPlaying[9].InnerText;
            AdConstants.fOnPlayingVungleVideo = intrstitalOnPlaying[11].InnerText;
            AdConstants.fOnPlayingPlayhaven = intrstitalOnPlaying[13].InnerText;
            AdConstants.fOnPlayingUnityAdVideo = intrstitalOnPlaying[15].InnerText;
            AdConstants.fOnPlayingAdColonyVideo = intrstitalOnPlaying[17].InnerText;
            AdConstants.fOnPlayingShowAfterCount = float.Parse(intrstitalOnPlaying[19].InnerText);
        }    

    }

    void StoreSetupValues(XmlNodeList levelcontent)
    {   
        for (int i = 0; i < levelcontent.Count; i++)
        {        
            XmlNode node = levelcontent[i];

            if (node.InnerText == "RateMePopUp")
            {   
                i++;
                node = levelcontent[i];
                XmlNodeList ratepopups = node.ChildNodes;

                GameConstants.ratepopubRateMeAfter = int.Parse(ratepopups[1].InnerText);
                GameConstants.ratepopubTitle = ratepopups[3].InnerText;
                GameConstants.ratepopubMessage = ratepopups[5].InnerText;               
                GameConstants.ratepopubOkButtonText = ratepopups[7].InnerText;             
                GameConstants.ratepopubLaterButtonText = ratepopups[9].InnerText;
                GameConstants.ratepopubMoreGamesButtonText = ratepopups[11].InnerText;
                GameConstants.ratepopubUrl = ratepopups[13].InnerText;
                GameConstants.ratepopubMoreGamesUrl = ratepopups[15].InnerText;
            }  
            
            else if (node.InnerText == "Banner")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList banners = node.ChildNodes;
                bannerSetupValues(i,banners);
            }          

            else if (node.InnerText == "NagScreen")
            {
                i++;
                node = levelcontent[i];                
                XmlNodeList interstitals = node.ChildNodes;   
                interstitalSetupValues(i,interstitals);
            } 
 
            else if (node.InnerText == "MoreScreen")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList moreScreens = node.ChildNodes; 
                MoreScreenValues(i,moreScreens);
            }

            else if (node.InnerText == "MoreGamesLinks")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList moreGamesLinks = node.ChildNodes; 
                MoreGamesLinksValues(i,moreGamesLinks);
            }    

            else if (node.InnerText == "Sharing")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList sharing = node.ChildNodes; 
                SharingValues(i,sharing);
            }
            
            else if (node.InnerText == "adsOnVersion")
            {
                i++;
                AdConstants.adVersion = float.Parse(levelcontent[i].InnerText, System.Globalization.CultureInfo.InvariantCulture);
            }

        }
    }

     
    void SharingValues(int i,XmlNodeList values)
    { 
        GameConstants.shareFacebook = values[1].InnerText;
        GameConstants.shareTwitter = values[3].InnerText;
        GameConstants.shareGooglePlus = values[5].InnerText;
        GameConstants.shareWebsite = values[7].InnerText;    
    }


    void MoreGamesLinksValues(int i,XmlNodeList values)
    {        
        AdConstants.moreGamesFeatureLink = values[1].InnerText;
        AdConstants.moreGamesLink1 = values[3].InnerText;
        AdConstants.moreGamesLink2 = values[5].InnerText;
        AdConstants.moreGamesLink3 = values[7].InnerText;
        AdConstants.moreGamesLink4 = values[9].InnerText;
        AdConstants.moreGamesLink5 = values[11].InnerText;
        AdConstants.moreGamesHudSprite = values[13].InnerText;
        AdConstants.moreGamesHudSpriteClickedOpen = values[15].InnerText;
        AdConstants.moreGamesFeatureSprite = values[17].InnerText;
        AdConstants.moreGamesDeveloperAccountLink = values[19].InnerText;
        Debug.Log("//////////     moregae"+AdConstants.moreGamesDeveloperAccountLink);
    }

    void MoreScreenValues(int i,XmlNodeList values)    
    {        
        if (values[0].InnerText == "OnMoreActive")
        { 
            XmlNodeList moreScreenOnMoreScreenActive = values[1].ChildNodes;
            AdConstants.moreScreensChartbhoost = moreScreenOnMoreScreenActive[1].InnerText;     
            AdConstants.moreScreensPlayhaven = moreScreenOnMoreScreenActive[3].InnerText;             
            AdConstants.moreScreensDeveloperAccountLink = moreScreenOnMoreScreenActive[5].InnerText;        
            AdConstants.moreScreensFeatureGameLink = moreScreenOnMoreScreenActive[7].InnerText;
            AdConstants.moreScreensAdColonyVideo = moreScreenOnMoreScreenActive[9].InnerText;
            AdConstants.moreScreensVungleVideo = moreScreenOnMoreScreenActive[11].InnerText;
             AdConstants.moreScreenShowAfterCount = float.Parse(moreScreenOnMoreScreenActive[13].InnerText);
        }

    }

    void StoreAdConstantsValues(XmlNodeList levelcontent)
    {           
        for (int i = 0; i < levelcontent.Count; i++)
        {        
            XmlNode node = levelcontent[i];
            
            if (node.InnerText == "Amazon")
            {           
                i++;
                node = levelcontent[i];
                XmlNodeList amazon = node.ChildNodes;
                AdConstants.amazonAppID = amazon[1].InnerText;
            }            

            else if (node.InnerText == "Chartboost")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList chartboost = node.ChildNodes;
                AdConstants.chartbhoostAppID = chartboost[1].InnerText;
                AdConstants.chartbhoostAppSignature = chartboost[3].InnerText;
                
            }
            
            else if (node.InnerText == "ChartbhoostVideoAd")
            {
                i++;          
            }

            else if (node.InnerText == "Flurry")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList flurry = node.ChildNodes;
                AdConstants.flurryAppID = flurry[1].InnerText;
                
            }

            else if (node.InnerText == "Admob")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList admob = node.ChildNodes;
                AdConstants.admobBannerId = admob[1].InnerText;
                AdConstants.admobIntersitialId = admob[3].InnerText;
                
            }

            else if (node.InnerText == "PlayHaven")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList playhaven = node.ChildNodes;
                AdConstants.playhavenAppID = playhaven[1].InnerText;
                AdConstants.playhavenAppSecret = playhaven[3].InnerText;
            }

            else if (node.InnerText == "UnityAds")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList unityAds = node.ChildNodes;
                AdConstants.unityAdsAppID = unityAds[1].InnerText;
            }

            else if (node.InnerText == "VungleAds")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList vangle = node.ChildNodes;
                AdConstants.vungleAppID = vangle[1].InnerText;
            }

            else if (node.InnerText == "Tapjoy")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList tapjoy = node.ChildNodes;
                AdConstants.tapjoyAppID = tapjoy[1].InnerText;
                AdConstants.tapjoyAppSecret = tapjoy[3].InnerText;
            }

            else if (node.InnerText == "AdColony")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList adcolony = node.ChildNodes;
                AdConstants.adColonyAppID = adcolony[1].InnerText;
                AdConstants.adColonyZone1 = adcolony[3].InnerText;
                AdConstants.adColonyZone2 = adcolony[5].InnerText;
            }

            else if (node.InnerText == "Extras")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList extras = node.ChildNodes;
                GameConstants.googleAnalyticsKey = extras[1].InnerText;
                AdConstants.AdColonyAdOnStart = int.Parse(extras[3].InnerText);
                GameConstants.getEmail = int.Parse(extras[5].InnerText);
                GameConstants.signupGooglePlayServices = int.Parse(extras[7].InnerText);
            }

            else if (node.InnerText == "storeAppID")
            {
                i++;
                node = levelcontent[i];
                XmlNodeList storeAppID = node.ChildNodes;
                AdConstants.storeAppID = storeAppID[0].InnerText;
            }
        }
    }
    // Update is called once per frame
	void Update () 
    {
	
	}
}
