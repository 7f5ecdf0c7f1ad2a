/*
 * Persistent game controller reached through StartUp.Me. Awake caps the resolution and initializes
 * language and mobile runtime. Start keeps it and its listed objects across scene loads and opens
 * level select. After each level load it either starts play or shows the get-ball panel, based on
 * lives and a refill timer. It also routes purchase events, ads and their callbacks, and panel
 * switching; StartGame arms a one-press start of the player.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using com.adjust.sdk;

public class StartUp : MonoBehaviour
{
	static StartUp me;

	/// <summary>
	/// If no instance exists, a new object is created, and its component has none of the inspector
	/// references assigned.
	/// </summary>
	public static StartUp Me {  
		get{
			if(me == null){
				GameObject obj = new GameObject("StartUpAuto");
				me = obj.AddComponent<StartUp>();
			}
			return StartUp.me;
		}
	}
		

	public Font ChineseFont;
	public Font EnglishFont;
	public Font WeiYuFont;

	public  GameObject UI_Clear;
	public  GameObject UI_Win;

	public GameObject[] DontDestoryList;

	public GameObject UI_Playing;
	public GameObject UI_GetBall;
	public GameObject UI_UnLock;
	public DebugUI UI_Debug;
	public GameObject UI_Tutorial;
	public GameObject UI_Setting;
	public GameObject UI_BuyLoading;
	public GameObject UI_Language;
	public GameObject UI_Credits;
	public GameObject UI_AdNoteLoad;
	public GameObject UI_BuyDone;
	public GameObject UI_BuyFail;
	public bool Is_UI_TutorialShow = true;
	public GameCenterManager gameCenter;
	public TitleUI title;

	public AudioClip[] bgm;
	public AudioSource ad;
	/// <summary>
	/// Set by StartGame and cleared by the first press in Update, so one press starts one run.
	/// </summary>
	bool IsCanTouch;



	public Button Btn_ad;

	public void ScreenDebug(string str){
		if(Application.platform == RuntimePlatform.WindowsEditor){
			return;
		}
		UI_Debug.Add (str);
	}

	public float ScreenWidth;
	public float ScreenHeight;

	void Awake () {
		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
		me = this;
		Application.targetFrameRate = 60;
		// Caps the height at 1334 and keeps the aspect ratio, using integer division: a 1125x2436
		// screen gives 1125*1334/2436 = 616, so 616x1334.
		if(Screen.height > 1334){
			float temp = Screen.width * 1334 / Screen.height;
			ScreenWidth = temp;
			ScreenHeight = 1334;
			Screen.SetResolution((int)temp, 1334, true);
		}
		//显示欢迎页
		Is_UI_TutorialShow = true;
		UI_Tutorial.SetActive(true);

		//初始化多语言加载
		Singleton<LanguageMap>.me.Init();

		if (!EasyMobile.RuntimeManager.IsInitialized ())
		{
			// Initialize runtime manager
			EasyMobile.RuntimeManager.Init ();
		}
	}

	public GameObject UI_SelectLevel;

	#region Emobile(Purchasing)

	void OnEnable()
	{
		// Paired with the removal in OnDisable so the static purchase events don't keep calling
		// this object after it is disabled.
		EasyMobile.InAppPurchasing.PurchaseCompleted += PurchaseingCompleteHandle;
		EasyMobile.InAppPurchasing.PurchaseFailed += PurchaseingFailedHandle;
	}

	void OnDisable()
	{
		EasyMobile.InAppPurchasing.PurchaseCompleted -= PurchaseingCompleteHandle;
		EasyMobile.InAppPurchasing.PurchaseFailed -= PurchaseingFailedHandle;
	}

	void PurchaseingFailedHandle (EasyMobile.IAPProduct product)
	{
		UI_BuyLoading.SetActive(false);
		UI_BuyFail.SetActive(true);
	}

	void PurchaseingCompleteHandle (EasyMobile.IAPProduct product)
	{
		// IsMaxLife then suppresses the banner, interstitial and ten-life video calls below.
		Singleton<DataPool>.me.IsMaxLife = true;
		UI_BuyLoading.SetActive(false);
		UI_BuyDone.SetActive(true);
		UI_Setting.GetComponent<SettingUI>().Btn_Max.SetActive(false);
	}

	#endregion

	#region AdCallBack

	public void Restart()
	{
		LoadScene (Singleton<DataPool>.me.currentLevelId);
	}

	public void LoadScene(int levelID){
		// The id is stored before loading so Restart and OnLevelWasLoaded see it; scene names are
		// "s" plus the id, for example "s3".
		HideManager.Me.Clear ();
		Singleton<DataPool>.me.currentLevelId = levelID;
		SceneManager.LoadSceneAsync ("s" + levelID);
	}

	void Start () {
		Singleton<DataPool>.me.UpdateStarNumber ();
		// This object and the listed ones are marked to survive before "chose_test" loads, so the
		// UI outlives the switch.
		DontDestroyOnLoad (gameObject);
		if (DontDestoryList != null) {
			for (int i = 0; i < DontDestoryList.Length; i++) {
				DontDestroyOnLoad (DontDestoryList [i]);
			}
		}



		Singleton<DataPool>.me.SetAfter8LevelBGMID ();

		SceneManager.LoadSceneAsync("chose_test");

		EasyMobile.InAppPurchasing.IsInitialized();


		//talkingDataAnalyse
		TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "TalkingData");
		TDGAAccount account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
		account.SetAccountType(AccountType.ANONYMOUS);

	}

	public void CallBack_GetBallAd()
	{
		Me.ScreenDebug ("CallBack_GetBallAd");
		// AddBall runs only when the get-ball panel is showing; the lives are added either way.
		Singleton<DataPool>.me.LifeNumber += Singleton<DataPool>.me.AutoLifeNumber;
		if(UI_GetBall.activeInHierarchy){
			UI_GetBall.GetComponent<GetBallUI>().AddBall();
		}
	}

	public void CallBack_EnterLevelAd()
	{
		Me.ScreenDebug ("CallBack_EnterLevelAd");
		UI_UnLock.gameObject.GetComponent<UnLockUI>().AdUnlockCallBack();
	}

	public void CallBack_GetMaxBall()
	{
		Me.ScreenDebug ("CallBack_GetMaxBall");
		// Shows word 26, hides the loading panel after 2 seconds, and switches the clear panel to
		// restart.
		Invoke ("HideBuyLoadingUI", 2f);
		Me.UI_BuyLoading.GetComponent<BuyLoading> ().SetText (26);
		UI_Clear.GetComponent<ClearUI>().Btn_Restart.SetActive(true);
		UI_Clear.GetComponent<ClearUI>().Btn_GetBall.SetActive(false);
	}

	#endregion

	public void HideBuyLoadingUI(){
		Me.UI_BuyLoading.SetActive(false);
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.F)){
			Debug.Log (Singleton<DataPool>.me.IsMaxLife);
		}
		if(Input.GetKeyDown(KeyCode.G)){
			ScreenDebug("fffff");
		}
		// After StartGame, the first press hides the tutorial and starts the run.
		if(IsCanTouch){
			bool press;
			if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor){
				press = Input.GetMouseButtonDown(0);
			}else{
				// On devices, only a first touch that began this frame counts.
				press = Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began;
			}
			if(press){
				IsCanTouch = false;
				UI_Tutorial.SetActive(false);
				Player.me.gameObject.SendMessage("Begin");
			}
		}
	}

	void OnLevelWasLoaded(int level){
		// Nothing happens while level select is visible.
		if (!UI_SelectLevel.activeInHierarchy) {
			if(Singleton<DataPool>.me.LifeNumber <= 0 && Singleton<DataPool>.me.IsMaxLife == false){
				// Refill rule: if LastClearBall plus AutoLifeSecond seconds is already past, lives
				// are set (not added) to AutoLifeNumber and play starts. With 600 seconds and a
				// clear 11 minutes ago, play starts.
				if(Singleton<DataPool>.me.LastClearBall.Add(new System.TimeSpan(0,0,Singleton<DataPool>.me.AutoLifeSecond)) < System.DateTime.Now){
					//没有球了，并且时间到了 给予增加球
					Singleton<DataPool>.me.LifeNumber = Singleton<DataPool>.me.AutoLifeNumber;
					StartGame();
				}else{
					//没有了 时间未到
					UI_GetBall.SetActive(true);
				}
			}else{
				//有了
				StartGame();
			}
		}
	}

	void StartGame(){
		IsCanTouch = true;
		if(Is_UI_TutorialShow){
			UI_Tutorial.SetActive(true);
		}
		UI_Playing.SetActive(true);
	}

	/// <summary>
	/// 返回关卡选择界面
	/// </summary>
	public void ToSelectLevel(){
		//收集UI隐藏
		UI_GetBall.SetActive(false);
		UI_Playing.SetActive(false);
		UI_Clear.SetActive(false);
		UI_Win.SetActive(false);

		HideBanner ();
		// Leaving mid-level reports the mission as failed with "exit" and the level id.
		TDGAMission.OnFailed ("exit", Singleton<DataPool>.me.currentLevelId.ToString());

		SceneManager.LoadSceneAsync ("chose_test");
	}

	public void EnterGame(){
		Me.UI_SelectLevel.SetActive (false);
		// Needs an object named "cat" with Select_Cat in the current scene.
		GameObject.Find ("cat").GetComponent<Select_Cat> ().Enter ();
		ShowBanner ();
	}

	/// <summary>
	/// Opens the leader board.
	/// </summary>
	public void OpenLeaderBoard(){
		gameCenter.ViewLeaderboard ();
	}

	/// <summary>
	/// Opens the achievements.
	/// </summary>
	public void OpenAchievements(){
		gameCenter.ViewAchievements ();
	}

	void OnPlayerConnected () {
		Debug.Log ("Player Connected");
	}

	void OnPlayerDisconnected () {
		Debug.Log ("Player Disconnected");
	}

	public void OpenSetting(){
		UI_Setting.SetActive (true);
	}

	public void CloseAfterBuy(){
		
	}

	public void Get10Life(){
		// With no network, returns before the loading panel appears.
		if(Application.internetReachability == NetworkReachability.NotReachable){
			return;
		}
		UI_BuyLoading.SetActive(true);

		ShowVideoForTenLife ();
	}

	public void ShowBanner(){
		if (Singleton<DataPool>.me.IsMaxLife ) {
			return;
		}
		UPLTVAd.ins.ShowBanner ();
	}

	public void HideBanner(){
		if (Singleton<DataPool>.me.IsMaxLife ) {
			return;
		}
		UPLTVAd.ins.HideBanner ();
	}

	public void ShowChaping(){
		if (Singleton<DataPool>.me.IsMaxLife ) {
			return;
		}

		if (UPLTVAd.ins.IsIntersitialAdReady()) {
			Adjust.trackEvent(new AdjustEvent("splm5y"));
			UPLTVAd.ins.showIntersitialAd ();
		}
	}

	public void ShowVideoForTenLife(){
		if (Singleton<DataPool>.me.IsMaxLife ) {
			return;
		}
		if (UPLTVAd.ins.IsVideoReady ()) {
			Adjust.trackEvent(new AdjustEvent("67oxyu"));
			UPLTVAd.ins.ShowVideo ();
		} else {
			// If no video is ready, the loading panel is swapped for the ad-not-loaded notice.
			UI_BuyLoading.SetActive(false);
			UI_AdNoteLoad.SetActive(true);
		}
	}

	public void ShowVideoForDemoLevel(){
		if (UPLTVAd.ins.IsVideoReady ()) {
			Adjust.trackEvent(new AdjustEvent("rje8e1"));
			UPLTVAd.ins.ShowVideo ();
		} else {
			UI_BuyLoading.SetActive(false);
			UI_AdNoteLoad.SetActive(true);
		}
	}

	public void HideAdNotLoadPage(){
		UI_AdNoteLoad.SetActive(false);
	}

	public void HideUI_BuyDone(){
		UI_BuyDone.SetActive(false);
	}

	public void HideUI_BuyFail(){
		UI_BuyFail.SetActive(false);
	}

	public void OnPurchaseFailed()
	{
		Me.UI_BuyLoading.SetActive (false);
		Me.UI_BuyFail.SetActive (true);
	}

	public void ProcessPurchase()
	{
		Singleton<DataPool>.me.IsMaxLife = true;
		Me.UI_BuyLoading.SetActive (false);
		Me.UI_BuyDone.SetActive (true);
		UI_Setting.GetComponent<SettingUI>().Btn_Max.SetActive(false);
	}

// purchase	button	
	public void OnPurchaseClicked()
	{
		UI_BuyLoading.SetActive(true);

		// The result arrives through the handlers attached in OnEnable, which hide the loading
		// panel.
		EasyMobile.InAppPurchasing.Purchase ("Infinite_Lives_Ads_Removal");
	}

	public void PlayBgm(int id){
		ad.Stop ();
		// id must index bgm; the volume is read from DataPool on each call.
		ad.clip = bgm [id];
		ad.volume = Singleton<DataPool>.me.Volume;
		ad.Play ();
	}
		
}
