/*
 * Drives the main menu and level-select screen, and tracks rank progress from completed levels.
 * Update dispatches taps by the clicked collider's name to MainMenu or SelectLvl, depending on the
 * status string. SelectLvl starts levels through start_levels and clears the static Menu flag.
 * Update handles the one-shot start_levels.EndMenu signal: it records the finished level in the
 * comma-separated "Lvlcompleted" preference, advances the rank when a threshold is reached and
 * paces ads. Level ids are global, so each pack owns 25 consecutive numbers starting at
 * (Packs-1)*25+1.
 */
using UnityEngine;
public class MenuButton : MonoBehaviour
{
		public static Vector3[] vectors;

		/// <summary>
		/// Colours indexed by pack: index 0 for classic, 1 for hindrance and 5 for tunel, matching
		/// the indices passed to Unselect and used in SlectPacks and NextLvl.
		/// </summary>
		public Color32[] ColorNumberButton;

		public GameObject[] SpriteRenderColor;

		public Sprite[] SelectLVLname;

		public SpriteRenderer NameSprite;

		public SpriteRenderer NuberLVLUp;

		public GameObject[] BgNumbersLvl;

		/// <summary>
		/// Rank names; NameIcon and the rank-up chain in Update index entries 0 through 8.
		/// </summary>
		public string[] NameRank;

		public Sprite[] SpriteRank;

		public GUIText NameRanks;

		public GUIText Descript;

		public SpriteRenderer RankIcon;

		public GameObject SelectGO;

		public GameObject LevlGo;

		public static Animator AnimMenu;

		private string NameObjectClick;

		private bool Check;

		/// <summary>
		/// One-based level number within the current pack, parsed from the clicked button's name.
		/// </summary>
		public static int lvl;

		/// <summary>
		/// Current pack: 1 classic, 2 tunel, 3 hindrance, 4 to 6 store a choice in preferences; 0
		/// after returning to the main menu.
		/// </summary>
		public static int Packs;

		/// <summary>
		/// Completed-level count that triggers the next rank; Update compares it against the length
		/// of the "Lvlcompleted" list.
		/// </summary>
		private int NumberRank;

		public static GameObject MenuGo;

		/// <summary>
		/// Counts end-of-level passes so that every fourth one shows an interstitial.
		/// </summary>
		private int ShouBannet;

		public static bool TimeLevelsBool;

		public GameObject TableLike;

		private GameObject TableLike_Temp;

		public static bool TableLike_Temp_Dest;

		public GameObject TableNew;

		private GameObject TableNew_Temp;

		private bool TableNew_Temp_Dest;

		public GameObject TableTime;

		private GameObject TableTime_Temp;

		public static bool TableTime_Temp_Dest;

		private AdmobVNTIS_Interstitial interstital;

		private bool reclama;

		/// <summary>
		/// Clicks are ignored while this is "start"; AnimStart switches it to "MainMenu", and
		/// MainMenu switches it to "SelectLvl" when a pack is opened.
		/// </summary>
		private string status = "start";

		/// <summary>
		/// While true, Update accepts menu taps; SlectPacks and SelectLvl clear it when a level
		/// begins, and ClearGame sets it again.
		/// </summary>
		public static bool Menu = true;

		private void Start ()
		{
				MenuGo = gameObject;
				// Scales text with screen width, e.g. a 720-pixel-wide screen gives sizes 60 and
				// 36.
				NameRanks.fontSize = Screen.width / 12;
				Descript.fontSize = Screen.width / 20;
				// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the first rank
				// target is a single completed level.
				if (PlayerPrefs.GetInt ("NumberRank") == 0) {
						NumberRank = 1;
				} else {
						NumberRank = PlayerPrefs.GetInt ("NumberRank");
				}
				RankIcon.sprite = SpriteRank [PlayerPrefs.GetInt("SpriteRank")];
				AnimMenu = gameObject.GetComponent<Animator> ();
				// Only Start sets reclama, so this lookup runs once per component instance, and
				// interstital must be assigned here before ShowBunner can use it.
				if (!reclama) {
						interstital = (AdmobVNTIS_Interstitial)GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent ("AdmobVNTIS_Interstitial");
						interstital.prepareInterstitial ();
						reclama = true;
				}
		}

		private void AnimStart ()
		{
				status = "MainMenu";
		}

		private void ClearLine ()
		{
				start_levels.ReFin = true;
		}

