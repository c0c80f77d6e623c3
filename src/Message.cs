/*
 * Popup whose text is set and then shown through the Animator's "show" bool. HideMessage clears
 * the bool but leaves the Animator enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Message : MonoBehaviour
{
    public Text TextMessage;

    public void ShowMessage(string _text)
    {
        TextMessage.text = _text;
        GetComponent<Animator>().enabled = true;
        GetComponent<Animator>().SetBool("show", true);
    }

    public void HideMessage()
    {
        GetComponent<Animator>().SetBool("show", false);
    }
}
