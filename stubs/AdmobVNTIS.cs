// Stand-in for the AdmobVNTIS ad plug-in, an ad service: off Android jo stays null, so the banner
// calls are skipped; an interstitial is loaded by prepare and shown (printed) once when loaded.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public static AndroidJavaObject jo;
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	bool loaded;

	public void prepareInterstitial ()
	{
		loaded = true;
	}

	public void showInterstitialImmediately ()
	{
		if (loaded) {
			Engine.Print ("ad: interstitial shown");
			loaded = false;
		}
	}
}
