/*
 * Lets the player drag a green path across grid cells with the mouse while
 * Global_move.global_color is 5. Each frame, the code raycasts the cell under the cursor and acts
 * on it. A free neighbouring cell is added to RadGrid, and Line_Rotate adds a rotated segment for
 * it to RadLine. Touching an earlier green cell cuts the path back to that cell through Destroy,
 * and reaching the green_End cell completes the colour. Tunnel cells are entered and left only by
 * diagonal steps; Tunel_Start and Tunel_End light the tunnel's sides, and Destroy unlights them
 * when a cut reaches the tunnel. The index field must be set before each Destroy call, because
 * Destroy removes every entry after it.
 */
using UnityEngine;
using System.Collections.Generic;

public class GreenСontreoller : MonoBehaviour {

	public GameObject Lines;
	private GameObject Tunel;
	/// <summary>
	/// Direction code of the last diagonal step: 1 down-left, 2 up-left, 3 up-right, 4 down-right.
	/// Line_Rotate sets it and vertical steps leave it unchanged, so it picks which tunnel side
	/// gets lit.
	/// </summary>
	private int TunelRot = 0;
	
	/// <summary>
	/// True from entering a tunnel until leaving it; TunelCrossed then records that the tunnel has
	/// been passed.
	/// </summary>
	private bool TinelActive = false;
	private bool TunelCrossed = false;
	/// <summary>
	/// RadGrid position of the tunnel cell; the starting -10 keeps the TunelIndex &gt; index test
	/// in Destroy false even when index is -1.
	/// </summary>
	private int TunelIndex = -10;

	/// <summary>
	/// Position in RadGrid of the last cell to keep; Destroy removes everything after it.
	/// </summary>
	private int index;
	private int indexRed;
	/// <summary>
	/// Set once the path reaches its end or is cut back at a crossed tunnel, and blocks further
	/// drawing until the button is released.
	/// </summary>
	private bool miss = false;

	/// <summary>
	/// The two lists grow together, a line and then its cell, so a step's segment and its target
	/// cell share an index.
	/// </summary>
	public List<GameObject> RadLine = new List<GameObject>();
	public List<GameObject> RadGrid = new List<GameObject>();
	/// <summary>
	/// Centre of the last accepted cell, around which the next cell must fall inside the neighbour
	/// box.
	/// </summary>
	public static Vector3 pos_first;
    private Vector3 pos_last;
	private Quaternion rotation_Line;

	/// <summary>
	/// Scales the neighbour box: with 0.7 a cell must be closer than 0.7 in x and 0.84 in y.
	/// </summary>
	public static float ScaleIndex = 0.7f;

