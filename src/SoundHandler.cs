/*
 * On start, copies the stored sound settings to this object's audio source: muted unless
 * enableSound is 1, and the SoundVolume value or else full volume.
 */
using UnityEngine;

public class SoundHandler : MonoBehaviour {

	void Start () {
		if(PlayerPrefs.GetInt("enableSound") == 1){
			this.GetComponent<AudioSource>().mute = false;
		}else{
			this.GetComponent<AudioSource>().mute = true;
		}
		if(PlayerPrefs.HasKey("SoundVolume")){
			this.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVolume");
		}else{
			this.GetComponent<AudioSource>().volume = 1f;
		}
	}
	

	void Update () {
	
	}
}
