/*
 * Bridges to the GameFeat Android plugin through JNI on Japanese-language devices. Start activates
 * the plugin with the current Unity activity and keeps the object across scenes, or destroys the
 * object on other languages; returning from a pause repeats that activation. Escape on scene 0
 * asks the plugin for an exit popup and passes this object's name, and didFinishGameFeatPopup then
 * quits the app; on any other scene Escape returns to scene 0. loadGF is static, so other scripts
 * can open the offer wall without an instance.
 */
using UnityEngine;

public class GameFeat : MonoBehaviour
{

    private AndroidJavaClass plugin;
    private AndroidJavaClass unityPlayer;
    private AndroidJavaClass gfAppController;
    private AndroidJavaObject activity;

    void Start(){

       

		if (Application.systemLanguage == SystemLanguage.Japanese) {
            unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
            plugin.CallStatic("activateGF", activity, false, false, true);

            DontDestroyOnLoad (this.gameObject);
		} else {
			Destroy(this.gameObject);
		}
		   
    }
	

    void OnApplicationPause(bool pauseStatus)
    {
        // Only on resume (pauseStatus false) is the plugin activated again, with the activity
        // fetched afresh.
        if (!pauseStatus)
        {
            unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            plugin = new AndroidJavaClass("jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin");
            plugin.CallStatic("activateGF", activity, false, false, true);
        }
    }

    

	void Update(){
		if (Input.GetKeyUp(KeyCode.Escape)){
			if (Application.loadedLevel == 0 ) {
				loadExitPopupGF();
			}else{
				Application.LoadLevel( 0 );
				}
		}
	}

    public static void loadGF()
	{
		AndroidJavaObject gf = new AndroidJavaObject( "jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController" );
		AndroidJavaClass unity = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
		AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>( "currentActivity" );	
		gf.Call( "show", activity );


	}


	private void loadExitPopupGF()
	{
		AndroidJavaClass plugin = new AndroidJavaClass( "jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin" );
		AndroidJavaClass unity = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
		AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>( "currentActivity" );	
		plugin.CallStatic( "loadExitPopupAd", activity , this.name);


	}

	//GameFeat側のイベントを処理するメソッド
	//名称は変更しないでください
	private void didFinishGameFeatPopup( string msg )
	{
		Application.Quit();
	}

	
}
