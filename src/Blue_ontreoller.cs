/*
 * Builds and edits the blue path while the mouse is held, but only while the shared selection
 * global_color is 6. Each frame a point raycast under the cursor picks an object. A neighbouring
 * free cell, tunnel or end cell is appended to RadGrid, and Line_Rotate appends a rotated segment
 * to RadLine. Touching a cell already on the path cuts the path back to it through Destroy. The
 * static pos_first holds the last accepted position and is seeded by Global_move on mouse-down;
 * each append sets pos_last, calls Line_Rotate, then moves pos_first. Tunel_Start and Tunel_End
 * record tunnel state, which Destroy and mouse release undo.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlueСontreoller : MonoBehaviour {

    public GameObject Lines;
    /// <summary>
    /// Segments spawned by Line_Rotate, in drawing order. Destroy removes those at positions after
    /// index, together with the RadGrid entries at the same positions.
    /// </summary>
    public List<GameObject> RadLine = new List<GameObject>();
    /// <summary>
    /// Cells, tunnels and the end cell accepted into the path, in order. A cell's position in this
    /// list is what index and the cut in Destroy refer to.
    /// </summary>
    public List<GameObject> RadGrid = new List<GameObject>(); // созд. RadGrid для проверки пройдёных каннатиков

    /// <summary>
    /// The only tunnel tracked at a time. It is set on entry and read by Tunel_Start, Tunel_End and
    /// Destroy.
    /// </summary>
    GameObject Tunel;
    /// <summary>
    /// Position of the tunnel entry in RadGrid. Starting at -10 keeps the check TunelIndex &gt;
    /// index in Destroy false on a reset (index -1) before any tunnel has been entered, so the
    /// unset Tunel is never touched.
    /// </summary>
    int TunelIndex = -10;
    /// <summary>
    /// Direction code 1 to 4, written by Line_Rotate for diagonal steps only; a vertical step
    /// leaves the previous value in place.
    /// </summary>
    int TunelRot;
    /// <summary>
    /// True from entering a tunnel until leaving it diagonally. While it is set, vertical steps are
    /// refused.
    /// </summary>
    bool TinelActive;
    /// <summary>
    /// Set by Tunel_End. Entering the tunnel again while this is set cuts the path back instead of
    /// extending it.
    /// </summary>
    bool TunelCrossed;
    /// <summary>
    /// Scales the neighbour thresholds: with 0.7, a step is accepted when the x distance is under
    /// 0.7 and the y distance is under 0.84.
    /// </summary>
    public static float ScaleIndex = 0.7f;

    /// <summary>
    /// Position in RadGrid after which Destroy and both RemoveAll predicates cut, so it must be set
    /// before every Destroy call.
    /// </summary>
    int index;
    int indexRed;
    /// <summary>
    /// Once true, held-button input is ignored until the button is released.
    /// </summary>
    bool miss;
    /// <summary>
    /// Last accepted position. It is static so Global_move can set it to the blue start on
    /// mouse-down.
    /// </summary>
    public static Vector3 pos_first;
    Vector3 pos_last;
    Quaternion rotation_Line;

  

    void Update()
    {
        // A pending retry: index -1 makes Destroy clear the whole path. This repeats every frame
        // while ReFin stays true, and Global_move clears ReFin when a color is picked.
        if (start_levels.ReFin)
        {
            index = -1;
            Destroy();
        }
        if (Global_move.global_color == 6) //если глоб. переменая = 6, т.е равна задейсвтованному синему цвету
        {
            if (Input.GetMouseButton(0))
            { //если нажатие лкм
                {
                    if (!miss)
                    {// провекра: промашка. т.е пересекли не над нашим каннатиком или сделали боком
                        // A zero direction turns the raycast into a point query for the collider
                        // under the cursor.
                        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); //созд. измерение луча

                        if (hit.collider != null)
                        { //если луч достиг объекта

                            // A free cell at pos_first is not a step, because the distance test
                            // below needs a different cell.
                            if (hit.collider.gameObject.tag == "Grid" && hit.collider.gameObject.transform.position != pos_first)
                            {
                                pos_last = hit.collider.gameObject.transform.position; //геттаем позицию для последующего преоабразование (fabs)
                                // Example: from (0, 0) with ScaleIndex 0.7, a cell at (0.6, 0.4)
                                // passes, while one at (0, 0.9) fails on the y distance.
                                if (Mathf.Abs(pos_first.x - pos_last.x) < 1f * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex)
                                { //мат. определение, пересечено ли по квадрату, или по диагонали

                                    if (!TinelActive)
                                    {
                                        // Line_Rotate reads the step from pos_first to pos_last,
                                        // so it must run before pos_first moves.
                                        Line_Rotate();

                                        RadGrid.Add(hit.collider.gameObject); //добовление в глоб. лист
                                        index = RadGrid.IndexOf(hit.collider.gameObject); //гетаем ненидекс для последующего кода разварачивания

                                        // The new tag sends later touches of this cell to the
                                        // cut-back branch below rather than this one.
                                        hit.collider.tag = "blue"; //обозначем как пройдённый

                                        pos_first = hit.collider.gameObject.transform.position; //заного геттаем первую позицию (пеосылка для преобра. обратно к условию)
                                    }
                                    else {

                                        // Inside a tunnel a vertical step (same x) is refused, so
                                        // only a diagonal step leaves it.
                                        if (pos_first.y > pos_last.y && pos_first.x == pos_last.x){
                                        } else if (pos_first.y < pos_last.y && pos_first.x == pos_last.x) { } else
                                        {
                                            // Line_Rotate sets TunelRot from the exit step before
                                            // Tunel_End reads it.
                                            Line_Rotate();

                                            RadGrid.Add(hit.collider.gameObject); //добовление в глоб. лист
                                            index = RadGrid.IndexOf(hit.collider.gameObject); //гетаем ненидекс для последующего кода разварачивания

                                            hit.collider.tag = "blue"; //обозначем как пройдённый
                                            Tunel_End();

                                            pos_first = hit.collider.gameObject.transform.position; //заного геттаем первую позицию (пеосылка для преобра. обратно к условию)
                                        }
                                    }
                                }
                            }
                            else if (hit.collider.gameObject.tag == "blue")
                            { //делаем провекра уже к паследному заденному объект
                                // The blue start is not in RadGrid, so IndexOf gives -1 and
                                // Destroy clears everything. For a path cell, only the entries
                                // after it go; touching the current head removes nothing. Example:
                                // with 5 entries, touching entry 2 clears entries 3 and 4.
                                index = RadGrid.IndexOf(hit.collider.gameObject);
                                Destroy();
                                // Drawing resumes from the touched cell.
                                pos_first = hit.collider.gameObject.transform.position; //созд. новый отсчет для преоабразование к условию
                            }
                            else if (hit.collider.gameObject.tag == "blue_End")
                            {
                                pos_last = hit.collider.gameObject.transform.position; //геттаем позицию для последующего преоабразование (fabs)
                                if (Mathf.Abs(pos_first.x - pos_last.x) < 1f * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex && !(TinelActive && pos_first.x == pos_last.x)){ //мат. определение, пересечено ли по квадрату, или по диагонали
                                    // Global_move resets CountColor6 to 0 when blue is picked
                                    // again.
                                    start_levels.CountColor6 = 1;
                                    SoundScript.audio.PlayOneShot(SoundScript.Pucks, 0.7f);
                                    Line_Rotate();
                                    // From inside a tunnel only a diagonal step reaches the end, and it leaves the tunnel.
                                    if (TinelActive) Tunel_End();
                                    RadGrid.Add(hit.collider.gameObject);
                                    index = RadGrid.IndexOf(hit.collider.gameObject);
                                    pos_first = hit.collider.gameObject.transform.position; //заного геттаем первую позицию (пеосылка для преобра. обратно к условию)
                                    
                                    // Stops the path from growing past the end until the button is
                                    // released.
                                    miss = true;
                                }
                            }
                            else if (hit.collider.gameObject.tag == "Tunel" && !TinelActive)
                            {
                                pos_last = hit.collider.gameObject.transform.position; //геттаем позицию для последующего преоабразование (fabs)
                                if (Mathf.Abs(pos_first.x - pos_last.x) < 1f * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex) { //мат. определение, пересечено ли по квадрату, или по диагонали

                                    // Tunnels are entered only on a diagonal step, which is also
                                    // the only kind of step that sets TunelRot for Tunel_Start.
                                    if (pos_first.y > pos_last.y && pos_first.x == pos_last.x){
                                    } else if (pos_first.y < pos_last.y && pos_first.x == pos_last.x) { } else
                                    {
                                        // This tunnel has already been crossed.
                                        // Entering it again removes the tunnel entry and
                                        // everything after it (Destroy starts at TunelIndex) and
                                        // locks the drag.
                                        if (TunelCrossed)
                                        {
                                            index = TunelIndex -1;
                                            Destroy();
                                            miss = true;
                                        } else
                                        {
                                            Line_Rotate();

                                            RadGrid.Add(hit.collider.gameObject);
                                            index = RadGrid.IndexOf(hit.collider.gameObject);
                                            // Recorded so that Destroy and mouse release can cut
                                            // back to just before the tunnel.
                                            TunelIndex = index;

                                            pos_first = hit.collider.gameObject.transform.position;

                                            Tunel = hit.collider.gameObject;
                                            // Tunel must be assigned before Tunel_Start reads it.
                                            Tunel_Start();
                                        }
                                    }

                                }
                            }

                        }
                    }
                }
            }
            // The release handling only runs while blue is selected.
            if (Input.GetMouseButtonUp(0))
            {
                Global_move.global_color = GlobalColor.none;
                miss = false;
                // A tunnel that was entered but not left is dropped. Cutting from TunelIndex - 1
                // removes the entry and everything after it, and resets the tunnel colors.
                if (TinelActive) {
                    index = TunelIndex -1;
                    Destroy();
                    TinelActive = false;}
                
            }

        }

    }



    /// <summary>
    /// Truncates the path after index. Cells get the tag Grid back, while end and tunnel objects
    /// keep their own tags, and segments at the same positions are destroyed. The one-argument
    /// Destroy call resolves to Unity's Object.Destroy, not to this method.
    /// </summary>
    void Destroy()
    {
        for (int i = (index + 1); i < RadGrid.Count; i++)
        {
            if (RadGrid[i].tag != "blue_End" && RadGrid[i].tag != "Tunel"){
                RadGrid[i].tag = "Grid";
            }
            if (i < RadLine.Count){
                Destroy(RadLine[i]);
            }
                
        }
        // When the cut reaches the tunnel entry, segments painted by Tunel_Start or Tunel_End (red
        // channel 82) go back to white and both tunnel flags clear.
        if (TunelIndex > index) {
            for (int i = 0; i < 4; i++) { 
            if (((Color32)Tunel.GetComponent<TunelScripts>().lineTunel[i].color).r == 82)
            {
                Tunel.GetComponent<TunelScripts>().lineTunel[i].color = Color.white;
            }}
            TunelCrossed = false;
            TinelActive = false;
        }

        // The predicates keep only the entries at positions 0 to index.
        RadGrid.RemoveAll(GridAfterIndex);
        RadLine.RemoveAll(LineAfterIndex);

    }

    /// <summary>
    /// Paints the entry segment lineTunel[TunelRot - 1] with the path color. TunelRot comes from
    /// the entry step, so Line_Rotate must run first.
    /// </summary>
    void Tunel_Start() {
        TinelActive = true;
        if (TunelRot == 1)
        {
            Tunel.GetComponent<TunelScripts>().lineTunel[0].color = new Color32(82, 142, 193, 255);
        }
        else if(TunelRot == 2){
            Tunel.GetComponent<TunelScripts>().lineTunel[1].color = new Color32(82, 142, 193, 255);
        }
        else if(TunelRot == 3){
            Tunel.GetComponent<TunelScripts>().lineTunel[2].color = new Color32(82, 142, 193, 255);
        }
        else if(TunelRot == 4){
            Tunel.GetComponent<TunelScripts>().lineTunel[3].color = new Color32(82, 142, 193, 255);
        }
    }

    /// <summary>
    /// Marks the tunnel as crossed and paints the segment two places from the one Tunel_Start uses
    /// for the same code: 1→2, 2→3, 3→0, 4→1. Example: an up-right exit sets TunelRot 3 and paints
    /// lineTunel[0].
    /// </summary>
    void Tunel_End() {
        TunelCrossed = true;
        TinelActive = false;
        if (TunelRot == 1)
        {
            Tunel.GetComponent<TunelScripts>().lineTunel[2].color = new Color32(82, 142, 193, 255);
        }
        else if (TunelRot == 2)
        {
            Tunel.GetComponent<TunelScripts>().lineTunel[3].color = new Color32(82, 142, 193, 255);
        }
        else if (TunelRot == 3)
        {
            Tunel.GetComponent<TunelScripts>().lineTunel[0].color = new Color32(82, 142, 193, 255);
        }
        else if (TunelRot == 4)
        {
            Tunel.GetComponent<TunelScripts>().lineTunel[1].color = new Color32(82, 142, 193, 255);
        }
    }

    /// <summary>
    /// RemoveAll predicate for RadLine. It reads the index field, not a parameter.
    /// </summary>
    bool LineAfterIndex(GameObject obj)
    {
        if (RadLine.IndexOf(obj) >= (index + 1))
        {
            return true;
        }
        else { return false; }

    } // провекра на неиндекс обьектов в листе RadLine.


    /// <summary>
    /// RemoveAll predicate for RadGrid, with the same cut point as LineAfterIndex.
    /// </summary>
    bool GridAfterIndex(GameObject obj)
    {
        if (RadGrid.IndexOf(obj) >= (index + 1))
        {
            return true;
        }
        else { return false; }
    }


    /// <summary>
    /// Spawns a Lines segment at the new cell pos_last, parented to start_levels.ObjectTime and
    /// rotated by step direction: down 0°, up 180°, up-right 120°, down-right 60°, down-left 300°,
    /// up-left 240°. A step with equal y and different x matches no branch and spawns nothing.
    /// </summary>
    void Line_Rotate()
    {
        if (pos_first.y > pos_last.y && pos_first.x == pos_last.x){
            GameObject a = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            RadLine.Add(a);
            a.transform.parent = start_levels.ObjectTime.transform;
        }

        else if (pos_first.y < pos_last.y && pos_first.x == pos_last.x){
            GameObject a = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 180)) as GameObject;
            RadLine.Add(a);
            a.transform.parent = start_levels.ObjectTime.transform;
        }

       else if (pos_first.x < pos_last.x && pos_first.y < pos_last.y){
            GameObject a = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 120)) as GameObject;
            RadLine.Add(a);
            a.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 3;
        }

        else if (pos_first.x < pos_last.x && pos_first.y > pos_last.y){
            GameObject a = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 60)) as GameObject;
            RadLine.Add(a);
            a.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 4;
        }
        else {
            if (pos_first.x > pos_last.x && pos_first.y > pos_last.y){
            GameObject a = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 300)) as GameObject;
            RadLine.Add(a);
            a.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 1;
        }
        
        else if (pos_first.x > pos_last.x && pos_first.y < pos_last.y){
            GameObject a = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 240)) as GameObject;
            RadLine.Add(a);
            a.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 2;
        }
        }
        
    }


}
