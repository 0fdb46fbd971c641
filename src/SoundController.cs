/*
 * Plays menu music and short one-shot sounds, and keeps a sound on/off flag and a volume in
 * PlayerPrefs under enableSound and SoundVolume. Start restores both settings: it mutes or unmutes
 * and sets the volume of every AudioSource on the object named SoundController, and shows the
 * matching SoundOn or SoundOff sprite. soundMethod and soundSliderMethod change and store these
 * settings from the UI. The object survives scene loads.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {
	private bool check = true;
	private UISprite soundSprite;
	public AudioSource bgSoundSource;
	public AudioSource buttonSource;
	public AudioClip menuBGClip , buttonClip , startButtonBulletClip , enemyFireClip;
	/// <summary>
	/// True while sound is off, so the next soundMethod call turns it on.
	/// </summary>
	private bool toggleSoundOn;
	public UISlider soundSlider;


	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	 	// Keeps the screen awake, and keeps this object and its sources across scene loads.
	 	DontDestroyOnLoad(gameObject);
		bgSoundSource.clip = menuBGClip;
		bgSoundSource.loop =true;
		buttonSource.clip = buttonClip;
		bgSoundSource.volume = 1f;
		buttonSource.volume = 1f;
		bgSoundSource.Play();
	

		// A stored value of 1 means on; any other value counts as off and is rewritten as 0. With
		// no key yet, sound defaults to on.
		if(PlayerPrefs.HasKey("enableSound")){
			if(PlayerPrefs.GetInt("enableSound") == 1){
				PlayerPrefs.SetInt("enableSound",1);
				toggleSoundOn = false;
				turnAudioSourcesOn();
				// The visible sprite sits at the local origin, and the hidden one is moved to x
				// -3000.
				GameObject.Find("SoundOn").transform.localPosition = new Vector3(0f,0f,0f);
				GameObject.Find("SoundOff").transform.localPosition = new Vector3(-3000f,0f,0f);

			}else{
				PlayerPrefs.SetInt("enableSound",0);
				toggleSoundOn = true;
				turnAudioSourcesOff();
				GameObject.Find("SoundOn").transform.localPosition = new Vector3(-3000f,0f,0f);
				GameObject.Find("SoundOff").transform.localPosition = new Vector3(0f,0f,0f);
			}
			PlayerPrefs.SetInt("enableSound",PlayerPrefs.GetInt("enableSound"));
		}else{
			PlayerPrefs.SetInt("enableSound",1);
			toggleSoundOn = false;
			turnAudioSourcesOn();
		}

		// The stored value, or 1 if none is stored, goes to the slider and to every source.
		if(PlayerPrefs.HasKey("SoundVolume")){
			PlayerPrefs.SetFloat("SoundVolume",PlayerPrefs.GetFloat("SoundVolume"));
			soundSlider.value = PlayerPrefs.GetFloat("SoundVolume");
			setSoundVolume();
		}else{
			PlayerPrefs.SetFloat("SoundVolume",1f);
			soundSlider.value = PlayerPrefs.GetFloat("SoundVolume");
			setSoundVolume();
		}
	}

	void Update () {
		
	}

	public void soundMethod(){
		if(toggleSoundOn){
			PlayerPrefs.SetInt("enableSound",1);
			check = true;
			turnAudioSourcesOn();
			GameObject.Find("SoundOn").transform.localPosition = new Vector3(0f,0f,0f);
			GameObject.Find("SoundOff").transform.localPosition = new Vector3(-3000f,0f,0f);
			toggleSoundOn = false;
		}else{
			PlayerPrefs.SetInt("enableSound",0);
			check = false; 
			turnAudioSourcesOff();
			GameObject.Find("SoundOn").transform.localPosition = new Vector3(-3000f,0f,0f);
			GameObject.Find("SoundOff").transform.localPosition = new Vector3(0f,0f,0f);
			toggleSoundOn = true;
		}
	}

	void turnAudioSourcesOff(){
		// Muting keeps clips playing silently, so the music keeps its place and is heard again
		// once unmuted.
		foreach(AudioSource source in GameObject.Find("SoundController").GetComponents<AudioSource>())
		{
			source.mute = true;
		}
	}
	void turnAudioSourcesOn(){
		foreach(AudioSource source in GameObject.Find("SoundController").GetComponents<AudioSource>())
		{
			source.mute = false;
		}
	}

	public void changeBGClipforGamePlay(){
		bgSoundSource.Stop();

	}
	public void changeBGClipforMenus(){
		bgSoundSource.Stop();
		bgSoundSource.clip = menuBGClip;
		bgSoundSource.Play();
	}

	public void playButtonsSound(){
		// Reads the stored volume on each call, which undoes the 0.5 set by playEnemyFireSound.
		buttonSource.volume = PlayerPrefs.GetFloat("SoundVolume");
		buttonSource.clip = buttonClip;
		buttonSource.PlayOneShot(buttonClip);
	}

	public void playButtonBulletSound(){
		buttonSource.volume = PlayerPrefs.GetFloat("SoundVolume");
		buttonSource.clip = buttonClip;
		buttonSource.PlayOneShot(startButtonBulletClip);
	}

	public void playEnemyFireSound(){
		// Sets the source volume to 0.5, which replaces the slider value until setSoundVolume or a
		// button sound sets it again.
		buttonSource.volume = 0.5f;
		buttonSource.clip = buttonClip;
		buttonSource.PlayOneShot(enemyFireClip);
	}

	public void soundSliderMethod(){
		PlayerPrefs.SetFloat("SoundVolume",soundSlider.value);
		setSoundVolume();
	}

	void setSoundVolume(){
		foreach(AudioSource source in GameObject.Find("SoundController").GetComponents<AudioSource>())
		{
			source.volume = PlayerPrefs.GetFloat("SoundVolume");
		}
	}
}
