/*
 * Static helpers reach the GameFeat ranking controller on Android through JNI, using the current
 * Unity activity: PostRanking sends one score under a fixed ranking ID, and ShowRanking opens the
 * board for that same ID. Start only keeps the holding object across scene loads, and the static
 * methods need no instance.
 */
using UnityEngine;

public class ScoreBoard : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        DontDestroyOnLoad(this.gameObject);
    }

    /**
     * ランキング送信を呼び出す
     */
	public static void PostRanking(int score)
    {
        AndroidJavaClass plugin = new AndroidJavaClass( "jp.basicinc.gamefeat.ranking.android.sdk.controller.GFRankingController" );
        AndroidJavaClass unity = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
        AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>( "currentActivity" );
        AndroidJavaObject controller = plugin.CallStatic<AndroidJavaObject>( "getIncetance", activity);
        // The ID and the score go as parallel string arrays, one entry each.
        controller.Call( "sendScore", new string[] { "VELLARIO.Running" }, new string[] { score.ToString () }  );
    }
    /**
     * ランキング表示を呼び出す
     */
	public static void ShowRanking()
    {
        AndroidJavaClass plugin = new AndroidJavaClass( "jp.basicinc.gamefeat.ranking.android.sdk.controller.GFRankingController" );
        AndroidJavaClass unity = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
        AndroidJavaObject activity = unity.GetStatic<AndroidJavaObject>( "currentActivity" );
        plugin.CallStatic( "show", activity, "VELLARIO.Running" );
    }
}
