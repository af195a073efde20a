/*
 * Handles the mouse press that starts a move, using a point raycast under the cursor to choose
 * what the press acts on. Pressing a colored source resets that color's counter, hands its
 * position to the matching controller's static pos_first, stores a color code in global_color and
 * tints this object's sprite. Pressing Grid or end clears the selection. The back and retry
 * objects, matched by name, drive the menu and a level restart.
 */
using UnityEngine;

public class Global_move : MonoBehaviour
{
	/// <summary>
	/// Shared selection read by the color controllers. BlueСontreoller acts only on 6, so these
	/// codes must match.
	/// </summary>
	public static int global_color;

	/// <summary>
	/// Tints indexed 0 to 5 in selection order, so at least six entries are needed.
	/// </summary>
	public Color32[] ColorClick;
	SpriteRenderer spriteRenderer;

	void Start()
	{
		// Cached once, for the tint applied on each selection.
		spriteRenderer = gameObject.GetComponent<SpriteRenderer>();	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
        {//выбор: кого будем двигать
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero); //луч юудет пыщенать в обь камзноз в виде мыши

			if (hit.collider != null)
			{
                if (hit.collider.gameObject.tag == "turquoise")
                {
                    start_levels.CountColor1 = 0;
                    TurqСontreoller.pos_first = hit.collider.gameObject.transform.position;
                    global_color = 1;
                    spriteRenderer.color = ColorClick[0];
                    // Clearing ReFin stops the per-frame path clearing that BlueСontreoller does
                    // while a retry is pending.
                    start_levels.ReFin = false;
                }
                else if (hit.collider.gameObject.tag == "red")
                {
                    start_levels.CountColor2 = 0;

                    RedСontreoller.pos_first = hit.collider.gameObject.transform.position;
                    global_color = GlobalColor.red;
                    spriteRenderer.color = ColorClick[1];
                    start_levels.ReFin = false;
                }
                else if (hit.collider.gameObject.tag == "purple")
                {
                    start_levels.CountColor3 = 0;
                    PurpleСontreoller.pos_first = hit.collider.gameObject.transform.position;
					global_color = 3;
                    spriteRenderer.color = ColorClick[2];
                    start_levels.ReFin = false;
				}
                else if (hit.collider.gameObject.tag == "orange")
                {
                    start_levels.CountColor4 = 0;
                    OrangeСontreoller.pos_first = hit.collider.gameObject.transform.position;
					global_color = 4;
                    spriteRenderer.color = ColorClick[3];
                    start_levels.ReFin = false;
				}
                else if (hit.collider.gameObject.tag == "green")
                {
                    start_levels.CountColor5 = 0;
                    GreenСontreoller.pos_first = hit.collider.gameObject.transform.position;
					global_color = 5;
                    spriteRenderer.color = ColorClick[4];
                    start_levels.ReFin = false;
				}
                else if (hit.collider.gameObject.tag == "blue")
                {
                    start_levels.CountColor6 = 0;
                    BlueСontreoller.pos_first = hit.collider.gameObject.transform.position;
					global_color = 6;
                    spriteRenderer.color = ColorClick[5];
                    start_levels.ReFin = false;
                }
                else if ((hit.collider.gameObject.tag == "Grid") || (hit.collider.gameObject.tag == "end")){
                    global_color = GlobalColor.none;
                } else if (hit.collider.gameObject.name == "back")
                {
                    MenuButton.MenuGo.GetComponent<MenuButton>().UnselectBack();
                    MenuButton.AnimMenu.SetInteger("Play", 0);
                    MenuButton.Menu = true;
                }else if (hit.collider.gameObject.name == "retry")
                {
                    // ReFin is set before Retry, so the controllers clear their paths on their
                    // next Update.
                    start_levels.ReFin = true;
                    start_levels.Retry();
                }
            }
		}
        
	}


}
