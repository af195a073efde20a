/*
 * Builds and edits the red trail while the mouse is held down. Each Update raycasts the pointer. A
 * hit on a neighbouring free cell appends it to RadGrid and spawns a connector in RadLine. A hit
 * on an earlier trail cell cuts the trail back to that cell. A hit on the red end cell finishes
 * the path and locks input until release. Entering a tunnel cell sets a mode that refuses vertical
 * steps until a later step leaves it, and the tunnel's side sprites are tinted on entry and on
 * exit. pos_first holds the trail's head, and every cut goes through Destroy, which trims both
 * lists after index.
 */
using UnityEngine;
using System.Collections.Generic;

public class RedСontreoller : MonoBehaviour
{
		/// <summary>
		/// Connector sprites in the order steps were taken, so RadLine[i] normally sits on
		/// RadGrid[i]; a step whose y does not change adds a cell but no connector, and the two
		/// lists then drift apart.
		/// </summary>
		public List <GameObject> RadLine = new List <GameObject>();
        /// <summary>
        /// Cells of the trail in entry order; the cut logic works on positions in this list.
        /// </summary>
        public List <GameObject> RadGrid = new List <GameObject>();
        public GameObject Lines;
        /// <summary>
        /// Tunnel cell most recently entered; its TunelScripts sprites are the ones tinted and
        /// reset.
        /// </summary>
        GameObject Tunel;
        /// <summary>
        /// Direction code 1 to 4, written by Line_Rotate on diagonal steps only; it selects which
        /// tunnel side sprite gets tinted.
        /// </summary>
        int TunelRot;
        /// <summary>
        /// True from entering a tunnel until a step leaves it; while set, vertical steps are
        /// refused.
        /// </summary>
        bool TinelActive;
        bool TunelCrossed;
        /// <summary>
        /// Position of the tunnel cell in RadGrid; starting at -10 keeps Destroy's TunelIndex &gt;
        /// index test false before any tunnel is entered, even when index is -1.
        /// </summary>
        int TunelIndex=-10;