	void Update () {
        // A level reset: index -1 makes Destroy clear the whole path.
        if (start_levels.ReFin == true)
        {
			index = -1;
            Destroy();
        }
        if (Global_move.global_color == 5)
        {
            if (Input.GetMouseButton(0)  && miss==false)
            {
				// A zero-direction ray only returns the 2D collider lying under the cursor point.
				RaycastHit2D collider_raykast = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
				if (collider_raykast.collider != null) 
				{
					if (collider_raykast.collider.gameObject.tag == "Grid" && collider_raykast.collider.gameObject.transform.position != pos_first)
					{
						pos_last = collider_raykast.collider.gameObject.transform.position;
						if (Mathf.Abs(pos_first.x - pos_last.x) < 1f * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex)
						{
							if  (!TinelActive)
							{	
								Line_Rotate();
								RadGrid.Add(collider_raykast.collider.gameObject);
								index = RadGrid.IndexOf(collider_raykast.collider.gameObject);
								collider_raykast.collider.tag = "green";			
								pos_first = collider_raykast.collider.gameObject.transform.position;
							}
							else if (pos_first.y > pos_last.y && pos_first.x == pos_last.x || pos_first.y < pos_last.y && pos_first.x == pos_last.x)
							{
								
							}
							else
							{
								// Inside a tunnel, vertical steps are ignored by the empty branch
								// above, and a diagonal step takes the cell and leaves the tunnel.
								Line_Rotate();
								RadGrid.Add(collider_raykast.collider.gameObject);
								index = RadGrid.IndexOf(collider_raykast.collider.gameObject);
								collider_raykast.collider.tag = "green";
								Tunel_End();			
								pos_first = collider_raykast.collider.gameObject.transform.position;
							}
						}
					}	
					else if (collider_raykast.collider.gameObject.tag == "green")
					{
						// Back-tracking onto the path drops every cell after this one, and drawing
						// continues from it.
						index = RadGrid.IndexOf(collider_raykast.collider.gameObject);
						Destroy();
						pos_first = collider_raykast.collider.gameObject.transform.position;
					}
					else if (collider_raykast.collider.gameObject.tag == "green_End")
					{
						                
						pos_last = collider_raykast.collider.gameObject.transform.position;
						if (Mathf.Abs(pos_first.x - pos_last.x) < 1f * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex && !(TinelActive && pos_first.x == pos_last.x))
						{
							// Marks colour 5 as connected; setting miss stops the path going past
							// the end.
							start_levels.CountColor5 = 1;
							SoundScript.audio.PlayOneShot(SoundScript.Pucks, 0.7f);
							Line_Rotate();
							// From inside a tunnel only a diagonal step reaches the end, and it leaves the tunnel.
							if (TinelActive) Tunel_End();
							RadGrid.Add(collider_raykast.collider.gameObject);
							index = RadGrid.IndexOf(collider_raykast.collider.gameObject);
							
							pos_first = collider_raykast.collider.gameObject.transform.position;
							miss = true;
						}
					}				
					else if (collider_raykast.collider.gameObject.tag == "Tunel" && !TinelActive)
					{
						pos_last = collider_raykast.collider.gameObject.transform.position;
						if (Mathf.Abs(pos_first.x - pos_last.x) < 1f * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex)
						{
							
							// A tunnel cannot be entered by a vertical step.
							if (pos_first.y > pos_last.y && pos_first.x == pos_last.x || pos_first.y < pos_last.y && pos_first.x == pos_last.x)
							{
								
							}
							else if (TunelCrossed)
							{
								// Stepping onto a tunnel already crossed cuts the path back to the
								// cell before it and stops drawing.
								index = TunelIndex - 1;
								Destroy();
								miss = true;
							}
							else
							{
								Line_Rotate();
								RadGrid.Add(collider_raykast.collider.gameObject);
								index = RadGrid.IndexOf(collider_raykast.collider.gameObject);
								TunelIndex = index;
								pos_first = collider_raykast.collider.gameObject.transform.position;
								Tunel = collider_raykast.collider.gameObject;
								Tunel_Start();
							}
						}
					}		
				}		
            }

			if (Input.GetMouseButtonUp(0))
            {
                Global_move.global_color = GlobalColor.none;
				miss = false;
				// Releasing halfway through a tunnel cuts the path back to the cell before the
				// tunnel.
				if (TinelActive)
				{
					index = TunelIndex-1;
					Destroy();
					TinelActive = false;
				}
            }
        }
    }

    private void Destroy()
    {
        // Removed cells go back to Grid, while end and tunnel cells keep their tags; the line at
        // the same index is destroyed, with a guard for when RadLine is shorter than RadGrid.
        for (int i = index + 1; i < RadGrid.Count; i++)
        {
			if (RadGrid[i].tag != "green_End" && RadGrid[i].tag != "Tunel")
			{
				RadGrid[i].tag = "Grid";
			}
			if (i < RadLine.Count) Object.Destroy(RadLine[i]);
        }
		// The cut reaches the tunnel, so sides whose red byte is 100 (the colour set by
		// Tunel_Start and Tunel_End) turn white and the tunnel state is cleared.
		if (TunelIndex > index)
		{
			for (int i = 0; i < 4; i++)
			{
				if (((Color32)Tunel.GetComponent<TunelScripts>().lineTunel[i].color).r == 100)
				{
					Tunel.GetComponent<TunelScripts>().lineTunel[i].color = Color.white;
				}
			}
			TunelCrossed = false;
			TinelActive = false;
		}
		// The predicates use IndexOf, so they remove entries whose position is past index.
		RadGrid.RemoveAll(GridAfterIndex);
	    RadLine.RemoveAll(LineAfterIndex);
	}
	/// <summary>
	/// Lights the side the path entered through, which is lineTunel[TunelRot - 1], using the
	/// direction of the step Line_Rotate just made.
	/// </summary>
	private void Tunel_Start()
	{
		TinelActive = true;
		if (TunelRot == 1)
		{
			Tunel.GetComponent<TunelScripts>().lineTunel[0].color = new Color32(100,193,82,255);
		}
		else if (TunelRot == 2)
		{
			Tunel.GetComponent<TunelScripts>().lineTunel[1].color = new Color32(100,193,82,255);
		}
		else if (TunelRot == 3)
		{	
			Tunel.GetComponent<TunelScripts>().lineTunel[2].color = new Color32(100,193,82,255);
		}
		else if (TunelRot == 4)
		{
			Tunel.GetComponent<TunelScripts>().lineTunel[3].color = new Color32(100,193,82,255);
		}
	}

