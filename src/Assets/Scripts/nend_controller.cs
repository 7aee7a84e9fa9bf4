/*
 * Holds the nend banner and icon statically on Japanese-language devices and destroys itself
 * elsewhere. startNend resumes and shows both, finishNend pauses and hides them, and pausing the
 * app pauses any that exist; each call checks a component exists before using it.
 */
using UnityEngine;

public class NendController : MonoBehaviour
{

	static NendAdBanner banner;
	static NendAdIcon icon;
    void Start()
    {
		if (Application.systemLanguage == SystemLanguage.Japanese) {
            banner = NendUtils.GetBannerComponent("NendAdBanner");
			icon = NendUtils.GetIconComponent("NendAdIcon");
            DontDestroyOnLoad(this.gameObject);
		} else {
			Destroy(this.gameObject);
		}


    }


	public static void startNend() {
      
        if (banner) {
			banner.Resume();
			banner.Show();
        }
		if (icon) {
			icon.Resume();
			icon.Show();
		}

    }
    
    public static void finishNend()
    {
       
        if (banner) {
            banner.Pause();
			banner.Hide();
        }
		if (icon) {
			icon.Pause();
			icon.Hide();
		}


    }

	
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
          
            if (banner) {
                banner.Pause();
            }
			if (icon) {
				icon.Pause();
			}

        }
    }
}
