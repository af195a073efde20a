// Stand-in for AutoFade, a fade script from outside this project: it loads the level through
// SceneManager; the fade itself is drawing, which no stand-in does.
using UnityEngine;
using UnityEngine.SceneManagement;

public class AutoFade : MonoBehaviour
{
	public static void LoadLevel (int aLevelIndex, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		SceneManager.LoadScene (aLevelIndex);
	}
}
