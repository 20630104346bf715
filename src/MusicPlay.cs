/*
 * Plays the assigned audio source once at start when MainInfro.isYinxiao is true.
 */
using UnityEngine;

public class MusicPlay : MonoBehaviour {
	public AudioSource music;
	void Start () {
		if(MainInfro.isYinxiao){
			music.Play();
		}
	}
}
