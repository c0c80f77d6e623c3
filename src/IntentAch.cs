/*
 * Refreshes the Google achievement button and next-goal sprites by asking the scene's GameUI to
 * re-read the current level.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntentAch : MonoBehaviour {

	public void SetAch()
	{
		FindObjectOfType<GameUI>().changeIntentButton();
	}
}