	/// <summary>
	/// Lights the side two away from the entry side for the same direction, which is index
	/// (TunelRot + 1) mod 4. For example, entering and leaving down-left (TunelRot 1) lights sides
	/// 0 and 2.
	/// </summary>
	private void Tunel_End()
	{
		TunelCrossed = true;
		TinelActive = false;
		if (TunelRot == 1)
		{
			Tunel.GetComponent<TunelScripts>().lineTunel[2].color = new Color32(100,193,82,255);
		}
		else if (TunelRot == 2)
		{
			Tunel.GetComponent<TunelScripts>().lineTunel[3].color = new Color32(100,193,82,255);
		}
		else if (TunelRot == 3)
		{	
			Tunel.GetComponent<TunelScripts>().lineTunel[0].color = new Color32(100,193,82,255);
		}
		else if (TunelRot == 4)
		{
			Tunel.GetComponent<TunelScripts>().lineTunel[1].color = new Color32(100,193,82,255);
		}
	}
	private bool LineAfterIndex(GameObject obj){
		if (RadLine.IndexOf(obj) >= index+1)
			return true;
		else
			return false;
	}
	private bool GridAfterIndex(GameObject obj){
		if (RadGrid.IndexOf(obj) >= index+1)
			return true;
		else
			return false;
	}


	/// <summary>
	/// Places a Lines instance at the new cell, under start_levels.ObjectTime, rotated by the
	/// direction of the step: 0 for down, 180 for up, 60 for down-right, 120 for up-right, 240 for
	/// up-left and 300 for down-left. A step with equal y matches no branch and creates no line.
	/// </summary>
	private void Line_Rotate()
	{
        if (pos_first.y > pos_last.y && pos_first.x == pos_last.x)
        {
			GameObject line = Instantiate(Lines,
			new Vector3(pos_last.x, pos_last.y, 0),
			Quaternion.Euler(0, 0, 0)) as GameObject;
			RadLine.Add(line);
			line.transform.parent = start_levels.ObjectTime.transform;
        }
        else if (pos_first.y < pos_last.y && pos_first.x == pos_last.x)
        {
			GameObject line = Instantiate(Lines,
			new Vector3(pos_last.x, pos_last.y, 0),
			Quaternion.Euler(0, 0, 180	)) as GameObject;
			RadLine.Add(line);
			line.transform.parent = start_levels.ObjectTime.transform;
        }
        else if (pos_first.x < pos_last.x && pos_first.y < pos_last.y)
        {
			GameObject line = Instantiate(Lines,
			new Vector3(pos_last.x, pos_last.y, 0),
			Quaternion.Euler(0, 0, 120)) as GameObject;
			RadLine.Add(line);
			line.transform.parent = start_levels.ObjectTime.transform;
			TunelRot = 3;
        }
        else if (pos_first.x < pos_last.x && pos_first.y > pos_last.y)
        {
			GameObject line = Instantiate(Lines,
			new Vector3(pos_last.x, pos_last.y, 0),
			Quaternion.Euler(0, 0, 60)) as GameObject;
			RadLine.Add(line);
			line.transform.parent = start_levels.ObjectTime.transform;
			TunelRot = 4;
        }
		else if (pos_first.x > pos_last.x && pos_first.y > pos_last.y)
        {
			GameObject line = Instantiate(Lines,
			new Vector3(pos_last.x, pos_last.y, 0),
			Quaternion.Euler(0, 0, 300)) as GameObject;
			RadLine.Add(line);
			line.transform.parent = start_levels.ObjectTime.transform;
			TunelRot = 1;
		}
        else if (pos_first.x > pos_last.x && pos_first.y < pos_last.y)
        {
			GameObject line = Instantiate(Lines,
			new Vector3(pos_last.x, pos_last.y, 0),
			Quaternion.Euler(0, 0, 240)) as GameObject;
			RadLine.Add(line);
			line.transform.parent = start_levels.ObjectTime.transform;
			TunelRot = 2;
		}
	}
}
