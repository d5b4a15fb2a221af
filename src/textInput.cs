using UnityEngine;
using UnityEngine.UI;

public class textInput : MonoBehaviour {
    public InputField nameText;

    // Use this for initialization
    void Start () {
        // GetString returns an empty string when the key is missing, so the length check below
        // covers an unset name too.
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
        // This checks the stored name, not the field, so the placeholder can be saved as the name
        // on a first save.
        if (PlayerPrefs.GetString("name").Length == 0)
        {
            nameText.text = "Tap here :-)";
        }
        PlayerPrefs.SetString("name", nameText.text);
        PlayerPrefs.Save();
    }
}
