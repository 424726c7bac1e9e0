/*
 * Plays clips through the attached AudioSource, but only when the shared CgameData soundEffect
 * value is 1; Start must run before either play method.
 */
using UnityEngine;

public class CminiSnd : MonoBehaviour {
	
	public AudioClip s_score;
	public AudioClip s_end;
	
	public CgameData	gConfig;
	
	// Use this for initialization
	void Start () {
		gConfig = CgameData.instance;
	}
	
	public void playLoop(AudioClip sName) {
		if(gConfig.soundEffect==1) {
			audio.loop = true;
			audio.clip = sName;
			audio.Play();
		}
	}
	
	public void playSnd(AudioClip sName) {
		audio.Stop();
		if(gConfig.soundEffect==1) {
			audio.PlayOneShot(sName);
		}
	}
}
