using UnityEngine;
using PelbeNia;

public class GooglePlayLogin : MonoBehaviour {

	/// <summary>
	/// The EasyMobile runtime is set up in Awake, so it is ready before Start initializes game
	/// services.
	/// </summary>
	void Awake () {
        //初始化插件
        if (!EasyMobile.RuntimeManager.IsInitialized())
        {
            EasyMobile.RuntimeManager.Init();
        }

        
    }

    void Start () {
        if(!EasyMobile.GameServices.IsInitialized())
        {
            EasyMobile.GameServices.Init();
        }
    }
    
    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// 登陆回调
    /// </summary>
    /// <param name="success"></param>
    /// <param name="uname"></param>
    public void AuthenticatingCallBack(bool success,string uname)
    {
    }
}
