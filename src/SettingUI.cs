using UnityEngine;
using DG.Tweening;
public class SettingUI : MonoBehaviour
{


    public GameObject BtnSoundOn;
    public GameObject BtnSoundOff;
    public GameObject BtnRestore;
    public GameObject Btn_Max;
    private string APP_ID = "YOUR_APP_STORE_ID";
    void Start()
    {
      
    }
    void OnEnable()
    {
        StartUp.Me.UI_SelectLevel.GetComponent<SelectLevelUI>().IsEnter = true;

        if (Singleton<DataPool>.me.Volume == 1)
        {
            BtnSoundOn.SetActive(true);
            BtnSoundOff.SetActive(false);
        }
        else {
            BtnSoundOn.SetActive(false);
            BtnSoundOff.SetActive(true);
        }

        if (Singleton<DataPool>.me.IsMaxLife)
        {
            Btn_Max.SetActive(false);
        }
    }
    void OnDisable()
    {
        StartUp.Me.UI_SelectLevel.GetComponent<SelectLevelUI>().IsEnter = false;
    }
    void Update()
    {
        
    }
    public void OnLanguageClick()
    {
        StartUp.Me.UI_Setting.SetActive(false);
        StartUp.Me.UI_Language.SetActive(true);
    }
    public void OnSoundOffClick()
    {
        
        Singleton<DataPool>.me.Volume = 1;
        BtnSoundOn.SetActive(true);
        BtnSoundOff.SetActive(false);


    }
    public void OnSoundOnClick()
    {
    
        Singleton<DataPool>.me.Volume = 0;
        BtnSoundOn.SetActive(false);
        BtnSoundOff.SetActive(true);
    }
    public void OnLeaderboardClick()
    {
        StartUp.Me.OpenLeaderBoard();
    }
    public void OnAchievementsClick()
    {
         StartUp.Me.OpenAchievements();
    }
    public void OnCreditsClick()
    {
        StartUp.Me.UI_Setting.SetActive(false);
        StartUp.Me.UI_Credits.SetActive(true);
    }
    public void OnRateClick()
    {
#if !UNITY_EDITOR && UNITY_IOS
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("itms-apps://itunes.apple.com/app/id" + APP_ID);
        }
#endif

    }
    public void OnRestoreClick()
    {
    }
    public void Close()
    {
        StartUp.Me.UI_Setting.SetActive(false);
    }
    public void BuyMaxLife() {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        StartUp.Me.OnPurchaseClicked();
    }
}
