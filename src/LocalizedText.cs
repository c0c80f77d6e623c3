/*
 * Localizes the Text on the same object once, in Start, when key is non-empty. setKey applies a
 * new key immediately without storing it in the key field.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour 
{
    public string key;

    void Start()
    {
        if (!key.Equals(string.Empty))
        {
        GetComponent<Text>().text = Localizator.GetTextValue(key);
        }
    }

    public void setKey(string key)
    {
        GetComponent<Text>().text = Localizator.GetTextValue(key);
    }
}