		private void ClearGame ()
		{
				// Destroys the spawned level objects, then re-enables the shared grid pieces and
				// restores their "Grid" tag before the list is emptied.
				foreach (GameObject item in start_levels.MassObjects) {
						Destroy (item);
				}
				foreach (GameObject gO in start_levels.prefabsS) {
						gO.SetActive (true);
						gO.tag="Grid";
				}
				start_levels.MassObjects.Clear ();
				Menu = true;
				start_levels.ReFin = false;
		}

		/// <summary>
		/// Picks a rank title from a completed-level count, e.g. 12 falls under 15 and gives
		/// NameRank[1], while 120 or more gives NameRank[8].
		/// </summary>
		private void NameIcon (int b)
		{
				if (b < 5) {
						NameRanks.text = NameRank [0];
				} else if (b < 15) {
						NameRanks.text = NameRank [1];
				} else if (b < 25) {
						NameRanks.text = NameRank [2];
				} else if (b < 40) {
						NameRanks.text = NameRank [3];
				} else if (b < 60) {
						NameRanks.text = NameRank [4];
				} else if (b < 75) {
						NameRanks.text = NameRank [5];
				} else if (b < 100) {
						NameRanks.text = NameRank [6];
				} else if (b < 120) {
						NameRanks.text = NameRank [7];
				} else {
						NameRanks.text = NameRank [8];
				}
		}

