/*
 * Lets the player drag out the purple path across grid cells while Global_move.global_color is 3,
 * accepting one neighbouring cell per step. Every accepted step stores the cell in RadGrid and,
 * through Line_Rotate, a turned line segment in RadLine. Destroy shortens both lists together when
 * an earlier purple cell is touched, the button is released inside a tunnel, or a tunnel that was
 * already crossed is touched. Tunnel cells are entered and left only diagonally, and Tunel_Start
 * and Tunel_End paint the matching lineTunel sides purple. Reaching the purple end cell sets
 * start_levels.CountColor3 and freezes input until release.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PurpleСontreoller : MonoBehaviour 
{
    /// <summary>
    /// Sets the neighbour limits |dx| &lt; 1 * ScaleIndex and |dy| &lt; 1.2f * ScaleIndex. With
    /// 0.7, an offset of (0.5, 0.6) is accepted (0.6 &lt; 0.84), while an offset of (0.75, 0) is
    /// rejected.
    /// </summary>
    public static float ScaleIndex = 0.7f;
    /// <summary>
    /// Line prefab that Line_Rotate clones for every step.
    /// </summary>
    public GameObject Lines;
	public List<GameObject> RadLine = new List<GameObject> ();//запись линий
	public List<GameObject> RadGrid = new List<GameObject>();//запись сетки

	private GameObject Tunel;
	/// <summary>
	/// RadGrid position of the tunnel cell. Starting at -10 keeps Destroy's TunelIndex &gt; index
	/// check false before any tunnel is entered, including the reset with index -1.
	/// </summary>
	private int TunelIndex=-10;
	/// <summary>
	/// Diagonal direction of the most recent step, written by Line_Rotate (1 down-left, 2 up-left,
	/// 3 up-right, 4 down-right). It decides which tunnel side is painted.
	/// </summary>
	private int TunelRot;

	/// <summary>
	/// True while the path is inside a tunnel cell; vertical steps are skipped during that time.
	/// </summary>
	private bool TinelActive;
	/// <summary>
	/// Set after leaving the tunnel, so touching it again trims the path rather than re-entering.
	/// </summary>
	private bool TunelCrossed;
	
    /// <summary>
    /// RadGrid position of the last cell to keep; everything above it is removed by Destroy.
    /// </summary>
    private int index;
	private int indexRed;

	/// <summary>
	/// Blocks held-button input after the end is reached or a crossed tunnel is touched, until the
	/// next release.
	/// </summary>
	private bool miss = false;

	/// <summary>
	/// Position of the path's current last cell, which the next step is measured from. As a static
	/// field it is shared by the whole class and readable from other code.
	/// </summary>
	public static Vector3 pos_first;
	/// <summary>
	/// Position of the candidate cell under the pointer.
	/// </summary>
	private Vector3 pos_last;

	private Quaternion rotation_Line;

	/// <summary>
	/// Runs every frame. It first handles a level reset, then, only while purple is selected, grows
	/// or trims the path from the cell under the held button and tidies up on release.
	/// </summary>
	void Update () 
	{
        // Setting index to -1 makes Destroy clear the whole path.
        if (start_levels.ReFin == true)
        {
            index = -1;
            Destroy();
        }
        
		if (Global_move.global_color == 3) 
		{
						if (Input.GetMouseButton (0) && miss == false) {
								// A 2D raycast with zero direction returns the collider under the
								// pointer's world position.
								RaycastHit2D ray = Physics2D.Raycast (Camera.main.ScreenToWorldPoint (Input.mousePosition), Vector2.zero);

								if (ray.collider != null) {
										// Skipping the cell at pos_first stops the current last
										// cell from being appended again on later frames.
										if (ray.collider.gameObject.tag == "Grid" && ray.collider.gameObject.transform.position != pos_first) 
										{
												pos_last = ray.collider.gameObject.transform.position;

                                                if (Mathf.Abs(pos_first.x - pos_last.x) < 1 * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex)
												{
                                                    // Outside a tunnel the neighbour is accepted and
                                                    // tagged purple, which marks it as belonging to this
                                                    // path.
                                                    if (TinelActive == false)
                                                    {
                                                        Line_Rotate();

                                                        RadGrid.Add(ray.collider.gameObject);
                                                        index = RadGrid.IndexOf(ray.collider.gameObject);
                                                        ray.collider.tag = "purple";
                                                        pos_first = ray.collider.gameObject.transform.position;
                                                    }
                                                    else
                                                    {
                                                        // While inside a tunnel, a step with the same x and
                                                        // a different y is dropped, so the exit must be
                                                        // diagonal.
                                                        if (pos_first.y > pos_last.y && pos_first.x == pos_last.x || pos_first.y < pos_last.y && pos_first.x == pos_last.x)
                                                        { }
                                                        else
                                                        {
                                                            Line_Rotate();

                                                            RadGrid.Add(ray.collider.gameObject);
                                                            index = RadGrid.IndexOf(ray.collider.gameObject);
                                                            ray.collider.tag = "purple";
                                                            // Called after Line_Rotate so that TunelRot reflects
                                                            // the exit step's direction.
                                                            Tunel_End();
                                                            pos_first = ray.collider.gameObject.transform.position;
                                                        }
                                                        
                                                    }
                                                }
										}
										else if (ray.collider.gameObject.tag == "purple")
										{
												// Touching a purple cell trims everything after it.
												// If IndexOf returns -1 because the cell is not
												// listed, the whole path is cleared.
												index = RadGrid.IndexOf (ray.collider.gameObject);
												Destroy ();

												// Drawing resumes from the touched cell.
												pos_first = ray.collider.gameObject.transform.position;
										}
										else if (ray.collider.gameObject.tag == "purple_End")
										{
												pos_last = ray.collider.gameObject.transform.position;

                                                // Same neighbour limits as a grid step, with
                                                // vertical steps refused while inside a tunnel.
                                                if (Mathf.Abs(pos_first.x - pos_last.x) < 1 * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex && !(TinelActive && pos_first.x == pos_last.x))
												{
                                                        // The end cell keeps its "purple_End" tag, which
                                                        // Destroy also preserves, so it can be reached again
                                                        // after a trim.
                                                        start_levels.CountColor3 = 1;
                                                        SoundScript.audio.PlayOneShot(SoundScript.Pucks, 0.7f);
                                                        Line_Rotate();
                                                        // From inside a tunnel only a diagonal step reaches the end, and it leaves the tunnel.
                                                        if (TinelActive) Tunel_End();

                                                        RadGrid.Add(ray.collider.gameObject);
                                                        index = RadGrid.IndexOf(ray.collider.gameObject);
                                                		pos_first = ray.collider.gameObject.transform.position;
                                                        // Freezes drawing until the button is released.
                                                        miss = true;
												}
										}
										else if (ray.collider.gameObject.tag == "Tunel" && TinelActive == false) 
										{
												// Runs only outside a tunnel. The tunnel cell is not
												// retagged, so it still reads as "Tunel".
												pos_last = ray.collider.gameObject.transform.position;

                                                if (Mathf.Abs(pos_first.x - pos_last.x) < 1 * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex)
												{
														// Vertical steps onto a tunnel are ignored; only
														// diagonal entry counts.
														if (pos_first.y > pos_last.y && pos_first.x == pos_last.x || pos_first.y < pos_last.y && pos_first.x == pos_last.x)
														{ }
														else if(TunelCrossed)
														{
																// The tunnel was already exited, so
																// touching it again cuts back to before the tunnel
																// and stops drawing.
																index=TunelIndex-1;

                                                                Destroy();
                                                                miss = true;
														}
														else
														{
                                                                Line_Rotate();
                                                                RadGrid.Add(ray.collider.gameObject);
                                                                index = RadGrid.IndexOf(ray.collider.gameObject);
                                                                // Saved so that a release inside the tunnel, or
                                                                // touching it after crossing, can trim back to the
                                                                // cell before it.
                                                                TunelIndex = index;

                                                                pos_first = ray.collider.gameObject.transform.position;

                                                                Tunel = ray.collider.gameObject;

                                                                // Tunel_Start paints the entry side chosen by the
                                                                // TunelRot that Line_Rotate just set.
                                                                Tunel_Start();
														}                           
										 				}
										}
								}
						}

		// Release clears the color selection and re-enables input. A path left inside a tunnel is
		// trimmed to the cell before it.
		if (Input.GetMouseButtonUp (0)) {
						Global_move.global_color = GlobalColor.none;
						miss = false;

						if (TinelActive == true) {
								index = TunelIndex - 1;
								Destroy ();
                                TinelActive = false;
						}
						
				}
		}
	}

    /// <summary>
    /// Keeps only the first index + 1 entries of the path. Later cells go back to "Grid" and their
    /// lines are destroyed. If the trim reaches the tunnel cell, its purple sides turn white and
    /// the tunnel flags reset.
    /// </summary>
    void Destroy()
    {
            for (int i = index + 1; i < RadGrid.Count; i++)
            {
                // End and tunnel cells keep their tags so they are still detected by their own
                // branches.
                if (RadGrid[i].tag != "purple_End" && RadGrid[i].tag != "Tunel")
                    RadGrid[i].tag = "Grid";

                // This call binds to Unity's Object.Destroy, which removes the object at the end
                // of the frame, so RadLine still holds it for RemoveAll below.
                if (i < RadLine.Count)
                    Destroy(RadLine[i]);
            }

            // Example: with the tunnel at TunelIndex 4, trimming to index 3 resets the tunnel,
            // while trimming to index 6 leaves it.
            if (TunelIndex > index)
            {
                for (int i = 0; i < 4; i++)
                {
                    // A side is recognised as purple by its red channel of 163, the value written
                    // by Tunel_Start and Tunel_End.
                    if (((Color32)Tunel.GetComponent<TunelScripts>().lineTunel[i].color).r == 163)
                        Tunel.GetComponent<TunelScripts>().lineTunel[i].color = Color.white;
                }

                TunelCrossed = false;
                TinelActive = false;
            }

            // Removes the entries above index from both lists.
            RadGrid.RemoveAll(GridAfterIndex);
            RadLine.RemoveAll(LineAfterIndex);
            
    }

	/// <summary>
	/// Sets the inside-tunnel flag and paints lineTunel[TunelRot - 1] for the entry step. For
	/// example, a down-left entry (TunelRot 1) paints lineTunel[0].
	/// </summary>
	void Tunel_Start()
	{
				TinelActive = true;
				if (TunelRot == 1) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [0].color = new Color32 (163, 106, 195, 255);			
				} 
				else if (TunelRot == 2) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [1].color = new Color32 (163, 106, 195, 255);
				} 
				else if (TunelRot == 3) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [2].color = new Color32 (163, 106, 195, 255);
				} 
				else if (TunelRot == 4) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [3].color = new Color32 (163, 106, 195, 255);
				}
	}
	
	/// <summary>
	/// Sets the crossed flag and paints the side two places on from the entry side for the same
	/// TunelRot. For example, leaving down-left (TunelRot 1) paints lineTunel[2].
	/// </summary>
	void Tunel_End()
	{
                TunelCrossed = true;
				TinelActive = false;
                

				if (TunelRot == 1) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [2].color = new Color32 (163, 106, 195, 255);			
				} 
				else if (TunelRot == 2) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [3].color = new Color32 (163, 106, 195, 255);
				} 
				else if (TunelRot == 3) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [0].color = new Color32 (163, 106, 195, 255);
				} 
				else if (TunelRot == 4) 
				{
						Tunel.GetComponent<TunelScripts> ().lineTunel [1].color =new Color32 (163, 106, 195, 255);
				}

		
	}

	 /// <summary>
	 /// RemoveAll predicate: true when the line sits above index in RadLine.
	 /// </summary>
	 bool LineAfterIndex(GameObject obj) 
	{
				 if (RadLine.IndexOf (obj) >= index + 1)
						return true;
				 return false;
	}

	 /// <summary>
	 /// RemoveAll predicate: true when the cell sits above index in RadGrid.
	 /// </summary>
	 bool GridAfterIndex(GameObject obj) 
	{
				 if (RadGrid.IndexOf (obj) >= index + 1)
						return true;
				 return false;
	}

	/// <summary>
	/// Clones the line prefab at pos_last, rotated by the direction from pos_first, and parents it
	/// to start_levels.ObjectTime. Straight down is 0 degrees, and each other direction gets its
	/// own angle. A step matching none of the six cases, such as one with equal y, adds no line and
	/// leaves TunelRot as it was.
	/// </summary>
	void Line_Rotate()
	{
				// The vertical cases rely on exact float equality of x.
				if (pos_first.y > pos_last.y && pos_first.x == pos_last.x) 
				{
						GameObject ressurs_x = Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 0)) as GameObject;
						RadLine.Add (ressurs_x);
			ressurs_x.transform.parent= start_levels.ObjectTime.transform;
				} 
				else if (pos_first.y < pos_last.y && pos_first.x == pos_last.x) 
				{
						GameObject ressurs_x = Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 180)) as GameObject;
						RadLine.Add (ressurs_x);
			ressurs_x.transform.parent= start_levels.ObjectTime.transform;
				} 
				else if (pos_first.x < pos_last.x && pos_first.y < pos_last.y) 
				{
						// Up-right step.
						GameObject ressurs_x = Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 120)) as GameObject;
						RadLine.Add (ressurs_x);
			ressurs_x.transform.parent= start_levels.ObjectTime.transform;
			
						TunelRot = 3;
				} 
				else if (pos_first.x < pos_last.x && pos_first.y > pos_last.y) 
				{
						// Down-right step.
						GameObject ressurs_x = Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 60)) as GameObject;
						RadLine.Add (ressurs_x);
			ressurs_x.transform.parent= start_levels.ObjectTime.transform;
			
						TunelRot = 4;
				} 
				else if (pos_first.x > pos_last.x && pos_first.y > pos_last.y) 
				{
						// Down-left step.
						GameObject ressurs_x = Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 300)) as GameObject;
						RadLine.Add (ressurs_x);
						ressurs_x.transform.parent= start_levels.ObjectTime.transform;
				
						TunelRot = 1;
				}
				else if (pos_first.x > pos_last.x && pos_first.y < pos_last.y) 
				{
						// Up-left step.
						GameObject ressurs_x = Instantiate (Lines, new Vector3 (pos_last.x, pos_last.y, 0), Quaternion.Euler (0, 0, 240)) as GameObject;
						RadLine.Add (ressurs_x);
			ressurs_x.transform.parent= start_levels.ObjectTime.transform;
			
						TunelRot = 2;
				}
	}
	
}
