/*
 * At scene start, reads the stored "dil" value; for 1 or 2 it hides adam and kontroller and shows
 * the matching language object, and oyunadon undoes that.
 */
using UnityEngine;

public class GameLanguageSetter : MonoBehaviour {

    public GameObject adam;
    public GameObject kontroller;
    public GameObject EnglishObject;
    public GameObject TurkishObject;
	void Start () {
        // Any other value, including the 0 that GetInt returns when the key is unset, leaves every
        // object as it was set in the scene.
        if (PlayerPrefs.GetInt("dil")==1){
            adam.active = false;
            kontroller.active = false;
            EnglishObject.active = false;
            TurkishObject.active = true;
        }
        else if (PlayerPrefs.GetInt("dil")==2){
            adam.active = false;
            kontroller.active = false;
            TurkishObject.active = false;
            EnglishObject.active = true;
        }
	}
 
    void Update()
    {

    }

    public void oyunadon(){
        EnglishObject.active = false;
        TurkishObject.active = false;
        kontroller.active = true;
        adam.active = true;
    }
}
