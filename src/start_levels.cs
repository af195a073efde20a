/*
 * Builds puzzle levels on a grid of prefab cells and watches for their completion. Start copies
 * the inspector arrays into static fields, then either builds a timed level through Time or clears
 * the previous level's spawned objects. The static level methods Classic, Hindrance, Tunel and
 * Time zero the six colour counters and pass a hard-coded layout to Smart. Smart hides unused
 * cells, spawns start, end, obstacle and overlay objects from encoded strings, and records them in
 * MassObjects. Smart sets Finish to the number of colour pairs, and Update ends the level once the
 * counters add up to it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;

public class start_levels : MonoBehaviour
{
    /// <summary>
    /// Cell objects indexed by the numbers in the level data; Smart reads indices 1 to 70, so the
    /// array needs at least 71 entries.
    /// </summary>
    public GameObject[] prefabs;
    /// <summary>
    /// Static copies set in Start so the static level methods can reach the inspector arrays; they
    /// hold nothing useful until a Start has run.
    /// </summary>
    public static GameObject[] prefabsS;
    /// <summary>
    /// Spawnable prefabs used by Smart by fixed index: 0 and 8 for the start marker, 1 to 6 for the
    /// six colour starts (color_num + 1), 7 for colour ends, 9 for 'b' tokens and 10 for 't'
    /// tokens, so at least 11 entries are needed.
    /// </summary>
    public GameObject[] line;
    public static GameObject[] lineS;
    /// <summary>
    /// End-marker tints indexed by color_num 0 to 5.
    /// </summary>
    public Color32[] ColorHex;
    public static Color32[] ColorHexS;
    /// <summary>
    /// Sprites for the start overlay, picked by the second character of an 's' token.
    /// </summary>
    public Sprite[] Startsprite;
    public static Sprite[] StartspriteS;
    /// <summary>
    /// Per-colour progress counters; the level methods and Retry zero them, and Update compares
    /// their sum with Finish.
    /// </summary>
    public static int CountColor1, CountColor2, CountColor3, CountColor4, CountColor5, CountColor6;
    /// <summary>
    /// Target sum for the counters; Smart sets it to the number of colour pairs, and Update puts it
    /// back to 10 after a level ends.
    /// </summary>
    public static int Finish = 10;
    public static bool ReFin;
    /// <summary>
    /// Every object Smart instantiates, kept so that Start can destroy them when a non-timed level
    /// is set up.
    /// </summary>
    public static List<GameObject> MassObjects = new List<GameObject>();
    /// <summary>
    /// Parent for spawned objects, set to the GameObject running Start.
    /// </summary>
    public static GameObject ObjectTime;
    public static bool retry, EndMenu;
    /// <summary>
    /// Tag name and colour index written by Smart_line and read by Smart right after each call.
    /// </summary>
    public static string temp_text;
    public static int color_num;
    public static int[] gridcolorNum;

    /// <summary>
    /// Must run before any level method is called, since Smart reads the static arrays filled here.
    /// </summary>
    void Start()
    {
        ObjectTime = gameObject;
        prefabsS = prefabs;
        lineS = line;
        StartspriteS = Startsprite;
        ColorHexS = ColorHex;
        // In timed mode each Start advances TimeSceneController.index and builds the level stored
        // at RandomLvls[index - 1]; for example index 3 builds RandomLvls[2]. An index outside 1
        // to 5 falls back to level 1.
        if (MenuButton.TimeLevelsBool == true)
        {
            TimeSceneController.index = TimeSceneController.index + 1;
            int level = 1;
            if (TimeSceneController.index == 1) level = TimeSceneController.RandomLvls[0];
            else if (TimeSceneController.index == 2) level = TimeSceneController.RandomLvls[1];
            else if (TimeSceneController.index == 3) level = TimeSceneController.RandomLvls[2];
            else if (TimeSceneController.index == 4) level = TimeSceneController.RandomLvls[3];
            else if (TimeSceneController.index == 5) level = TimeSceneController.RandomLvls[4];
            // Time here is this class's static level method, which hides UnityEngine.Time inside
            // the class.
            Time(level);
        }
        else
        {
            // Otherwise objects spawned for the previous level are destroyed, and every cell is
            // shown again and retagged "Grid", undoing the hiding and colour tags Smart applied;
            // the list is cleared last so it starts empty for the next Smart call.
            foreach (var MassLine in MassObjects)
            {
                Destroy(MassLine);
            }
            foreach (var MassPref in prefabsS)
            {
                MassPref.SetActive(true);
                MassPref.tag = "Grid";
            }
            MassObjects.Clear();
        }

    }
    /// <summary>
    /// Polls every frame for completion of the current level.
    /// </summary>
    void Update()
    {

        // With Finish left at 10 after a reset, this holds only when the counters sum to exactly
        // 10.
        if (Finish == CountColor1 + CountColor2 + CountColor3 + CountColor4 + CountColor5 + CountColor6)
        {
            if (!MenuButton.TimeLevelsBool)
            {
                // Outside timed mode, the menu animator parameter "Play" is set to 2 and EndMenu
                // is raised.
                MenuButton.AnimMenu.SetInteger("Play", 2);
                EndMenu = true;
            }
            else
            {
                // In timed mode, when Number_level_time is 4 the play buttons are hidden and inst
                // is set to 2 before the end clip plays.
                if (TimeSceneController.Number_level_time == 4)
                {
                    TimeSceneController.inst = 2;
                    foreach(var MassB in TimeSceneController.ButtonsPLayS )
                    {MassB.SetActive(false);}
                }
                // Both timed cases play "goLvl1_End" on the Animator of TimeLevelAnim.LVL_timeS.
                TimeLevelAnim.LVL_timeS.GetComponent<Animator>().Play("goLvl1_End");
            }
            // Resetting the target stops this branch from firing again next frame while the
            // counters still hold their final values.
            Finish = 10;
        }

    }

    /// <summary>
    /// Zeroes the six colour counters, the same reset each level method does before building.
    /// </summary>
    public static void Retry()
    {
        CountColor6 = 0;
        CountColor5 = 0;
        CountColor4 = 0;
        CountColor3 = 0;
        CountColor2 = 0;
        CountColor1 = 0;
    }
    /// <summary>
    /// Builds one level. Each pair (a1, a2) to (g1, g2) is an open interval of cell indices kept
    /// visible; lines_ends lists colour start and end cells alternately, and other lists
    /// comma-separated 's', 'b' and 't' tokens for extra objects. Every spawned object goes into
    /// MassObjects and under ObjectTime.
    /// </summary>
    public static void Smart(int a1,int a2, int b1, int b2, int c1, int c2, int d1, int d2, int e1, int e2, int f1, int f2, int g1, int g2, string lines_ends,string other)
    {
        for (int i = 1; i <= 70; i++)
        {
            // A cell from 1 to 70 stays active only if it lies strictly inside one of the seven
            // intervals, so a pair like (1, 1) keeps nothing. For Classic level 1 only (31, 39) is
            // non-empty, so cells 32 to 38 stay and the rest are hidden. Index 0 is never hidden
            // here.
            if(!(i > a1 && i < a2 || i> b1 && i < b2 || i > c1 && i < c2 || i > d1 && i < d2 || i > e1 && i < e2 || i > f1 && i < f2 || i > g1 && i < g2))
            prefabsS[i].SetActive(false);
        }
        int flip = 0;
        int temp_int=0;
        string[] temp_string = { "," };
        string[] splitStrings = lines_ends.Split(temp_string, StringSplitOptions.RemoveEmptyEntries);
        // Entries come in start/end pairs, so the count halves to the number of colours;
        // "t033,t38" gives Finish 1. Empty entries are dropped by the split.
        Finish = splitStrings.Length / 2;
        string[] other_mass= other.Split(temp_string, StringSplitOptions.RemoveEmptyEntries);
        // Tokens whose first letter is not s, b or t are skipped.
        for (int i = 0; i < other_mass.Length; i++)
        {
            char[] one_temp = other_mass[i].ToCharArray();
            // An 's' token holds sprite, rotation step, flip flag and cell: "s00032" is sprite 0,
            // rotation 0, no flip, cell 32, and "s61149" is sprite 6, rotation 60 degrees, flip 1,
            // cell 49. Digits become numbers by subtracting 48, the code of '0'.
            if (one_temp[0] == 's')
            {
                // A six-character token has a two-digit cell index and a five-character one a
                // single digit, so "s6004" points at cell 4.
                if (one_temp.Length == 6) temp_int = (one_temp[4] - 48) * 10 + (one_temp[5] - 48);
                else temp_int = one_temp[4] - 48;

                // The cell under the start marker is hidden, and lineS[0] is spawned at its
                // position at z -1.
                prefabsS[temp_int].SetActive(false);
                int pos = one_temp[2] - 48;
                if (one_temp[3] - 48 == 1) flip = 1;

                GameObject line = Instantiate(lineS[0], new Vector3(prefabsS[temp_int].transform.position.x, prefabsS[temp_int].transform.position.y, -1), Quaternion.identity) as GameObject;
                MassObjects.Add(line);
                line.transform.parent = ObjectTime.transform;
                // The sprite is written onto the lineS[8] prefab itself before it is instantiated,
                // so the new copy carries it and the prefab keeps it afterwards.
                lineS[8].GetComponent<SpriteRenderer>().sprite = StartspriteS[one_temp[1] - 48];
                // The overlay turns 60 degrees about z per rotation step and 180 degrees about y
                // when flipped, at the same depth as the base marker.
                GameObject line1 = Instantiate(lineS[8], new Vector3(prefabsS[temp_int].transform.position.x, prefabsS[temp_int].transform.position.y, -1), Quaternion.Euler(0, 180 * flip, 60 * pos)) as GameObject;
                MassObjects.Add(line1);
                line1.transform.parent = ObjectTime.transform;

            }
            // A 'b' token is the letter followed by a one- or two-digit cell, so "b35" is cell 35
            // and "b7" is cell 7; the cell is hidden and a lineS[9] copy is placed there.
            if (one_temp[0] == 'b')
            {
                if (one_temp.Length == 3) temp_int = (one_temp[1] - 48) * 10 + (one_temp[2] - 48);
                else temp_int = one_temp[1] - 48;

                prefabsS[temp_int].SetActive(false);

                GameObject line = Instantiate(lineS[9], new Vector3(prefabsS[temp_int].transform.position.x, prefabsS[temp_int].transform.position.y, -1), Quaternion.identity) as GameObject;
                MassObjects.Add(line);
                line.transform.parent = ObjectTime.transform;
            }
            // 't' tokens are read the same way but spawn lineS[10].
            if (one_temp[0] == 't')
            {
                if (one_temp.Length == 3) temp_int = (one_temp[1] - 48) * 10 + (one_temp[2] - 48);
                else temp_int = one_temp[1] - 48;

                prefabsS[temp_int].SetActive(false);

                GameObject line = Instantiate(lineS[10], new Vector3(prefabsS[temp_int].transform.position.x, prefabsS[temp_int].transform.position.y, -1), Quaternion.identity) as GameObject;
                MassObjects.Add(line);
                line.transform.parent = ObjectTime.transform;
            }

        }
        // Even entries are colour starts and odd entries the matching ends, so "r143,r48" pairs a
        // red start at cell 43 with a red end at cell 48.
        for (int i = 0; i < splitStrings.Length; ++i)
        {
            
            if (i % 2 == 0)
            {
                char[] one_temp = splitStrings[i].ToCharArray();
                Smart_line(one_temp[0]);
                // A start entry is colour, rotation step and cell: "t033" is turquoise, rotation
                // 0, cell 33, and the three-character "t42" is rotation 4 (240 degrees), cell 2.
                if (one_temp.Length == 4) temp_int = (one_temp[2] - 48) * 10 + one_temp[3] - 48;
                else temp_int = one_temp[2] - 48;
                // The start cell stays active and takes the colour name as its tag, unlike end
                // cells, which are hidden.
                prefabsS[temp_int].tag = temp_text;
                int pos = one_temp[1] - 48;

                // lineS[color_num + 1] picks one of the six colour start prefabs, placed at z -0.1
                // and turned 60 degrees per rotation step.
                GameObject line = Instantiate(lineS[color_num+1], new Vector3(prefabsS[temp_int].transform.position.x, prefabsS[temp_int].transform.position.y,-0.1f), Quaternion.Euler(0, 0, 60 * pos)) as GameObject;
                MassObjects.Add(line);
                line.transform.parent = ObjectTime.transform;
            }
            else
            {
                
                char[] one_temp = splitStrings[i].ToCharArray();
                Smart_line(one_temp[0]);
                // An end entry has no rotation digit: "t38" is cell 38 and "t4" is cell 4.
                if (one_temp.Length == 3) temp_int = (one_temp[1] - 48) * 10 + one_temp[2] - 48;
                else temp_int = one_temp[1] - 48;
                // As with the start overlay, the shared lineS[7] prefab is retagged "<colour>_End"
                // and tinted from ColorHexS before each copy, so every instance keeps the values
                // current at its creation.
                lineS[7].tag = temp_text+"_End";
                lineS[7].GetComponent<SpriteRenderer>().color = ColorHexS[color_num];
                prefabsS[temp_int].SetActive(false);
                GameObject line = Instantiate(lineS[7], new Vector3(prefabsS[temp_int].transform.position.x, prefabsS[temp_int].transform.position.y, 0.1f), Quaternion.identity) as GameObject;
                MassObjects.Add(line);
                line.transform.parent = ObjectTime.transform;
            }
        }
    }
    /// <summary>
    /// Maps a colour letter to its tag name and an index 0 to 5 through the shared statics; any
    /// other letter leaves both at their previous values.
    /// </summary>
    public static void Smart_line(char line_color)
    {
        switch (line_color)
        {
            case 't':
                {
                    temp_text = "turquoise";
                    color_num = 0;
                    break;
                }
            case 'r':
                {
                    temp_text = "red";
                    color_num = 1;
                    break;
                }
            case 'p':
                {
                    temp_text = "purple";
                    color_num = 2;
                    break;
                }
            case 'o':
                {
                    temp_text = "orange";
                    color_num = 3;
                    break;
                }
            case 'g':
                {
                    temp_text = "green";
                    color_num = 4;
                    break;
                }
            case 'b':
                {
                    temp_text = "blue";
                    color_num = 5;
                    break;
                }

        }
    }
    /// <summary>
    /// Builds Classic level _lvl after zeroing the counters; a number without a case calls nothing,
    /// so the board and Finish stay as they were.
    /// </summary>
    public static void Classic(int _lvl)
    {
        CountColor6 = 0;
        CountColor5 = 0;
        CountColor4 = 0;
        CountColor3 = 0;
        CountColor2 = 0;
        CountColor1 = 0;
        switch (_lvl)
        {
            //turquoise
            case 1: { Smart(1, 1, 11, 11, 21, 21, 31, 39, 41, 41, 51, 51, 61, 61, "t033,t38", "s00032"); break; }
            // Level 2 keeps cells 23 to 28, 32 and 43 to 48, pairs turquoise 23 with 28 and red 43
            // with 48, and puts the sprite 1 start marker on cell 32.
            case 2: { Smart(1, 1, 11, 11, 22, 29, 31, 33, 42, 49, 51, 51, 61, 61, "t523,t28,r143,r48", "s10032"); break; }
            case 3: { Smart(1, 1, 21, 21, 22, 29, 31, 39, 42, 49, 51, 51, 61, 61, "t523,t28,r033,r38,p143,p48", "s20032"); break; }
            case 4: { Smart(1, 1, 21, 21, 22, 29, 31, 39, 42, 49, 51, 51, 61, 61, "t243,t28,r034,r38,p144,p48", "s21033"); break; }
            case 5: { Smart(1, 1, 21, 21, 22, 29, 31, 39, 42, 49, 51, 51, 61, 61, "t525,t33,r035,r37,p424,p43", "s25034"); break; }
            case 6: { Smart(1, 1, 12, 18, 22, 29, 31, 39, 42, 49, 52, 58, 61, 61, "t428,t57,r337,r34,p248,p27", "s23038"); break; }
            case 7: { Smart(2, 8, 11, 18, 22, 29, 35, 38, 42, 49, 51, 58, 62, 68, "t528,t48,r427,r13,p247,p53", "s35037"); break; }
            case 8: { Smart(3, 5, 13, 17, 23, 28, 32, 38, 43, 48, 53, 57, 63, 65, "t526,t64,r334,r37,p146,p4", "s40035"); break; }
            case 9: { Smart(3, 7, 12, 17, 23, 28, 33, 38, 43, 48, 52, 57, 63, 67, "t424,t6,r525,r54,p035,p14", "s25034"); break; }
            case 10: { Smart(4, 8, 13, 18, 23, 28, 32, 37, 43, 48, 53, 58, 64, 68, "t527,t65,r426,r56,p147,p16", "s32136"); break; }
            case 11: { Smart(3, 7, 12, 17, 22, 28, 31, 37, 42, 48, 52, 57, 63, 67, "t526,t66,r334,r4,p425,p47", "s24035"); break; }
            case 12: { Smart(4, 8, 13, 18, 23, 29, 32, 38, 43, 49, 53, 58, 64, 68, "t247,t27,r336,r26,p148,p33,o528,o56", "s40137"); break; }
            case 13: { Smart(3, 9, 12, 19, 22, 30, 31, 40, 42, 50, 52, 59, 63, 69, "t334,t68,r425,r64,p036,p33,o526,o4", "s63035"); break; }
            case 14: { Smart(2, 8, 11, 18, 21, 29, 31, 39, 42, 49, 52, 58, 63, 68, "t33,t15,r213,r26,p114,p35,o05,o22", "s6004"); break; }
            case 15: { Smart(3, 9, 12, 19, 22, 30, 31, 40, 42, 50, 52, 59, 63, 69, "t258,t28,r348,r35,p539,p68,o438,o46", "s61149"); break; }
            case 16: { Smart(2, 10, 11, 20, 21, 31, 31, 40, 42, 50, 52, 59, 63, 69, "t326,t65,r236,r6,p416,p56,o028,o24", "s51027"); break; }
            case 17: { Smart(3, 9, 12, 19, 22, 30, 31, 40, 42, 50, 52, 59, 63, 69, "t316,t39,r47,r33,p128,p26,o227,o25", "s61017"); break; }
            case 18: { Smart(2, 8, 11, 18, 21, 30, 30, 40, 41, 50, 51, 58, 62, 68, "t225,t4,r45,r17,p016,p34,o314,o38", "s51015"); break; }
            case 19: { Smart(2, 9, 11, 19, 22, 30, 32, 40, 42, 50, 51, 59, 62, 69, "t517,t13,r137,r53,p326,p52,o028,o54,g236,g43", "s71027"); break; }
            case 20: { Smart(2, 8, 11, 18, 21, 29, 31, 39, 41, 49, 51, 58, 62, 68, "t422,t15,r523,r44,p033,p35,o143,o3,g242,g7", "s70032"); break; }
            case 21: { Smart(2, 9, 11, 19, 21, 30, 30, 39, 41, 50, 51, 59, 62, 69, "t428,t53,r337,r57,p248,p45,o529,o32,g149,g8", "s73038"); break; }
            case 22: { Smart(2, 9, 11, 19, 21, 30, 30, 40, 41, 50, 51, 59, 62, 69, "t425,t64,r036,r63,p334,p8,o245,o7,g146,g31", "s72035"); break; }
            case 23: { Smart(1, 9, 10, 19, 20, 30, 30, 39, 41, 49, 51, 58, 62, 68, "t42,t25,r311,r5,p123,p16,o013,o15,g222,g17", "s72012"); break; }
            case 24: { Smart(3, 8, 12, 19, 22, 30, 31, 40, 42, 50, 52, 59, 63, 68, "t428,t56,r337,r54,p149,p66,o039,o43,g248,g35", "s72038"); break; }
            // All six colours appear here, so Finish becomes 6.
            case 25: { Smart(1, 10, 10, 20, 21, 31, 31, 41, 41, 60, 51, 58, 61, 70, "t334,t15,r425,r23,p146,p27,o036,o37,g526,g52,b245,b11", "s80035"); break; }

        }
    }
    /// <summary>
    /// Same pattern as Classic, with 'b' tokens that each hide a cell and place a lineS[9] object
    /// on it.
    /// </summary>
    public static void Hindrance(int _lvl)
    {
        CountColor6 = 0;
        CountColor5 = 0;
        CountColor4 = 0;
        CountColor3 = 0;
        CountColor2 = 0;
        CountColor1 = 0;
        switch (_lvl)
        {
            // Cells 25, 26 and 32 to 38 remain, purple runs from cell 33 to cell 38, and cell 35
            // gets a 'b' object.
            case 1: { Smart(1, 1, 11, 11, 24, 27, 31, 39, 41, 41, 51, 51, 61, 61, "p033,p38", "s00032,b35"); break; }
            case 2: { Smart(1, 1, 11, 11, 22, 29, 31, 39, 42, 49, 51, 51, 61, 61, "p243,p47,r144,r37", "s90033,b34,b35"); break; }
            case 3: { Smart(1, 1, 14, 18, 22, 29, 31, 39, 42, 49, 54, 58, 61, 61, "p243,p47,r144,r17,o034,o36", "s21033,b26,b46"); break; }
            case 4: { Smart(3, 9, 12, 19, 22, 30, 31, 40, 42, 50, 52, 59, 61, 61, "p246,p23,r147,r32,o037,o43", "s21036,b55,b14,b24,b44"); break; }
            case 5: { Smart(1, 1, 13, 19, 23, 30, 32, 39, 43, 50, 53, 59, 61, 61, "p334,p37,r036,r18,o146,o15", "s30135,b45,b27,b48,b56"); break; }
            case 6: { Smart(3, 9, 12, 19, 22, 30, 31, 40, 42, 50, 52, 59, 61, 61, "p335,p28,r246,r57,o426,o4", "s23036,b34,b38,b48"); break; }
            case 7: { Smart(3, 10, 12, 20, 22, 30, 31, 39, 41, 49, 50, 58, 61, 68, "p234,p43,r324,r18,o135,o62", "s22025,b14,b15,b7,b52,b63"); break; }
            case 8: { Smart(2, 9, 11, 19, 22, 30, 32, 40, 42, 50, 51, 59, 62, 69, "p345,p39,r435,r52,o255,o26", "s23046,b43,b47,b27,b54,b25,b53,b13"); break; }
            case 9: { Smart(2, 9, 11, 19, 21, 30, 30, 40, 41, 50, 51, 59, 62, 69, "p332,p56,r423,r39,o144,o18,b524,b68", "s52033,b25,b48,b7,b8"); break; }
            case 10: { Smart(3, 9, 12, 19, 22, 30, 31, 39, 41, 49, 50, 58, 61, 68, "p332,p37,r034,r15,o243,o17,b423,b51", "s51033,b16,b25,b56,b28,b36"); break; }
            case 11: { Smart(3, 8, 12, 18, 22, 29, 31, 39, 42, 49, 52, 58, 63, 68, "p524,p27,r332,r38,o144,o47,b034,b23", "s54033,b14,b45,b56,b26"); break; }
            case 12: { Smart(2, 9, 11, 19, 22, 29, 31, 39, 42, 49, 51, 59, 62, 69, "p315,p36,r46,r68,o226,o14,b57,b33", "s62016,b17,b58,b13,b53"); break; }
            // "b55" appears twice, so two lineS[9] copies are placed on cell 55.
            case 13: { Smart(1, 9, 10, 19, 20, 30, 30, 40, 41, 51, 51, 60, 62, 70, "p425,p22,r334,r29,o526,o42,b245,b49", "s62035,b63,b64,b55,b55,b43,b44,b47,b48,b23,b24,b27,b28,b15,b7,b8"); break; }
            case 14: { Smart(1, 10, 11, 20, 21, 31, 31, 41, 41, 51, 51, 60, 61, 70, "p425,p42,r146,r3,o526,o58,b036,b2", "s64035,b23,b34,b62,b37,b47,b4,b15"); break; }
            case 15: { Smart(2, 9, 11, 19, 21, 30, 30, 40, 41, 50, 51, 59, 62, 69, "p417,p56,r518,r57,o138,o45,b029,b34", "s64028,b58,b46,b68"); break; }
            case 16: { Smart(2, 10, 11, 20, 21, 31, 30, 40, 41, 51, 51, 60, 62, 70, "p434,p36,r155,r47,o046,o50,b535,b28", "s64045,b24,b25,b32,b44,b54,b52,b63,b57,b66,b58"); break; }
            case 17: { Smart(2, 9, 11, 19, 21, 30, 31, 40, 41, 50, 51, 59, 62, 69, "p515,p63,r135,r28,o026,o32,b324,b36", "s54025,b42,b7,b8,b54,b46,b37,b57"); break; }
            case 18: { Smart(1, 9, 10, 19, 21, 30, 30, 40, 41, 50, 50, 59, 61, 69, "p234,p6,r515,r8,o324,o38,b414,b53", "s62025,b7,b12,b16,b18,b35,b36,b52"); break; }
            case 19: { Smart(2, 10, 11, 20, 21, 30, 30, 39, 41, 50, 51, 60, 62, 70, "p346,p68,r256,r34,o157,o63,b436,b43,g537,g18", "s73047,b16,b28,b48,b54,b58"); break; }
            case 20: { Smart(1, 10, 10, 20, 20, 31, 30, 40, 40, 60, 51, 60, 61, 70, "p265,p48,r546,r16,o166,o6,b445,b52,g354,g24", "s73055,b12,b18,b22,b27,b29,b35,b44,b56"); break; }
            case 21: { Smart(1, 10, 10, 20, 21, 41, 31, 31, 41, 60, 51, 51, 61, 70, "p253,p3,r534,r52,o433,o58,b045,b37,g154,g47", "s70044,b12,b64,b55,b67,b35"); break; }
            case 22: { Smart(1, 10, 10, 20, 20, 30, 30, 40, 40, 50, 50, 60, 61, 70, "p244,p39,r525,r52,o333,o57,b035,b12,g145,g17", "s71034,b18,b22,b26,b46,b64,b58"); break; }
            case 23: { Smart(1, 11, 10, 21, 21, 31, 31, 40, 41, 51, 50, 61, 61, 71, "p422,p24,r033,r52,o523,o16,b242,b68,g143,g19", "s70032,b8,b12,b49,b59"); break; }
            case 24: { Smart(2, 11, 11, 21, 21, 41, 31, 31, 41, 51, 51, 61, 62, 71, "p417,p25,r327,r34,o138,o13,b518,b69,g237,g19", "s73028,b16,b36,b59,b5,b8"); break; }
            case 25: { Smart(1, 10, 10, 20, 20, 60, 31, 31, 41, 41, 51, 60, 61, 70, "p334,p54,r245,r43,o146,o5,b036,b38,g526,g57,t425,t55", "s51035,b15,b13,b12,b18,b27,b37,b21,b66,b33"); break; }
        }
    }
    /// <summary>
    /// Same pattern as Classic, with 't' tokens that each hide a cell and place a lineS[10] object
    /// on it.
    /// </summary>
    public static void Tunel(int _lvl)
    {
        CountColor6 = 0;
        CountColor5 = 0;
        CountColor4 = 0;
        CountColor3 = 0;
        CountColor2 = 0;
        CountColor1 = 0;
        switch (_lvl)
        {
            // Red, purple and turquoise start at cells 23, 33 and 43 and end at 49, 35 and 29, and
            // cell 36 gets a 't' object.
            case 1: { Smart(1, 1, 11, 11, 22, 30, 31, 37, 42, 50, 51, 51, 61, 61, "r523,r49,p033,p35,t143,t29", "s20032,t36"); break; }
            case 2: { Smart(1, 1, 13, 18, 22, 29, 31, 38, 42, 49, 53, 58, 61, 61, "r243,r45,p144,p14,t034,t36", "s21033,t37"); break; }
            case 3: { Smart(4, 7, 13, 17, 23, 28, 33, 37, 43, 48, 53, 57, 64, 67, "r245,r27,p526,p65,t146,t15", "s32035,t34"); break; }
            case 4: { Smart(1, 1, 13, 18, 23, 29, 32, 38, 43, 49, 53, 58, 61, 61, "r425,r55,p036,p54,t334,t46", "s33135,t37"); break; }
            case 5: { Smart(1, 1, 11, 19, 21, 30, 31, 40, 41, 50, 51, 59, 61, 61, "r316,r38,p018,p27,t128,t33", "s30117,t32"); break; }
            case 6: { Smart(1, 1, 12, 17, 22, 28, 31, 38, 42, 48, 52, 57, 61, 61, "r426,r46,p335,p27,t037,t55", "s33136,t44"); break; }
            case 7: { Smart(3, 8, 12, 18, 22, 29, 32, 38, 43, 48, 53, 57, 64, 67, "r526,r47,p036,p23,t146,t27", "s20035,t55"); break; }
            case 8: { Smart(3, 7, 12, 17, 22, 28, 32, 38, 42, 48, 52, 58, 64, 68, "r126,r46,p314,p57,t016,t35,o56,o25", "s54015,t33"); break; }
            case 9: { Smart(3, 8, 12, 18, 22, 29, 32, 39, 42, 49, 52, 58, 63, 68, "r44,r67,p313,p64,t224,t15,o125,o16", "s61014,t55"); break; }
            case 10: { Smart(3, 9, 12, 19, 22, 30, 31, 39, 42, 50, 52, 59, 63, 68, "r334,r68,p425,p64,t526,t4,o036,o33", "s63035,t38"); break; }
            case 11: { Smart(3, 9, 12, 19, 22, 30, 32, 40, 42, 50, 52, 59, 63, 69, "r438,r46,p539,p57,t258,t28,o348,o35", "s62049,t33"); break; }
            case 12: { Smart(2, 8, 11, 18, 21, 29, 31, 39, 41, 49, 51, 58, 62, 68, "r038,r7,p528,p55,t247,t34,o427,o56", "s53037,t32"); break; }
            case 13: { Smart(2, 8, 11, 18, 22, 29, 32, 39, 42, 49, 51, 58, 62, 68, "r54,r53,p43,p34,t124,t65,o014,o7", "s64013,t56"); break; }
            case 14: { Smart(3, 9, 12, 19, 22, 30, 31, 40, 42, 50, 52, 59, 63, 69, "r343,r64,p253,p4,t433,t37,o534,o47", "s62044,t55"); break; }
            case 15: { Smart(4, 8, 12, 18, 22, 29, 32, 38, 42, 49, 52, 58, 63, 67, "r427,r47,p148,p13,t528,t35,o336,o26", "s52037,t34"); break; }
            case 16: { Smart(3, 9, 12, 19, 22, 30, 31, 39, 42, 50, 52, 59, 63, 69, "r332,r64,p524,p36,t243,t6,o144,o14", "s50033,t38"); break; }
            case 17: { Smart(2, 9, 11, 19, 21, 29, 31, 38, 42, 49, 51, 59, 62, 69, "r46,r44,p315,p48,t017,t24,o226,o58", "s51016,t43"); break; }
            case 18: { Smart(2, 10, 11, 20, 21, 31, 31, 40, 41, 51, 51, 60, 62, 70, "r317,r9,p48,p50,t129,t34,o228,o58", "s61018,t33"); break; }
            case 19: { Smart(2, 9, 11, 19, 21, 30, 31, 39, 41, 50, 51, 59, 62, 69, "r228,r49,p317,p37,t129,t45,o48,o68", "s61018,t33"); break; }
            case 20: { Smart(2, 9, 11, 19, 22, 30, 31, 40, 42, 50, 51, 59, 62, 69, "r46,r52,p315,p38,t226,t24,o127,o14,g017,g44", "s61016,t23"); break; }
            case 21: { Smart(3, 10, 12, 20, 22, 31, 31, 41, 42, 51, 52, 60, 63, 70, "r344,r64,p535,p48,t434,t38,o155,o32,g254,g43", "s73045,t56"); break; }
            case 22: { Smart(2, 9, 11, 19, 22, 30, 32, 40, 42, 50, 51, 59, 62, 69, "t517,t13,r137,r53,p326,p52,o028,o55,g236,g63", "s71027,t33"); break; }
            case 23: { Smart(3, 9, 12, 19, 22, 30, 32, 39, 42, 50, 52, 59, 63, 69, "t423,t16,r524,r45,p144,p8,o034,o36,g243,g4", "s70033,t38"); break; }
            case 24: { Smart(2, 10, 11, 20, 21, 31, 30, 40, 41, 51, 51, 60, 62, 70, "t428,t68,r529,r24,p337,p44,o248,o14,g149,g63", "s73038,t43"); break; }
            case 25: { Smart(1, 10, 10, 20, 20, 31, 30, 40, 40, 51, 50, 60, 61, 70, "t425,t52,r146,r37,p245,p22,o334,o5,g036,g48,b526,b44", "s80035,t39,b64"); break; }
        }
    }
    /// <summary>
    /// Timed levels 1 to 15, built from Start through TimeSceneController.RandomLvls; each uses
    /// four or five colours, and most add 'b' and 't' tokens.
    /// </summary>
    public static void Time(int _lvl)
    {
        CountColor6 = 0;
        CountColor5 = 0;
        CountColor4 = 0;
        CountColor3 = 0;
        CountColor2 = 0;
        CountColor1 = 0;
        switch (_lvl)
        {
            case 1: { Smart(2, 9, 11, 19, 21, 29, 31, 38, 41, 49, 51, 59, 62, 69, "r333,r56,p424,p47,t035,t58,o244,o17", "s51034,t32,b27,b46,b53,b65"); break; }
            case 2: { Smart(2, 9, 11, 19, 21, 30, 31, 40, 41, 50, 51, 59, 62, 69, "r433,r22,p534,p48,t045,t63,o154,o36,b253,b68", "s70044,t13,b56,b14,b43"); break; }
            case 3: { Smart(2, 9, 11, 19, 21, 30, 31, 39, 41, 50, 51, 59, 62, 69, "r425,r53,p334,p29,t245,t66,o526,o57,b036,b23", "s74035,b46,b65"); break; }
            case 4: { Smart(1, 10, 10, 20, 21, 31, 31, 40, 41, 51, 50, 60, 61, 70, "r422,r16,p523,p4,t242,t50,o143,o18,b033,b53", "s70032,b12,b52,t17"); break; }
            case 5: { Smart(2, 8, 11, 18, 21, 29, 31, 39, 41, 49, 51, 58, 62, 68, "r417,r53,p327,p35,t138,t44,o237,o67", "s61028,b26,b47,b14,t13"); break; }
            case 6: { Smart(1, 8, 10, 18, 21, 29, 31, 39, 41, 49, 50, 58, 61, 68, "r312,r36,p54,p27,t014,t52,o124,o16", "s54013,b15,b43,b54,b55,t56"); break; }
            case 7: { Smart(2, 9, 11, 19, 21, 30, 31, 40, 41, 50, 51, 59, 62, 69, "r47,r39,p58,p13,t316,t29,o227,o25", "s62017,b57,b66,t33"); break; }
            // Only the start marker is placed, with no 'b' or 't' objects.
            case 8: { Smart(1, 9, 10, 19, 21, 30, 31, 40, 41, 50, 50, 59, 61, 69, "r326,r8,p236,p62,t137,t12,o028,o53", "s60027"); break; }
            case 9: { Smart(2, 10, 11, 20, 21, 31, 31, 40, 41, 51, 51, 60, 62, 70, "r423,r9,p524,p57,t034,t27,o243,o48,b144,b22", "s70033,t28,b25,b13,b29"); break; }
            case 10: { Smart(2, 10, 11, 20, 21, 31, 31, 40, 41, 51, 51, 60, 62, 70, "r335,r69,p426,p53,t037,t65,o246,o43", "s41036,t38,b13,b23,b55,b47,b27"); break; }
            case 11: { Smart(2, 9, 11, 19, 21, 30, 31, 40, 41, 50, 51, 59, 62, 69, "r54,r17,p014,p43,t223,t25,o124,o26", "s65013,t57,b38"); break; }
            case 12: { Smart(2, 10, 11, 20, 21, 30, 31, 40, 41, 50, 51, 60, 62, 70, "r354,r48,p265,p18,t445,t64,o056,o35", "s51055,t49,b17,b44,b24"); break; }
            case 13: { Smart(2, 10, 11, 20, 21, 31, 31, 40, 41, 51, 51, 60, 62, 70, "r334,r64,p526,p03,t036,t43,o146,o13", "s54035,t58,b25,b28,b57"); break; }
            case 14: { Smart(2, 9, 11, 19, 21, 30, 31, 39, 41, 50, 51, 59, 62, 69, "r56,r42,p45,p49,t225,t27,o126,o24,b016,b37", "s70015,t57"); break; }
            case 15: { Smart(2, 10, 11, 20, 21, 31, 31, 40, 41, 51, 51, 60, 62, 70, "r425,r45,p526,p50,t036,t15,o146,o18", "s64035,t32,b7,b34,b27"); break; }
        }
    }
}
