/*
 * Lets the player drag one turquoise path across adjacent grid cells, and trims or clears it. Each
 * frame, Update hit-tests the cell under the pointer and acts on its tag: it extends the path,
 * cuts the path back to a revisited cell through Destroy, finishes on the end cell, or enters and
 * leaves a tunnel cell. To extend, Line_Rotate spawns an oriented segment, then the cell is added
 * to RadGrid and retagged. Destroy, LineAfterIndex and GridAfterIndex share the field index:
 * everything after that position is untagged, its segments are destroyed and both lists are
 * truncated. Line_Rotate reads pos_first and pos_last, so it must run before pos_first moves to
 * the new tail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TurqСontreoller : MonoBehaviour {
    public GameObject Lines;
    /// <summary>
    /// Segments spawned by Line_Rotate, in path order; Destroy treats RadLine[i] as the segment
    /// belonging to RadGrid[i].
    /// </summary>
    public List<UnityEngine.GameObject> RadLine = new List<GameObject>();
    /// <summary>
    /// Cells on the path in order; index and TunelIndex are positions in this list.
    /// </summary>
    public List<UnityEngine.GameObject> RadGrid = new List<GameObject>();
    /// <summary>
    /// Starting at -10 keeps the TunelIndex &gt; index test in Destroy false before any tunnel is
    /// entered, even for the full clear with index -1.
    /// </summary>
    int TunelIndex = -10;
    GameObject Tunel;
    /// <summary>
    /// Direction code 1–4, written by Line_Rotate only on diagonal steps; vertical steps leave the
    /// previous value.
    /// </summary>
    int TunelRot;
    bool TinelActive;
    bool TunelCrossed;
    int index;
    int indexRed;
    /// <summary>
    /// Once true, holding the button extends nothing more until the release handler resets it.
    /// </summary>
    bool miss;
    /// <summary>
    /// With 0.7, a neighbour must lie less than 0.7 away horizontally and less than 0.84
    /// vertically.
    /// </summary>
    public static float ScaleIndex = 0.7f;
    /// <summary>
    /// Tail of the path, from which every adjacency test and segment orientation is measured.
    /// </summary>
    public static Vector3 pos_first;
    Vector3 pos_last;
    Quaternion rotation_Line;
    void Update() {
        // While ReFin stays set, index -1 makes Destroy remove every cell from position 0 on, each
        // frame.
        if (start_levels.ReFin == true) {
            index = -1;
            Destroy();
        }
        if (Global_move.global_color == 1) {
            if (Input.GetMouseButton(0) && miss == false) {
                // A zero direction makes this a point test at the pointer's world position.
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit.collider != null) {
                    // Excluding the tail's own position stops a held pointer from re-adding the
                    // same cell.
                    if (hit.collider.gameObject.tag == "Grid" && hit.collider.gameObject.transform.position != pos_first) {
                        pos_last = hit.collider.gameObject.transform.position;
                        // Example: from (0, 0), a cell at (0.6, 0.5) passes (0.6 < 0.7, 0.5 <
                        // 0.84), while one at (0, 0.9) fails.
                        if (Mathf.Abs(pos_first.x - pos_last.x) < 1 * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex) {
                            if (TinelActive == false) {
                                Line_Rotate();
                                RadGrid.Add(hit.collider.gameObject);
                                index = RadGrid.IndexOf(hit.collider.gameObject);
                                hit.collider.tag = "turquoise";
                                pos_first = hit.collider.gameObject.transform.position;
                            } else {
                                // Inside a tunnel, a step with the same x (vertical) is ignored;
                                // only a diagonal step can leave it.
                                if (pos_first.y > pos_last.y && pos_first.x == pos_last.x || pos_first.y < pos_last.y && pos_first.x == pos_last.x) {
                                } else {
                                    Line_Rotate();
                                    RadGrid.Add(hit.collider.gameObject);
                                    index = RadGrid.IndexOf(hit.collider.gameObject);
                                    hit.collider.tag = "turquoise";
                                    // Line_Rotate above has just set TunelRot for this exit step,
                                    // which Tunel_End reads to choose the exit side.
                                    Tunel_End();
                                    pos_first = hit.collider.gameObject.transform.position;
                                }
                            }
                        }
                    }
                    //-------------------------------- если траектория очерчивается по своей линии то всё что после вырезается
                    else if (hit.collider.gameObject.tag == "turquoise") {
                        // Setting index to the revisited cell keeps that cell and cuts everything
                        // after it.
                        index = RadGrid.IndexOf(hit.collider.gameObject);
                        Destroy();
                        pos_first = hit.collider.gameObject.transform.position;
                    }
                    //-------------------------------- если траектория попадает на финишную ячейку    
                    else if (hit.collider.gameObject.tag == "turquoise_End") {
                        pos_last = hit.collider.gameObject.transform.position;
                        // Same adjacency test, and a vertical step may not leave a tunnel onto the
                        // end cell.
                        if (Mathf.Abs(pos_first.x - pos_last.x) < 1 * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex && !(TinelActive && pos_first.x == pos_last.x)) {
                            start_levels.CountColor1 = 1;
                            SoundScript.audio.PlayOneShot(SoundScript.Pucks, 0.7f);
                            Line_Rotate();
                            // From inside a tunnel only a diagonal step reaches the end, and it leaves the tunnel.
                            if (TinelActive) Tunel_End();
                            RadGrid.Add(hit.collider.gameObject);
                            index = RadGrid.IndexOf(hit.collider.gameObject);
                            pos_first = hit.collider.gameObject.transform.position;
                            // Finishing freezes the path until the button is released.
                            miss = true;
                            
                        }
                    } else if (hit.collider.gameObject.tag == "Tunel" && TinelActive == false) {
                        pos_last = hit.collider.gameObject.transform.position;
                        if (Mathf.Abs(pos_first.x - pos_last.x) < 1 * ScaleIndex && Mathf.Abs(pos_first.y - pos_last.y) < 1.2f * ScaleIndex) {
                            // A vertical approach into a tunnel is ignored.
                            if (pos_first.y > pos_last.y && pos_first.x == pos_last.x || pos_first.y < pos_last.y && pos_first.x == pos_last.x) {
                            } else if (TunelCrossed == true) {
                                // Entering an already crossed tunnel again cuts back to the cell
                                // before it, which also takes the tunnel off the path and resets
                                // its sides in Destroy.
                                index = TunelIndex - 1;
                                Destroy();
                                miss = true;
                            } else {
                                Line_Rotate();
                                RadGrid.Add(hit.collider.gameObject);
                                index = RadGrid.IndexOf(hit.collider.gameObject);
                                // Remembered so a release or re-entry can roll back to just before
                                // the tunnel.
                                TunelIndex = index;
                                pos_first = hit.collider.gameObject.transform.position;
                                Tunel = hit.collider.gameObject;
                                Tunel_Start();
                            }
                        }
                    }
                }
            }
            if (Input.GetMouseButtonUp(0)) {
                // Clearing the active colour closes the global_color == 1 gate, so no further
                // input is handled here until it is set again.
                Global_move.global_color = GlobalColor.none;
                miss = false;
                if (TinelActive == true) {
                    // Releasing while still inside a tunnel drops the tunnel cell and everything
                    // after it.
                    index = TunelIndex - 1;
                    Destroy();
                    TinelActive = false;
                }
            }
        }
    }
    //удаление


    void Destroy() {
        //удаление внчинаая с индекса 
        for (int i = index + 1; i < RadGrid.Count; i++) {
            // End and tunnel cells keep their own tags so their branches in Update still match
            // them; only path cells revert to "Grid".
            if (RadGrid[i].tag != "turquoise_End" && RadGrid[i].tag != "Tunel")
                RadGrid[i].tag = "Grid";
            // Guarded because RadLine can be shorter than RadGrid; a step that matches no
            // direction in Line_Rotate adds a cell without a segment.
            if (i < RadLine.Count)
                Destroy(RadLine[i]);
        }
        // Тунель
        if (TunelIndex > index) {
            for (int i = 0; i < 4; i++) {
                // Red 71 marks sides painted with the path colour by Tunel_Start or Tunel_End;
                // other sides keep their colour.
                if (((Color32)Tunel.GetComponent<TunelScripts>().lineTunel[i].color).r == 71) {
                    Tunel.GetComponent<TunelScripts>().lineTunel[i].color = Color.white;
                }
            }
            TunelCrossed = false;
            TinelActive = false;
        }
        // очистка

        RadGrid.RemoveAll(GridAfterIndex);
        RadLine.RemoveAll(LineAfterIndex);

    }
    //-------Вход в тунель
    void Tunel_Start() {
        TinelActive = true;
        // The entry side is lineTunel[TunelRot - 1], for example code 3 paints side 2.
        if (TunelRot == 1) {
            Tunel.GetComponent<TunelScripts>().lineTunel[0].color = new Color32(71, 187, 175, 255);
        }
        else if (TunelRot == 2) {
            Tunel.GetComponent<TunelScripts>().lineTunel[1].color = new Color32(71, 187, 175, 255);
        }
        else if (TunelRot == 3) {
            Tunel.GetComponent<TunelScripts>().lineTunel[2].color = new Color32(71, 187, 175, 255);
        }
        else if (TunelRot == 4) {
            Tunel.GetComponent<TunelScripts>().lineTunel[3].color = new Color32(71, 187, 175, 255);
        }
    }
    //-------Выход из тунеля

    void Tunel_End() {
        TunelCrossed = true;
        TinelActive = false;
        // The exit side maps 1→2, 2→3, 3→0, 4→1; for example, leaving on a right-up step (code 3)
        // paints lineTunel[0].
        if (TunelRot == 1) {
            Tunel.GetComponent<TunelScripts>().lineTunel[2].color = new Color32(71, 187, 175, 255);
        }
        else if (TunelRot == 2) {
            Tunel.GetComponent<TunelScripts>().lineTunel[3].color = new Color32(71, 187, 175, 255);
        }
        else if (TunelRot == 3) {
            Tunel.GetComponent<TunelScripts>().lineTunel[0].color = new Color32(71, 187, 175, 255);
        }
        else if (TunelRot == 4) {
            Tunel.GetComponent<TunelScripts>().lineTunel[1].color = new Color32(71, 187, 175, 255);
        }
    }
    // освфбождение

    bool LineAfterIndex(GameObject obj) {
        // IndexOf returns the first occurrence, compared against the shared index field set before
        // Destroy.
        if (RadLine.IndexOf(obj) >= index + 1)
            return true;
        else
            return false;
    }
    bool GridAfterIndex(GameObject obj) {
        if (RadGrid.IndexOf(obj) >= index + 1)
            return true;
        else
            return false;
    }
    //----------ориентация решётки
    void Line_Rotate() {

        // Each branch places the segment on the new cell, angled by the step direction: straight
        // down 0°, straight up 180°, then the four diagonals, which also record TunelRot. A step
        // with equal y matches no branch and spawns nothing.
        if (pos_first.y > pos_last.y && pos_first.x == pos_last.x) {
            GameObject Line = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 0)) as GameObject;
            RadLine.Add(Line);
            Line.transform.parent = start_levels.ObjectTime.transform;
        }
        else if (pos_first.y < pos_last.y && pos_first.x == pos_last.x) {
            GameObject Line = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 180)) as GameObject;
            RadLine.Add(Line);
            Line.transform.parent = start_levels.ObjectTime.transform;
        }
        else if (pos_first.x < pos_last.x && pos_first.y < pos_last.y) {
            // Right-up is 120°, right-down 60°, left-down 300° and left-up 240°.
            GameObject Line = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 120)) as GameObject;
            RadLine.Add(Line);
            Line.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 3;
        }
        else if (pos_first.x < pos_last.x && pos_first.y > pos_last.y) {
            GameObject Line = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 60)) as GameObject;
            RadLine.Add(Line);
            Line.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 4;
        }
        else if (pos_first.x > pos_last.x && pos_first.y > pos_last.y) {
            GameObject Line = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 300)) as GameObject;
            RadLine.Add(Line);
            Line.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 1;
        }
        else if (pos_first.x > pos_last.x && pos_first.y < pos_last.y) {
            GameObject Line = Instantiate(Lines, new Vector3(pos_last.x, pos_last.y, 0), Quaternion.Euler(0, 0, 240)) as GameObject;
            RadLine.Add(Line);
            Line.transform.parent = start_levels.ObjectTime.transform;
            TunelRot = 2;
        }
    }
}
