/*
 * Shows the player name stored in PlayerPrefs under the key name, or the placeholder text when the
 * stored string is empty, and writes the field back on saveName.
 */
using UnityEngine;
using UnityEngine.UI;

public class textInput : MonoBehaviour {
    public InputField nameText;

    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetString("name") != null)
        {
            if (PlayerPrefs.GetString("name").Length != 0)
            {
                nameText.text = PlayerPrefs.GetString("name");
            }
            else
            {
                nameText.text = "Tap here :-)";
            }
        }
        else
        {
            nameText.text = "Tap here :-)";
        }
	}

    public void saveName()
    {
        // An empty field gets the placeholder back.
        if (nameText.text.Length == 0)
        {
            nameText.text = "Tap here :-)";
        }
        // When the field was empty, the placeholder is what gets stored; Save writes to disk at
        // once.
        PlayerPrefs.SetString("name", nameText.text);
        PlayerPrefs.Save();
    }
}
