/*
 * Sets MenuButton.TableLike_Temp_Dest to true and destroys its own object.
 */
using UnityEngine;

public class TableLike : MonoBehaviour
{
		void Dest ()
		{
				MenuButton.TableLike_Temp_Dest = true;
				Destroy (gameObject);
		}
}
