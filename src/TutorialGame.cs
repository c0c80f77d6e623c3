using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Game tutorial panel: shows the text of step Var.isTutorialGame and saves the step. Taps move the
/// talking steps on; the waiting steps move on from GameUI or from clips recorded in the camera
/// scene.
/// </summary>
public class TutorialGame : MonoBehaviour
{
	public Text TextTutorial;

	void Start()
	{
		if (Var.isTutorialGame >= 0)
		{
			//ролики записаны в сцене камеры
			if (Var.isTutorialGame == 9 && Var.CountClips >= 1)
			{
				Var.isTutorialGame = 10;
			}
			if (Var.isTutorialGame == 13 && Var.CountClips >= 2)
			{
				Var.isTutorialGame = 14;
			}
			Show();
		}
	}

	/// <summary>
	/// Steps 3..9 show rule3_0..rule3_6, 10 rule3_7, 12 rule3_8, 13 rule3_9, 14 rule3_10, 17..19
	/// rule3_12..rule3_14; any other step has no text and hides the panel.
	/// </summary>
	public void Show()
	{
		PlayerPrefs.SetInt("isTutorialGame", Var.isTutorialGame);

		string key = null;
		switch (Var.isTutorialGame)
		{
			case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 10:
				key = "rule3_" + (Var.isTutorialGame - 3);
				break;
			case 12: case 13: case 14:
				key = "rule3_" + (Var.isTutorialGame - 4);
				break;
			case 17: case 18: case 19:
				key = "rule3_" + (Var.isTutorialGame - 5);
				break;
		}

		if (key == null)
		{
			GetComponent<Animator>().SetBool("show", false);
		}
		else
		{
			TextTutorial.text = Localizator.GetTextValue(key);
			GetComponent<Animator>().enabled = true;
			GetComponent<Animator>().SetBool("show", true);
		}
	}

	//Клик по панели обучения
	public void onClickTutorial()
	{
		if ((Var.isTutorialGame >= 3 && Var.isTutorialGame <= 8) || Var.isTutorialGame == 12 || Var.isTutorialGame == 14)
		{
			Var.isTutorialGame++;
			Show();
		}
		else if (Var.isTutorialGame == 19)
		{
			//конец обучения и подарок
			Var.isTutorialGame = -1;
			Show();
			FindObjectOfType<GameUI>().ShowGift();
		}
	}
}
