/*
 * Every 150 seconds, plays one of the six assigned audio sources, picked at random, using a
 * coroutine that starts a new copy of itself after each pick.
 */
using UnityEngine;
using System.Collections;

public class AmbientSound : MonoBehaviour {

    public AudioSource SoundSource1;
    public AudioSource SoundSource2;
    public AudioSource SoundSource3;
    public AudioSource SoundSource4;
    public AudioSource SoundSource5;
    public AudioSource SoundSource6;
	int s;

	void Start () {
        StartCoroutine(sescal());
	}
	
	void Update () {
	
	}

    IEnumerator sescal(){
        yield return new WaitForSeconds(150);
        // The integer overload of Random.Range excludes the upper bound, so s is 1 to 6, one value
        // for each source field.
        s = Random.Range(1, 7);
        switch (s){
            case 1:
                SoundSource1.Play();
                break;
            case 2:
                SoundSource2.Play();
                break;
            case 3:
                SoundSource3.Play();
                break;
            case 4:
                SoundSource4.Play();
                break;
            case 5:
                SoundSource5.Play();
                break;
            case 6:
                SoundSource6.Play();
                break;
            default:break;
        }

        // A fresh coroutine repeats the 150-second wait, so a sound keeps playing at that interval
        // while the component runs.
        StartCoroutine(sescal());
    }
}
