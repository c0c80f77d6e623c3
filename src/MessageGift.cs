using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Daily gift popup: credits the day's gift when shown; it is made for one gift and destroys
/// itself when hidden.
/// </summary>
public class MessageGift : MonoBehaviour
{
	public Text TextMessage;

	public void ShowMessage(int id)
	{
		// The gift for day id is 1000 x (id + 1) views, the size of the ad reward (1000 x slots).
		int gift = 1000 * (id + 1);
		Var.CountViews += gift;
		Var.openGift[id] = 1;
		//сумму покажет Gift
		PlayerPrefs.SetInt("gift" + id, gift);

		TextMessage.text = Localizator.GetTextValue("message_gift") + "\n+" + gift + Localizator.GetTextValue("gift0");
		GetComponent<Animator>().enabled = true;
		GetComponent<Animator>().SetBool("show", true);
	}

	public void HideMessage()
	{
		Destroy(gameObject);
	}
}
