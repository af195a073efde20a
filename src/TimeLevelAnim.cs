/*
 * Publishes its object in LVL_timeS. InstDest asks TimeSceneController for the next level and then
 * removes itself, while Dest only removes itself.
 */
using UnityEngine;

public class TimeLevelAnim : MonoBehaviour
{

        public static GameObject LVL_timeS;
		void Start ()
		{
                LVL_timeS = gameObject;
		}

		void InstDest ()
		{
				TimeSceneController.InstNewLvl ();
				Destroy (gameObject);
		}

		void Dest ()
		{
				Destroy (gameObject);
		}
}
