/*
 * Activates, by index, one object of a wired array that starts inactive.
 */
using UnityEngine;

public class Spawn : MonoBehaviour {

	public GameObject[] objeler;

	public void spawnla(int hangi){
		objeler[hangi].active = true;
	}
}