        /// <summary>
        /// Scales the neighbour window: with 0.7, a step must differ by less than 0.7 in x and less
        /// than 0.84 in y.
        /// </summary>
        public static float ScaleIndex =0.7f;
        /// <summary>
        /// Cut point for Destroy, which keeps RadGrid[0..index]; -1 clears the whole trail.
        /// </summary>
        int index;
        int indexRed;
        /// <summary>
        /// Once set, dragging is ignored until the button is released.
        /// </summary>
        bool miss;
        /// <summary>
        /// Head of the trail, the cell the next step must neighbour; it is static, so other classes
        /// can read or set it.
        /// </summary>
        public static Vector3 pos_first;
        Vector3 pos_last;
        Quaternion rotation_Line;
		void Update ()
		{
                // A value of -1 makes Destroy drop every cell and connector.
                if (start_levels.ReFin ) {
                    index = -1;
                    Destroy ();
                }
				if (Global_move.global_color == GlobalColor.red) {
						if (Input.GetMouseButton (0)	&& !miss) {
								RaycastHit2D hit = Physics2D.Raycast (Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
								if (hit.collider!=null) {
										// Skipping the head's own position stops the cell under a
										// held pointer from being re-added every frame.
										if (hit.collider.gameObject.tag == "Grid" && hit.collider.gameObject.transform.position != pos_first) {
												pos_last = hit.collider.gameObject.transform.position;
												// Example: a head at (0, 0) and a hit at (0.6, 0.8)
												// passes (0.6 < 0.7, 0.8 < 0.84); a hit at (0.7, 0)
												// fails.
												if (Mathf.Abs (pos_first.x - pos_last.x) < 1 *ScaleIndex && Mathf.Abs (pos_first.y - pos_last.y) < 1.2f *ScaleIndex) {
                                                        if (!TinelActive) {
                                                                Line_Rotate ();
                                                                RadGrid.Add (hit.collider.gameObject);
                                                                index = RadGrid.IndexOf (hit.collider.gameObject);
                                                                // Retagging to "red" sends later hits on this cell
                                                                // into the cut branch instead of the extend branch.
                                                                hit.collider.tag = "red";
                                                                pos_first = hit.collider.gameObject.transform.position;
                                                        } else {
                                                                // Inside a tunnel, a step with the same x (straight
                                                                // up or down) is refused.
                                                                if (!((pos_first.y > pos_last.y && pos_first.x == pos_last.x) || (pos_first.y < pos_last.y && pos_first.x == pos_last.x))) {
                                                                        Line_Rotate ();
                                                                        RadGrid.Add (hit.collider.gameObject);
                                                                        index = RadGrid.IndexOf (hit.collider.gameObject);
                                                                        hit.collider.tag = "red";
                                                                        // Line_Rotate has just set TunelRot for this leaving
                                                                        // step, so Tunel_End tints the exit side that
                                                                        // matches it.
                                                                        Tunel_End ();
                                                                        pos_first = hit.collider.gameObject.transform.position;
                                                                }
                                                        }
												}
										}
										else if (hit.collider.gameObject.tag == "red") {
												// Example: with five cells in the trail, touching
												// the second (index 1) removes the last three and
												// moves the head back to it.
												index = RadGrid.IndexOf (hit.collider.gameObject);
												Destroy ();	
                                                pos_first = hit.collider.gameObject.transform.position;
										} else if (hit.collider.gameObject.tag == "red_End") {
                                                pos_last = hit.collider.gameObject.transform.position;
                                                    if (Mathf.Abs (pos_first.x - pos_last.x) < 1 *ScaleIndex && Mathf.Abs (pos_first.y - pos_last.y) < 1.2f *ScaleIndex && !(TinelActive && pos_first.x == pos_last.x)) {
                                                            // Finishing sets start_levels.CountColor2 to 1, and
                                                            // miss blocks further extension until release.
                                                            start_levels.CountColor2=1;
                                                            SoundScript.audio.PlayOneShot (SoundScript.Pucks, 0.7f);
                                                            Line_Rotate ();
                                                            // From inside a tunnel only a diagonal step reaches the end, and it leaves the tunnel.
                                                            if (TinelActive) Tunel_End ();
                                                            RadGrid.Add (hit.collider.gameObject);
                                                            index = RadGrid.IndexOf (hit.collider.gameObject);
                                                            pos_first = hit.collider.gameObject.transform.position;
                                                            miss = true;
                                                    }
										}
                                        else if (hit.collider.gameObject.tag == "Tunel" && !TinelActive) {
                                                 pos_last = hit.collider.gameObject.transform.position;
                                                if (Mathf.Abs (pos_first.x - pos_last.x) < 1* ScaleIndex && Mathf.Abs (pos_first.y - pos_last.y) < 1.2f* ScaleIndex) {
                                                        if (!((pos_first.y > pos_last.y && pos_first.x == pos_last.x) || (pos_first.y < pos_last.y && pos_first.x == pos_last.x))) {
                                                                // This tunnel was already crossed.
                                                                // Touching it again cuts the trail back to the cell
                                                                // before it and locks input.
                                                                if (TunelCrossed) {
                                                                        // TunelIndex - 1 is the cell just before the tunnel,
                                                                        // so the tunnel and everything after it are dropped.
                                                                        index = TunelIndex - 1;
                                                                        Destroy ();
                                                                        miss = true;
                                                                } else {
                                                                        Line_Rotate ();
                                                                        RadGrid.Add (hit.collider.gameObject);
                                                                        index = RadGrid.IndexOf (hit.collider.gameObject);
                                                                        // Remembered so a later cut, or a release
                                                                        // mid-tunnel, can roll back to just before it.
                                                                        TunelIndex = index;
                                                                        pos_first = hit.collider.gameObject.transform.position;
                                                                        Tunel = hit.collider.gameObject;
                                                                        Tunel_Start ();
                                                                }
                                                        }
                                                }
                                        }
								}
						}
								// Release hands control back (the colour goes to none) and unlocks
								// input; an unfinished tunnel crossing is rolled back to the cell
								// before the tunnel.
								if (Input.GetMouseButtonUp (0)) {
										Global_move.global_color = GlobalColor.none;
										miss = false;
										if (TinelActive) {
												index = TunelIndex - 1;
												Destroy ();
												TinelActive = false;
										}
								}
				}
		}

		/// <summary>
		/// Retags and destroys everything after index, undoes the tunnel state if the cut reaches
		/// the tunnel, then shrinks both lists.
		/// </summary>
		void Destroy ()
		{
				for (int i = index+1; i<RadGrid.Count; i++) {
						// End and tunnel cells keep their tags so they are still recognised on
						// later hits.
						if (RadGrid [i].tag != "red_End" && RadGrid [i].tag != "Tunel") {
								RadGrid [i].tag = "Grid";
						}
						// Guard against RadLine being shorter than RadGrid.
						if (i < RadLine.Count) {
								Destroy (RadLine [i]);
						}
				}
                        // The cut reached the tunnel or earlier, so tints whose red channel is 236
                        // (the colour Tunel_Start and Tunel_End apply) go back to white, and the
                        // tunnel flags reset.
                        if (TunelIndex > index) {
                                for (int i = 0; i<4; i++) {
                                        if (((Color32)Tunel.GetComponent<TunelScripts> ().lineTunel [i].color).r == 236) {
                                               Tunel.GetComponent<TunelScripts> ().lineTunel [i].color =Color.white;
                                        }
                                }
                                TunelCrossed = false;
                                TinelActive = false;
                        }

				// Each predicate tests its element's IndexOf against index + 1, so with index 1
				// every element at position 2 or later is removed; an object also listed earlier
				// would be kept.
				RadGrid.RemoveAll (GridAfterIndex);
				RadLine.RemoveAll (LineAfterIndex);
		}



        /// <summary>
        /// Marks the tunnel as entered and tints entry side lineTunel[TunelRot - 1]; a TunelRot
        /// outside 1 to 4 tints nothing.
        /// </summary>
        void Tunel_Start ()
        {
                TinelActive = true;
                if (TunelRot == 1) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [0].color =  new Color32 (236, 100, 111, 255);
                } else if (TunelRot == 2) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [1].color =  new Color32 (236, 100, 111, 255);
                } else if (TunelRot == 3) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [2].color =  new Color32 (236, 100, 111, 255);
                } else if (TunelRot == 4) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [3].color =  new Color32 (236, 100, 111, 255);
                }
        }

        /// <summary>
        /// Tints the exit side at index (TunelRot + 1) mod 4 (1→2, 2→3, 3→0, 4→1), the slot two
        /// places from the one Tunel_Start maps the same code to, and marks the tunnel as crossed.
        /// </summary>
        void Tunel_End ()
        {
                TunelCrossed = true;
                TinelActive = false;
                if (TunelRot == 1) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [2].color =new Color32 (236, 100, 111, 255);
                } else if (TunelRot == 2) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [3].color =new Color32 (236, 100, 111, 255);
                } else if (TunelRot == 3) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [0].color =new Color32 (236, 100, 111, 255);
                } else if (TunelRot == 4) {
                        Tunel.GetComponent<TunelScripts> ().lineTunel [1].color =new Color32 (236, 100, 111, 255);
                }
        }


		 /// <summary>
		 /// RemoveAll predicate for RadLine: true for entries positioned after the cut point.
		 /// </summary>
		 bool LineAfterIndex (GameObject obj)
		{
				if (RadLine.IndexOf (obj) >= index + 1) {
						return true;
				}
				return false;
		}

		 /// <summary>
		 /// RemoveAll predicate for RadGrid, matching LineAfterIndex.
		 /// </summary>
		 bool GridAfterIndex (GameObject obj)
		{
				if (RadGrid.IndexOf (obj) >= index + 1) {
						return true;
				}
				return false;
		}

		/// <summary>
		/// Spawns a connector on the new cell, angled by the step direction: down 0°, up 180°,
		/// up-right 120°, down-right 60°, down-left 300°, up-left 240°. Only the four diagonals set
		/// TunelRot, to 3, 4, 1 and 2 respectively, and a step that keeps the same y spawns
		/// nothing.
		/// </summary>
		void Line_Rotate ()
		{

            if (pos_first.y > pos_last.y &&  pos_first.x ==pos_last.x ) {
                GameObject lineR =Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 0))as GameObject;
                    RadLine.Add (lineR);
                    lineR.transform.parent = start_levels.ObjectTime.transform;
            }

            else if (pos_first.y < pos_last.y && pos_first.x ==pos_last.x ) {
					
                GameObject lineR =Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 180))as GameObject;
                    RadLine.Add (lineR);
                    lineR.transform.parent = start_levels.ObjectTime.transform;
            } 
            else if (pos_first.x < pos_last.x && pos_first.y < pos_last.y) {
                GameObject lineR =Instantiate (Lines , new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 120))as GameObject;
                    RadLine.Add (lineR);
                    lineR.transform.parent = start_levels.ObjectTime.transform; 
                    TunelRot = 3;
            }
            else  if (pos_first.x < pos_last.x && pos_first.y > pos_last.y) {
				
                GameObject lineR =Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 60))as GameObject;
                    RadLine.Add (lineR);
                    lineR.transform.parent = start_levels.ObjectTime.transform;
                    TunelRot = 4;
            } else if (pos_first.x > pos_last.x && pos_first.y > pos_last.y) {
                    
                    GameObject lineR = Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 300))as GameObject;
					
                    RadLine.Add (lineR);
                    lineR.transform.parent = start_levels.ObjectTime.transform;
                    TunelRot = 1;
            } else if (pos_first.x > pos_last.x && pos_first.y < pos_last.y) {
                    GameObject lineR =Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 240))as GameObject;

                    RadLine.Add (lineR);
                    lineR.transform.parent = start_levels.ObjectTime.transform;
                    TunelRot = 2;
            }

		}
}
