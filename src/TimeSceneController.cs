/*
 * Runs the timed mode as a state machine held in static inst. In state 0, the start screen offers
 * play or return to scene 0. In state 1, a run counts seconds unless paused and offers pause,
 * restart and retry. In state 2, the best time and rank are computed once, and the state moves to
 * 3. State 3 is the result screen with replay or exit. InstNewLvl, a static method, spawns each
 * following level through TimeLevelS until five have been played, then plays the result table.
 * Every second result screen shows an interstitial ad.
 */
using UnityEngine;

public class TimeSceneController : MonoBehaviour
{
		public GameObject TimeLevel;
		public static GameObject TimeLevelS;
		public Animator Result_table;
		public static Animator Result_tableS;
		Animator anim;
		public static int inst;
		public GUIText[] NameRanks;
		public SpriteRenderer RankIcon;
		public Sprite[] IconRank;
		public static int Number_level_time=1;
		float Timer;
        AdmobVNTIS_Interstitial interstital;
        int ShouBannet;
        public GameObject[] ButtonsPLay;
        public static GameObject[] ButtonsPLayS;
        public Sprite[] PausePlay;
        public GameObject FlashPause;
		bool Pause;
		public Color32 color;
	    /// <summary>
	    /// Five distinct level numbers from 1 to 15, reshuffled on each restart.
	    /// </summary>
	    public static int[] RandomLvls = new int[5];
		void Start ()
		{
                RandomLvl ();
				NameRanks [4].color = Color.gray;
                ButtonsPLayS= ButtonsPLay;
				Result_tableS = Result_table;
				// Font sizes follow screen width: at 720 pixels, the small labels get 36 and the
				// large ones 60.
				NameRanks [0].fontSize = Screen.width / 20;
				NameRanks [1].fontSize = Screen.width / 20;
				NameRanks [2].fontSize = Screen.width / 12;
				NameRanks [3].fontSize = Screen.width / 12;
				NameRanks [4].fontSize = Screen.width / 12;
				TimeLevelS = TimeLevel;
				anim = GetComponent<Animator> ();
				interstital = (AdmobVNTIS_Interstitial)GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent ("AdmobVNTIS_Interstitial");
				interstital.prepareInterstitial ();
		}
        public static int index;
        /// <summary>
        /// Fills each slot by retrying on a duplicate: the i-- cancels the loop's i++, so the same
        /// slot is rerolled; this finishes because 15 values exceed the 5 slots.
        /// </summary>
        void RandomLvl()
        {
         
            for (int i = 0; i < RandomLvls.Length; i++)
            {
           
                RandomLvls[i] = Random.Range(1, 16);
               
                for (int j = 0; j < i; j++) 
                    if (RandomLvls[j] == RandomLvls[i]) i--;
               
            }
        }
        