		private void Update ()
		{
				// EndMenu is cleared at the end of this block, so the bookkeeping runs once for
				// each time it is raised.
				if (start_levels.EndMenu) {
						string[] separator = new string[1] { "," };
						string[] array = PlayerPrefs.GetString ("Lvlcompleted").Split (separator, System.StringSplitOptions.RemoveEmptyEntries);
						NameIcon (array.Length);
						for (int j = 0; j < array.Length; j++) {
								// Converts to the global id, e.g. pack 3 level 4 gives 4+2*25 =
								// 54, and checks whether it is already recorded.
								if (int.Parse (array [j]) == lvl+(Packs-1)*25) {
									Check = true;
								}
						}
						if (Check) {
								Check = false;
						} else {
								// Appends the new id after a comma; RemoveEmptyEntries on split
								// keeps a leading comma from counting as an entry.
								PlayerPrefs.SetString ("Lvlcompleted", PlayerPrefs.GetString ("Lvlcompleted") + "," + (lvl + ((Packs-1) * 25)).ToString ());
								array = PlayerPrefs.GetString ("Lvlcompleted").Split (separator, System.StringSplitOptions.RemoveEmptyEntries);
								// A rank advances only when the count equals the current target
								// exactly. For example, with a target of 5 and the fifth
								// completion, the rank sprite becomes SpriteRank[1] and the target
								// moves to 15.
								if (NumberRank - array.Length == 0 && NumberRank == 1) {
										RankIcon.sprite = SpriteRank [0];
										NameRanks.text = NameRank [0];
										PlayerPrefs.SetInt ("SpriteRank",0);
										NumberRank = 5;
										MyGoogleServise.ShowNewAchivement (0);
								} else if (NumberRank - array.Length == 0 && NumberRank == 5) {
										RankIcon.sprite = SpriteRank [1];
										NameRanks.text = NameRank [1];
										PlayerPrefs.SetInt ("SpriteRank",1);
										NumberRank = 15;
										MyGoogleServise.ShowNewAchivement (1);
								} else if (NumberRank - array.Length == 0 && NumberRank == 15) {
										RankIcon.sprite = SpriteRank [2];
										NameRanks.text = NameRank [2];
										PlayerPrefs.SetInt ("SpriteRank",2);
										NumberRank = 25;
										MyGoogleServise.ShowNewAchivement (2);
								} else if (NumberRank - array.Length == 0 && NumberRank == 25) {
										RankIcon.sprite = SpriteRank [3];
										NameRanks.text = NameRank [3];
										PlayerPrefs.SetInt ("SpriteRank",3);
										NumberRank = 40;
										MyGoogleServise.ShowNewAchivement (3);
								} else if (NumberRank - array.Length == 0 && NumberRank == 40) {
										RankIcon.sprite = SpriteRank [4];
										NameRanks.text = NameRank [4];
										PlayerPrefs.SetInt ("SpriteRank",4);
										NumberRank = 60;
										MyGoogleServise.ShowNewAchivement (4);
								} else if (NumberRank - array.Length == 0 && NumberRank == 60) {
										RankIcon.sprite = SpriteRank [5];
										NameRanks.text = NameRank [5];
										PlayerPrefs.SetInt ("SpriteRank",5);
										NumberRank = 75;
										MyGoogleServise.ShowNewAchivement (5);
								} else if (NumberRank - array.Length == 0 && NumberRank == 75) {
										RankIcon.sprite = SpriteRank [6];
										NameRanks.text = NameRank [6];
										PlayerPrefs.SetInt ("SpriteRank",6);
										NumberRank = 100;
										MyGoogleServise.ShowNewAchivement (6);
								} else if (NumberRank - array.Length == 0 && NumberRank == 100) {
										RankIcon.sprite = SpriteRank [7];
										NameRanks.text = NameRank [7];
										PlayerPrefs.SetInt ("SpriteRank",7);
										NumberRank = 120;
										MyGoogleServise.ShowNewAchivement (7);
								} else if (NumberRank - array.Length == 0 && NumberRank == 120) {
										RankIcon.sprite = SpriteRank [8];
										NameRanks.text = NameRank [8];
										PlayerPrefs.SetInt ("SpriteRank",8);
										NumberRank = 140;
										MyGoogleServise.ShowNewAchivement (8);
								}
								PlayerPrefs.SetInt ("NumberRank", NumberRank);
						}
						// Shows the remaining levels, e.g. target 15 minus 5 completed gives "10
						// levels"; a difference of exactly 1 uses the singular.
						if (NumberRank - array.Length != 1) {
								Descript.text = "You will reach next rank in " + (NumberRank - array.Length) + " levels";
						} else {
								Descript.text = "You will reach next rank in " + (NumberRank - array.Length) + " level";
						}
						if (AdmobVNTIS.jo != null) {
								AdmobVNTIS.jo.Call ("showBanner");
						}
						ShouBannet++;
						if (ShouBannet == 4) {
								ShouBannet = 0;
								ShowBunner ();
						}
						start_levels.EndMenu = false;
				}
				if (Menu) {
						if (Input.GetMouseButtonDown (0)) {
								// Uses a zero-direction 2D raycast at the tap point, so it returns
								// whichever collider lies under the finger; the collider's object
								// name is then the command.
								RaycastHit2D hit2D = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);
								if (hit2D.collider != null) {
										NameObjectClick = hit2D.collider.gameObject.name;
										if (status == "MainMenu") {
												MainMenu ();
										} else if (status == "SelectLvl") {
												SelectLvl ();
										}
								}
						}
						if (status == "MainMenu") {
								// Spawns the TableNew popup once while its preference is still 0;
								// the _Dest flag stops respawning every frame and is cleared when
								// returning to the main menu.
								if (PlayerPrefs.GetInt ("TableNew") == 0 && !TableNew_Temp_Dest) {
										TableNew_Temp = Instantiate (TableNew) as GameObject;
										TableNew_Temp_Dest = true;
								}
								if (Input.GetKey (KeyCode.Escape)) {
										Application.Quit ();
								}
						}
				}
		}

		private void SlectPacks ()
		{
				if (Packs == 1) {
						// int.Parse throws unless the button name is an integer, and
						// SpriteRenderColor[lvl - 1] needs lvl to be between 1 and the array
						// length.
						lvl = int.Parse (NameObjectClick);
						NuberLVLUp.color = ColorNumberButton [0];
						NuberLVLUp.sprite = SpriteRenderColor [lvl - 1].GetComponent<SpriteRenderer> ().sprite;
						start_levels.Classic (lvl);
						Menu = false;
				} else if (Packs == 2) {
						lvl = int.Parse (NameObjectClick);
						NuberLVLUp.color = ColorNumberButton [5];
						NuberLVLUp.sprite = SpriteRenderColor [lvl - 1].GetComponent<SpriteRenderer> ().sprite;
						start_levels.Tunel (lvl);
						Menu = false;
				} else if (Packs == 3) {
						lvl = int.Parse (NameObjectClick);
						NuberLVLUp.color = ColorNumberButton [1];
						NuberLVLUp.sprite = SpriteRenderColor [lvl - 1].GetComponent<SpriteRenderer> ().sprite;
						start_levels.Hindrance (lvl);
						Menu = false;
				} else if (Packs == 4) {
						lvl = int.Parse (NameObjectClick);
						// Packs 4 to 6 only store the zero-based choice under their own preference
						// key instead of starting a level here.
						PlayerPrefs.SetInt ("splitter", lvl - 1);
						Menu = false;
				} else if (Packs == 5) {
						lvl = int.Parse (NameObjectClick);
						PlayerPrefs.SetInt ("connection", lvl - 1);
						Menu = false;
				} else if (Packs == 6) {
						lvl = int.Parse (NameObjectClick);
						PlayerPrefs.SetInt ("allpacks", lvl - 1);
						Menu = false;
				}
		}

		/// <summary>
		/// Replays the current lvl for packs 1 to 3 with the same colour and sprite setup as
		/// SlectPacks; the caller must already have incremented lvl.
		/// </summary>
		private void NextLvl ()
		{
				if (Packs == 1) {
						NuberLVLUp.color = ColorNumberButton [0];
						NuberLVLUp.sprite = SpriteRenderColor [lvl - 1].GetComponent<SpriteRenderer> ().sprite;
						start_levels.Classic (lvl);
				} else if (Packs == 2) {
						NuberLVLUp.color = ColorNumberButton [5];
						NuberLVLUp.sprite = SpriteRenderColor [lvl - 1].GetComponent<SpriteRenderer> ().sprite;
						start_levels.Tunel (lvl);
				} else if (Packs == 3) {
						NuberLVLUp.color = ColorNumberButton [1];
						NuberLVLUp.sprite = SpriteRenderColor [lvl - 1].GetComponent<SpriteRenderer> ().sprite;
						start_levels.Hindrance (lvl);
				}
		}

		private void SelectLvl ()
		{
				// Any clicked name other than the three navigation buttons is treated as a level
				// number.
				if (NameObjectClick != "Esc" && NameObjectClick != "next" && NameObjectClick != "home") {
						LevlGo.transform.localPosition = new Vector2 (12f, 0f);
						AnimMenu.SetInteger ("Play", 1);
						SlectPacks ();
						if (AdmobVNTIS.jo != null) {
								AdmobVNTIS.jo.Call ("removeBanner");
						}
				} else if (NameObjectClick == "next") {
						// Level 25 is the last in a pack, so "next" from it returns to the main
						// menu like "home".
						if (lvl < 25) {
								lvl++;
								NextLvl ();
								AnimMenu.SetInteger ("Play", 1);
								Menu = false;
								if (AdmobVNTIS.jo != null) {
										AdmobVNTIS.jo.Call ("removeBanner");
								}
						} else {
								SelectGO.transform.localPosition = new Vector2 (6f, 12f);
								LevlGo.transform.localPosition = new Vector2 (12f, 12f);
								AnimMenu.SetBool ("Click", false);
								status = "MainMenu";
								Packs = 0;
								TableNew_Temp_Dest = false;
								if (PlayerPrefs.GetInt ("TableLike") == 0) {
										TableLike_Temp = Instantiate (TableLike) as GameObject;
								}
						}
				} else if (NameObjectClick == "Esc") {
						// Unlike "home" and the last-level "next", Esc leaves SelectGO and LevlGo
						// where they are and shows no TableLike popup.
						AnimMenu.SetBool ("Click", false);
						status = "MainMenu";
						Packs = 0;
						TableNew_Temp_Dest = false;
				} else if (NameObjectClick == "home") {
						SelectGO.transform.localPosition = new Vector2 (6f, 12f);
						LevlGo.transform.localPosition = new Vector2 (12f, 12f);
						AnimMenu.SetBool ("Click", false);
						status = "MainMenu";
						Packs = 0;
						TableNew_Temp_Dest = false;
						if (PlayerPrefs.GetInt ("TableLike") == 0) {
								TableLike_Temp = Instantiate (TableLike) as GameObject;
						}
				}
		}

		public void UnselectBack ()
		{
				string[] separator = new string[1] { "," };
				string[] array = PlayerPrefs.GetString ("Lvlcompleted").Split (separator, System.StringSplitOptions.RemoveEmptyEntries);
				for (int j = 0; j < array.Length; j++) {
						int num = int.Parse (array [j]);
						// Keeps only ids in this pack, e.g. for pack 3 the range 51..75, and maps
						// id 54 to background index 54-1-50 = 3, hiding it to mark the level done.
						if (num > (Packs-1)*25 && num < Packs*25+1) {
								BgNumbersLvl [num - 1 - ((Packs-1)* 25)].SetActive (false);
						}
				}
		}

		private void Unselect (int q)
		{
				// Reactivates every background first, so only levels completed in the newly chosen
				// pack end up hidden.
				foreach (GameObject bg in BgNumbersLvl) {
						bg.SetActive (true);
				}
				NameSprite.sprite = SelectLVLname [q];
				string[] separator = new string[1] { "," };
				string[] array = PlayerPrefs.GetString ("Lvlcompleted").Split (separator, System.StringSplitOptions.RemoveEmptyEntries);
				foreach (GameObject gO in SpriteRenderColor) {
						gO.GetComponent<SpriteRenderer>().color = ColorNumberButton [q];
				}
				foreach (GameObject gO2 in BgNumbersLvl) {
						// Backgrounds take the pack colour at alpha 180, so they look fainter than
						// the number sprites.
						gO2.GetComponent<SpriteRenderer>().color = new Color32 (ColorNumberButton [q].r, ColorNumberButton [q].g, ColorNumberButton [q].b, 180);
				}
				for (int j = 0; j < array.Length; j++) {
						int num = int.Parse (array [j]);
						if (num > (Packs-1)*25 && num < Packs*25+1) {
								BgNumbersLvl [num - 1 - ((Packs-1)* 25)].SetActive (false);
						}
				}
		}

		private void MainMenu ()
		{
				SelectGO.transform.localPosition = new Vector2 (6f, 0f);
				if (NameObjectClick == "classic") {
						Packs = 1;
						Unselect (0);
						AnimMenu.SetBool ("Click", true);
						status = "SelectLvl";
						if (!TableLike_Temp_Dest) {
								Destroy (TableLike_Temp);
						}
						if (!TableLike_Temp_Dest) {
								Destroy (TableTime_Temp);
						}
						Destroy (TableNew_Temp);
				} else if (NameObjectClick == "hindrance") {
						Packs = 3;
						Unselect (1);
						AnimMenu.SetBool ("Click", true);
						status = "SelectLvl";
						if (!TableLike_Temp_Dest) {
								Destroy (TableLike_Temp);
						}
						if (!TableLike_Temp_Dest) {
								Destroy (TableTime_Temp);
						}
						Destroy (TableNew_Temp);
				} else if (NameObjectClick == "splitter") {
						if (PlayerPrefs.GetInt ("TableNew") == 0) {
								Destroy (TableNew_Temp);
								PlayerPrefs.SetInt ("TableNew", 1);
						}
						if (!TableLike_Temp_Dest) {
								Destroy (TableLike_Temp);
						}
						if (!TableLike_Temp_Dest) {
								Destroy (TableTime_Temp);
						}
						// Below rank sprite index 5 the TableTime popup is shown instead of
						// loading the timed levels; otherwise scene 1 loads with a one-second
						// white fade.
						if (PlayerPrefs.GetInt ("SpriteRank") < 5) {
								TableTime_Temp = Instantiate (TableTime) as GameObject;
								TableTime_Temp_Dest = true;
						} else {
								TimeLevelsBool = true;
								AutoFade.LoadLevel (1, 1f, 1f, Color.white);
								if (AdmobVNTIS.jo != null) {
										AdmobVNTIS.jo.Call ("removeBanner");
								}
						}
				} else if (NameObjectClick == "tunel") {
						Packs = 2;
						Unselect (5);
						AnimMenu.SetBool ("Click", true);
						status = "SelectLvl";
						if (!TableLike_Temp_Dest) {
								Destroy (TableLike_Temp);
						}
						if (!TableLike_Temp_Dest) {
								Destroy (TableTime_Temp);
						}
						Destroy (TableNew_Temp);
				} else if (NameObjectClick == "play") {
						Application.OpenURL ("https://play.google.com/store/apps/developer?id=LorvaVia");
				} else if (NameObjectClick == "like") {
						PlayerPrefs.SetInt ("TableLike", 1);
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.LorvaVia.HexAndLine");
				} else if (NameObjectClick == "sounds") {
						// A "Soudns" value of 0 means sound is on, so this click mutes and stores
						// 1; the next click restores full volume.
						if (PlayerPrefs.GetInt ("Soudns") == 0) {
								SoundScript.audio.volume = 0f;
								PlayerPrefs.SetInt ("Soudns", 1);
						} else {
								SoundScript.audio.volume = 1f;
								PlayerPrefs.SetInt ("Soudns", 0);
						}
				}
		}

		private void ShowBunner ()
		{
				// Shows the loaded interstitial, then immediately prepares the next one so a later
				// call has an ad ready.
				interstital.showInterstitialImmediately ();
				interstital.prepareInterstitial ();
		}
}
