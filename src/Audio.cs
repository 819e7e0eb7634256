/*
 * Plays the first assigned clip at start, then picks a random clip from the list whenever playback
 * stops.
 */
using UnityEngine;

public class Audio : MonoBehaviour {

	public AudioClip[] myMusic;

	void Awake(){

		GetComponent<AudioSource>().clip = myMusic[0];
	}

	void Start () {
		GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (!GetComponent<AudioSource>().isPlaying){
			playRandomMusic();
		
		}
	}

	void playRandomMusic() {

		// Integer Random.Range excludes its upper bound, giving any index from 0 to Length-1.
		GetComponent<AudioSource>().clip = myMusic[Random.Range(0, myMusic.Length)];
		GetComponent<AudioSource>().Play();
	}
}
