/*
 * Plays background music through the object's AudioSource: BGMstart picks a random track at volume
 * 0.2, GameoverBGMstart switches to the game-over clip, and setting fade_out lowers the volume
 * each frame until silent.
 */
using UnityEngine;

public class BGMcontroler : MonoBehaviour {
	public AudioClip BGM1;
	public AudioClip BGM2;
	public AudioClip BGM3;
	public AudioClip BGM4;
	public AudioClip BGM5;
	public AudioClip BGM6;
	public AudioClip BGM7;
	public AudioClip BGM8;
	public AudioClip BGM9;
	public AudioClip BGM10;
	public AudioClip Gameover;

	public AudioSource this_audio;
	public bool	fade_out;

	// Use this for initialization
	void Awake () {
		this_audio = audio;
		// Starts silent until one of the start methods sets a volume.
		this_audio.volume = 0;
	}
	void Start(){
	}
	
	// Update is called once per frame
	void Update () {
		if(!this_audio.isPlaying){
		}
		
		if(fade_out){
			if(this_audio.volume > 0){
				// Runs once per frame, so from 0.2 the fade takes about 40 frames.
				this_audio.volume -= 0.005f;
			} else {
				this_audio.volume = 0;
				fade_out = false;
			}
		}
	}
	
	public void BGMstart(){
		this_audio.volume = 0.2f;
		
		// Integer Random.Range excludes the upper bound, so this yields 1 through 7.
		int playrand = Random.Range(1, 8);
		switch(playrand){
		case 1:
			this_audio.clip = BGM1;
			break;
		case 2:
			this_audio.clip = BGM2;
			break;
		case 3:
			this_audio.clip = BGM3;
			break;
		case 4:
			this_audio.clip = BGM4;
			break;
		case 5:
			this_audio.clip = BGM5;
			break;
		case 6:
			this_audio.clip = BGM6;
			break;
		case 7:
			this_audio.clip = BGM7;
			break;
		}
		

		this_audio.Play();
	}

	public void GameoverBGMstart(){
		this_audio.volume = 0.2f;
		this_audio.clip = Gameover;
		this_audio.Play();
	}
}
