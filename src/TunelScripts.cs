/*
 * Holds the tunnel's side sprites; RedСontreoller tints entries 0 to 3 to mark the entry and exit.
 */
using UnityEngine;

public class TunelScripts : MonoBehaviour
{
		public SpriteRenderer[] lineTunel;
}