		void Update ()
		{
				if (inst == 1) {
                        if (!Pause) {
								// A paused run freezes the timer but still redraws it.
								Timer += Time.deltaTime;	
						}
					 
						NameRanks [4].text = Timer.ToString ("F0");
				}
				else if (inst == 2) {
						// A stored 0 means no record yet. The display rounds while the stored
						// value truncates, so 45.6 s shows "46" but saves 45.
						if (PlayerPrefs.GetInt ("Time") > (int)Timer||PlayerPrefs.GetInt ("Time")==0) {
								NameRanks [3].text = "Best : " + Timer.ToString ("F0")+ " sec.";
								NameRanks [1].text = "Last : " + Timer.ToString ("F0")+ " sec.";
								PlayerPrefs.SetInt ("Time", (int)Timer);
						} else {
								NameRanks [3].text = "Best : " + PlayerPrefs.GetInt ("Time").ToString ()+ " sec.";
								NameRanks [1].text = "Last : " + Timer.ToString ("F0")+ " sec.";
						}
						NameRanks [4].text = string.Empty;
                        // Rank comes from the stored best time: over 180 s gets the lowest, 91 to
                        // 180 s the middle, 90 s or less the top.
                        if (PlayerPrefs.GetInt("Time") > 180)
                        {
                            NameRanks[0].text = "Next rank will be gained\nif you complete levels in 130 sec.";
                            RankIcon.sprite = IconRank[0];
                            NameRanks[2].text = "Temporal kid";
                        }
                        else  if (PlayerPrefs.GetInt("Time") > 90)
                        {

                            NameRanks[0].text = "Next rank will be gained\nif you complete levels in 90 sec.";
                            RankIcon.sprite = IconRank[1];
                            NameRanks[2].text = "Stylish time";
                        }
                        else if (PlayerPrefs.GetInt("Time") < 91)
						{
								NameRanks [0].text = "You have the best rank";
								RankIcon.sprite = IconRank [2];
								NameRanks [2].text = "KISS time";
                        }
                    // Moving to 3 makes this block run only once per finished run.
                    inst = 3;

                    ShouBannet++;
                    // The counter survives across runs, so the ad appears on every second result
                    // screen.
                    if (ShouBannet == 2)
                    {
                        ShouBannet = 0;
                        ShowBunner();
                       

                    }


				}
		}
        /// <summary>
        /// Play resets the counter to 0, and each call adds 1; calls that bring it to 1 through 4
        /// spawn a level, so five levels are played before the fifth call reaches 5 and opens the
        /// result table.
        /// </summary>
        public static void InstNewLvl()
        {
            Number_level_time++;
            if (Number_level_time < 5)
            {
                Instantiate(TimeLevelS);
            }
            else
            {
                Result_tableS.Play("Restart Table");
            }
        }
		void OnGUI ()
		{
				if (inst == 0) {

						// Buttons are invisible rectangles sized from the screen, laid over
						// sprites drawn elsewhere.
						if (GUI.Button (new Rect (Screen.width / 2, Screen.height / 1.3f, Screen.width / 4, Screen.width / 4), string.Empty, GUIStyle.none)) {
								anim.Play ("start_End");
								Instantiate (TimeLevel);
								inst = 1;
                                Number_level_time= 0;
                                foreach (GameObject go in ButtonsPLayS)
                                {
                                    go.SetActive(true);
                                }
						}

						if (GUI.Button (new Rect (Screen.width / 2 - Screen.width / 4, Screen.height / 1.3f, Screen.width / 4, Screen.width / 4), string.Empty, GUIStyle.none)) {
                            MenuButton.TimeLevelsBool=false;
								Timer = 0;
								AutoFade.LoadLevel (0, 1f, 1f, Color.white);
						}
				}
				else if (inst == 1) {
                        // The bottom row uses width/8 slots: at 800 wide, restart spans 250–350,
                        // retry 350–450 and pause 450–550.
                        if (GUI.Button (new Rect (Screen.width / 2 + Screen.width / 8/2, Screen.height - Screen.height / 12, Screen.width / 8, Screen.height / 12), string.Empty,GUIStyle.none)) {
								if (!Pause) {
                                        foreach (GameObject go in ButtonsPLayS)
                                        {
                                            go.GetComponent<SpriteRenderer>().color = Color.black;
                                        }
										NameRanks [4].color =Color.black;
                                        ButtonsPLayS[0].GetComponent<SpriteRenderer>().sprite = PausePlay[0];
										FlashPause.SetActive (true);

								
										Pause = true;
								}
								else {
                                        foreach (GameObject go in ButtonsPLayS)
                                        {
                                            go.GetComponent<SpriteRenderer>().color = Color.white;
                                        }
										NameRanks [4].color = color;
                                        ButtonsPLayS[0].GetComponent<SpriteRenderer>().sprite = PausePlay[1];
										FlashPause.SetActive (false);
										Pause = false;
								}
						}
                        if (GUI.Button (new Rect ((Screen.width / 2) - Screen.width / 8 - Screen.width / 8/2, Screen.height-Screen.height/12, Screen.width/8, Screen.height/12), string.Empty,GUIStyle.none)) {
                            // Restart returns to the start screen with a fresh level order and a
                            // zero timer, and clears any pause.
                            index = 0;
                            RandomLvl();
								anim.Play ("start");
                                TimeLevelAnim.LVL_timeS.GetComponent<Animator>().Play ("goLvl1_rest");
								inst = 0;
								Timer = 0;
								NameRanks [4].text = string.Empty;
                                foreach (GameObject go in ButtonsPLayS)
                                {
                                    go.GetComponent<SpriteRenderer>().color = Color.white;
                                    go.SetActive(false);
                                }
								if (Pause) {
										FlashPause.SetActive (false);
										NameRanks [4].color = color;
                                        ButtonsPLayS[0].GetComponent<SpriteRenderer>().sprite = PausePlay[1];
										Pause = false;
								}
						}
						if(GUI.Button (new Rect ((Screen.width / 2) - Screen.width / 8/2, Screen.height-Screen.height/12, Screen.width/8, Screen.height/12), string.Empty,GUIStyle.none))
                        {
                           		// ReFin makes every colour controller clear its line on its next Update.
                           		start_levels.ReFin = true;
								start_levels.Retry ();		
						}
				}
				else if (inst == 3) {
						if (GUI.Button (new Rect (Screen.width / 2, Screen.height / 1.3f, Screen.width / 4, Screen.width / 4), string.Empty, GUIStyle.none)) {
                            index = 0;
                            RandomLvl();
								anim.Play ("start");
								Result_tableS.Play ("Restart Table Rest");
								inst = 0;
								Timer = 0;
						}
						if (GUI.Button (new Rect (Screen.width / 2 - Screen.width / 4, Screen.height / 1.3f, Screen.width / 4, Screen.width / 4), string.Empty, GUIStyle.none)) {

                            MenuButton.TimeLevelsBool=false;
								Timer = 0;
								AutoFade.LoadLevel (0, 1f, 1f, Color.white);
						}
				}
		}
        /// <summary>
        /// Shows the prepared interstitial, then loads the next one so it is ready two results
        /// later.
        /// </summary>
        void ShowBunner()
        {
              interstital.showInterstitialImmediately();
              interstital.prepareInterstitial();

        }

}
