/*
 * When SwitchScene is called, loads the scene named in SceneName, first storing LanguageIndex
 * under "dil" if dilmi is set, or otherwise swapping the Turkish label for the English one.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneSwitcher : MonoBehaviour {

	public string SceneName;
    public int LanguageIndex;
    public bool dilmi;
    public GameObject TurkishLabel;
    public GameObject EnglishLabel;
	void Start () {

	}

	void Update () {

	}

    public void SwitchScene(){
        if (!dilmi){
            TurkishLabel.active = false;
            EnglishLabel.active = true;
        }

        if (dilmi){
            PlayerPrefs.SetInt("dil", LanguageIndex);
        }

		Application.LoadLevel (SceneName);
	}
}
