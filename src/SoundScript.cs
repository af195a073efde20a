/*
 * Keeps one persistent audio object across scene loads and publishes its AudioSource and clip in
 * statics for other scripts; a stored "Soudns" value of 1 mutes it.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{

        public AudioClip Puck;
        public static AudioClip Pucks=null ;
        public static AudioSource audio;
        static bool created=false;

		void Awake ()
		{
				// The first instance survives scene loads; any later copy destroys itself.
				if (!created) {
						DontDestroyOnLoad (gameObject);
						created=true;
				} else
						Destroy (gameObject);
		}

		void Start ()
		{
                audio =gameObject.GetComponent<AudioSource> ();
				Pucks =Puck;
				if (PlayerPrefs.GetInt ("Soudns") == 1) {
						audio.volume = 0f;
				}
		}
}
