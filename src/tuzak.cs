/*
 * When this object enters a collider tagged "tuzak", destroys that collider's object and picks one
 * of four effects at random. The first runs the karakterIslem flicker through zombilikorku; the
 * other three play its scream source and show one trap object, which a coroutine then blinks. It
 * depends on a karakterIslem on the same GameObject.
 */
using UnityEngine;
using System.Collections;

public class tuzak : MonoBehaviour {
    public GameObject TrapObject1;
    public GameObject TrapObject3;
    public GameObject TrapObject2;

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider other){
        if (other.tag == "tuzak"){
            Destroy(other.gameObject);
			// Range(1,5) returns 1 to 4, one value for each branch below.
			int b = Random.Range(1,5);
			if (b == 1)
				GetComponent<karakterIslem> ().zombilikorku ();
			else if(b == 2){
				GetComponent<karakterIslem>().cigliks.Play();
				TrapObject1.active = true;
				StartCoroutine (zamanla (1));
			}
			else if(b == 3){
				GetComponent<karakterIslem>().cigliks.Play();
				TrapObject3.active = true;
				StartCoroutine (zamanla (2));
			}else if(b == 4){
				GetComponent<karakterIslem>().cigliks.Play();
				TrapObject2.active = true;
				StartCoroutine (zamanla (3));
			}
        }
    }

	/// <summary>
	/// s maps 1, 2 and 3 to TrapObject1, TrapObject3 and TrapObject2, matching the calls above. The
	/// object is shown for 0.25 s and hidden for 0.1 s in turn, and it ends hidden after about 8 ×
	/// 0.25 + 7 × 0.1 = 2.7 seconds.
	/// </summary>
	IEnumerator zamanla(int s){
		GameObject k2 = null;
		if (s == 1){
			k2 = TrapObject1;
		}else if (s == 2){
			k2 = TrapObject3;
		}else if (s == 3){
			k2 =TrapObject2;
		}
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
		yield return new WaitForSeconds(0.1f);
		k2.active = true;
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
		yield return new WaitForSeconds(0.1f);
		k2.active = true;
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
		yield return new WaitForSeconds(0.1f);
		k2.active = true;
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
		yield return new WaitForSeconds(0.1f);
		k2.active = true;
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
		yield return new WaitForSeconds(0.1f);
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
		yield return new WaitForSeconds(0.1f);
		k2.active = true;
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
		yield return new WaitForSeconds(0.1f);
		k2.active = true;
		yield return new WaitForSeconds(0.25f);
		k2.active = false;
	}
}
