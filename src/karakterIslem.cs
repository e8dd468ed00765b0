/*
 * Runs the player character's event loop. Trigger objects set hangiresim, grant a key, or spend
 * it; each of these events runs a coroutine that blinks the lights, shows and hides zombi, and
 * alternates between two lighting looks before calling Spawn.spawnla. Position, hangiresim,
 * onceki, yedekon, zombimi and anahtar are loaded from PlayerPrefs in Start and saved back every
 * 60 seconds. zombilikorku, which tuzak calls, runs the same flicker but returns to the look it
 * started from.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class karakterIslem : MonoBehaviour {
	public AudioSource cigliks;
	public Sprite PhotoSprite1;
	public Sprite PhotoSprite2;
	public Sprite PhotoSprite3;
	public Sprite PhotoSprite4;
	public Sprite PhotoSprite5;
	public Sprite anahtarsprite;
	public AudioClip ciglik;
	public Color siyah;
    public Color beyaz;
    public Color spotkirmizi;
    public Color pointkirmizi;

    /// <summary>
    /// Fetched from kamera in Start; the two look methods always switch these two filters in
    /// opposite directions.
    /// </summary>
    private CameraFilterPack_Color_Chromatic_Aberration kamerafilter;
    private CameraFilterPack_Blur_Steam kamerablurfilter;
    public GameObject bmenu;
    public GameObject bittitext;
    public GameObject anahui;
    public GameObject kontroller;
    public GameObject spawn;
    public GameObject kamera;
    public GameObject pointl;
    public GameObject spotl;
    public GameObject soruIsareti;
    public GameObject resim;
    public GameObject tresim;
    public GameObject zombi;
	/// <summary>
	/// Passed to Spawn.spawnla at start and after each light sequence; the b1–b5 triggers set it to
	/// 1–5.
	/// </summary>
	public int hangiresim;
    /// <summary>
    /// Records the last look the flicker loops applied: 0 after zombilikisimac, 1 after
    /// zombilikisimkapa.
    /// </summary>
    private int onceki;
    private int ensonkiresim;
	public bool zombimi = true;
    /// <summary>
    /// A copy of onceki taken when isiklarkapaacf starts, used to restore that look when it ends.
    /// </summary>
    private int yedekon;
    /// <summary>
    /// Set by an "anahtar" trigger and cleared when a d1–d5 trigger uses it up.
    /// </summary>
    private bool anahtar;


	void Start () {
        if (PlayerPrefs.GetInt("dil")==1){
            bittitext.GetComponent<Text>().text = "Ozgursun";
        }
        else if(PlayerPrefs.GetInt("dil")==2){
            bittitext.GetComponent<Text>().text = "You are free";
        }

        kamerafilter = kamera.GetComponent <CameraFilterPack_Color_Chromatic_Aberration>();
		kamerablurfilter = kamera.GetComponent<CameraFilterPack_Blur_Steam>();
		// These lines replace the inspector values of spotkirmizi and pointkirmizi with the
		// lights' colors at start, so zombilikisimac restores whatever colors the lights began
		// with.
		spotkirmizi = spotl.GetComponent<Light>().color;
		pointkirmizi = pointl.GetComponent<Light>().color;
		// loadyap has to run before spawnla and anahtarui so that both see the saved hangiresim
		// and anahtar.
		loadyap();
		spawn.GetComponent<Spawn>().spawnla(hangiresim);
		cigliks.clip = ciglik;
		anahtarui ();
		// The first save happens right away, before any wait, so it writes back the values that
		// were just loaded.
		StartCoroutine(otokayit());
	}
	
	void Update () {
		 	
	}

    /// <summary>
    /// Applies one look: chromatic filter on, blur off, the captured colors on the lights at
    /// intensities 0.31 and 1.06, and a white tint on soruIsareti and resim.
    /// </summary>
    public void zombilikisimac(){
        zombimi = true;
        kamerablurfilter.enabled = false;
        kamerafilter.enabled = true;
		spotl.GetComponent<Light> ().color = spotkirmizi;
		pointl.GetComponent<Light> ().color = pointkirmizi;
		soruIsareti.GetComponent<Image> ().color = beyaz;
		resim.GetComponent<Image> ().color = beyaz;
		pointl.GetComponent<Light> ().intensity = 0.31f;
		spotl.GetComponent<Light> ().intensity = 1.06f;

    }

	/// <summary>
	/// Applies the opposite look: blur on, white lights at intensities 4 and 5, and a black tint on
	/// soruIsareti and resim.
	/// </summary>
	public void zombilikisimkapa(){
        zombimi = false;
        kamerablurfilter.enabled = true;
        kamerafilter.enabled = false;

		spotl.GetComponent<Light>().color = beyaz;
		pointl.GetComponent<Light>().color = beyaz;
		soruIsareti.GetComponent<Image>().color = siyah;
		resim.GetComponent<Image>().color = siyah;

		pointl.GetComponent<Light> ().intensity = 4f;
		spotl.GetComponent<Light> ().intensity = 5f;

	}

    void OnTriggerEnter(Collider other){
		// d1–d5 react only while a key is held. Each one uses up the key, runs the sequence that
		// ends on the zombilikisimkapa look, and shows tresim with the sprite of the same number.
		if (anahtar){
			if (other.tag == "d1"){
				anahtar = false;
				anahtarui();
				StartCoroutine(isiklarkapaac(1));
				Destroy(other.gameObject);
				soruIsareti.active = false;
				tresim.active = true;
				tresim.GetComponent<Image>().sprite = PhotoSprite1;
			}
			else if (other.tag == "d2"){
				anahtar = false;
				anahtarui();
				StartCoroutine(isiklarkapaac(1));
				Destroy(other.gameObject);
				soruIsareti.active = false;
				tresim.active = true;
				tresim.GetComponent<Image>().sprite = PhotoSprite2;
			}
			else if (other.tag == "d3"){
				anahtar = false;
				anahtarui();
				StartCoroutine(isiklarkapaac(1));
				Destroy(other.gameObject);
				soruIsareti.active = false;
				tresim.active = true;
				tresim.GetComponent<Image>().sprite = PhotoSprite3;
			}
			else if (other.tag == "d4"){
				anahtar = false;
				anahtarui();
				StartCoroutine(isiklarkapaac(1));
				Destroy(other.gameObject);
				soruIsareti.active = false;
				tresim.active = true;
				tresim.GetComponent<Image>().sprite = PhotoSprite4;
			}
			else if (other.tag == "d5"){
				anahtar = false;
				anahtarui();
				StartCoroutine(isiklarkapaac(1));
				Destroy(other.gameObject);
				soruIsareti.active = false;
				tresim.active = true;
				tresim.GetComponent<Image>().sprite = PhotoSprite5;
			}
		}

        // b1–b5 need no key; each sets hangiresim to its number and shows soruIsareti in place of
        // tresim. The coroutine reads hangiresim only at its end, so the value set after
        // StartCoroutine is the one passed to spawnla.
        if (other.tag == "b1")
        {
            StartCoroutine(isiklarkapaac(0));
            hangiresim = 1;
            Destroy(other.gameObject);
			soruIsareti.active = true;
			tresim.active = false;
        }

        if (other.tag == "b2")
        {
            StartCoroutine(isiklarkapaac(0));
            hangiresim = 2;
            Destroy(other.gameObject);
			soruIsareti.active = true;
			tresim.active = false;
        }

        if (other.tag == "b3")
        {
            StartCoroutine(isiklarkapaac(0));
            hangiresim = 3;
            Destroy(other.gameObject);
			soruIsareti.active = true;
			tresim.active = false;
        }

        if (other.tag == "b4")
        {
            // b4 is the only b tag that passes 1, ending on the zombilikisimkapa look; the other b
            // tags pass 0 and end on zombilikisimac.
            StartCoroutine(isiklarkapaac(1));
            hangiresim = 4;
            Destroy(other.gameObject);
			soruIsareti.active = true;
			tresim.active = false;
        }

        if (other.tag == "b5")
        {
            StartCoroutine(isiklarkapaac(0));
            hangiresim = 5;
            Destroy(other.gameObject);
			soruIsareti.active = true;
			tresim.active = false;
        }
		if (other.tag == "anahtar"){
			anahtar = true;
			Destroy(other.gameObject);
			anahtarui();
		}
    }

	/// <summary>
	/// Sets the key icon's alpha to 0.25 without a key and to 1 with one, keeping its RGB values.
	/// </summary>
	void anahtarui(){
		if (!anahtar){
			Color c = anahui.GetComponent<Image>().color;
			c.a = 0.25f;
			anahui.GetComponent<Image>().color = c;
		}
		else if(anahtar){
			Color c = anahui.GetComponent<Image>().color;
			c.a = 1f;
			anahui.GetComponent<Image>().color = c;
		}
	}

    /// <summary>
    /// kontroller stays disabled for the whole run, so input is blocked for about 0.5 + 11 × 0.2 =
    /// 2.7 seconds.
    /// </summary>
    IEnumerator isiklarkapaac(int s){
        kontroller.active = false;
        pointl.active = false;
        spotl.active = false;

        yield return new WaitForSeconds(0.5f);
        pointl.active = true;
        spotl.active = true;
		cigliks.Play ();
		zombi.active = true;
        int sd = 0;
        // sd runs from 0 to 10, giving 11 passes that each flip the look through onceki; starting
        // from onceki 0, the passes go kapa, ac, kapa and so on, and the 11th pass ends on kapa.
        while (sd <= 10){
            pointl.active = false;
            spotl.active = false;
            yield return new WaitForSeconds(0.1f);
            pointl.active = true;
            spotl.active = true;
            yield return new WaitForSeconds(0.1f);
            if (onceki == 1)
            {
				zombi.active = true;
                zombilikisimac();
                onceki = 0;
            }
            else{
                zombi.active = false;
				zombilikisimkapa();
                onceki = 1;
            }
            sd++;
        }

        // s chooses the final look whatever the loop ended on; any value other than 0 or 1 skips
        // both the final look and the spawnla call.
        if (s == 0){
			zombi.active = false;
            zombilikisimac();
            onceki = 0;
            spawn.GetComponent<Spawn>().spawnla(hangiresim);

        }else if (s == 1){
			zombi.active = false;
            zombilikisimkapa();
            onceki = 1;
            spawn.GetComponent<Spawn>().spawnla(hangiresim);
        }
        
        
        
        kontroller.active = true;
    }

    public void zombilikorku(){
        StartCoroutine(isiklarkapaacf());
    }

    /// <summary>
    /// The flicker matches isiklarkapaac, but this version ends on the look saved in yedekon,
    /// restores onceki from it, and never calls spawnla.
    /// </summary>
    IEnumerator isiklarkapaacf(){
		kontroller.active = false;
		yedekon = onceki;
		pointl.active = false;
		spotl.active = false;
		
		yield return new WaitForSeconds(0.5f);
		pointl.active = true;
		spotl.active = true;
		cigliks.Play ();
		zombi.active = true;
		int sd = 0;
		while (sd <= 10){
			pointl.active = false;
			spotl.active = false;
			yield return new WaitForSeconds(0.1f);
			pointl.active = true;
			spotl.active = true;
			yield return new WaitForSeconds(0.1f);
			if (onceki == 1){
				zombi.active = true;
				zombilikisimac();
				onceki = 0;
			}
			else{
				zombi.active = false;
				zombilikisimkapa();
				onceki = 1;
			}
			sd++;
		}

		zombi.active = false;
		if (yedekon == 0){
			zombi.active = false;
			zombilikisimac();
		}else{
			zombi.active = false;
			zombilikisimkapa();
		}
		onceki = yedekon;
		kontroller.active = true;

    }


    /// <summary>
    /// Runs again every 60 seconds by starting a new copy of itself after the wait.
    /// </summary>
    IEnumerator otokayit(){
		PlayerPrefs.SetFloat ("px", transform.position.x);
		PlayerPrefs.SetFloat ("py", transform.position.y);
		PlayerPrefs.SetFloat ("pz", transform.position.z);

		PlayerPrefs.SetInt ("hangiresim", hangiresim);
		PlayerPrefs.SetInt ("onceki", onceki);
		PlayerPrefs.SetInt ("ensonkiresim", ensonkiresim);
		PlayerPrefs.SetInt ("yedekon", yedekon);


		if (zombimi){
			PlayerPrefs.SetInt("zombimi",1);
		}else if (!zombimi){
			PlayerPrefs.SetInt("zombimi",0);
		}

		if (anahtar){
			PlayerPrefs.SetInt("anahtar",1);
		}else if (!anahtar){
			PlayerPrefs.SetInt("anahtar",0);
		}

		yield return new WaitForSeconds(60f);
		StartCoroutine(otokayit());
    }

    /// <summary>
    /// Missing keys give back the current position and 0 for the integers; because the zombimi
    /// check then sees 0, a first run sets zombimi to false despite its true initializer.
    /// </summary>
    void loadyap(){

		Vector3 pos;

		pos.x = PlayerPrefs.GetFloat ("px", transform.position.x);
		pos.y = PlayerPrefs.GetFloat ("py", transform.position.y);
		pos.z = PlayerPrefs.GetFloat ("pz", transform.position.z);
		transform.position = pos;

		hangiresim = PlayerPrefs.GetInt ("hangiresim");
		onceki = PlayerPrefs.GetInt ("onceki");
		ensonkiresim = PlayerPrefs.GetInt ("ensonkiresim");
		yedekon = PlayerPrefs.GetInt ("yedekon");


		if (PlayerPrefs.GetInt("zombimi")==1){
			zombimi = true;
		}else if (PlayerPrefs.GetInt("zombimi")==0){
			zombimi = false;
		}

		if (PlayerPrefs.GetInt("anahtar")==1){
			anahtar = true;
		}else if (PlayerPrefs.GetInt("anahtar")==0){
			anahtar = false;
		}
    }
}
