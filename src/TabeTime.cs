/*
 * Destroys its own object and sets MenuButton.TableTime_Temp_Dest to false.
 */
using UnityEngine;

public class TabeTime : MonoBehaviour
{
		void Dest ()
		{
				Destroy (gameObject);
				MenuButton.TableTime_Temp_Dest = false;
		}
}
