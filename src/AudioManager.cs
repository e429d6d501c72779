/*
 * A single audio object that survives scene loads and plays music and sound effects. It reads the
 * background and effect volumes from a key=value file in persistent data, preloads five named
 * clips from Resources, and starts the first background track. One child AudioSource loops the
 * background music. Each effect gets its own temporary AudioSource. Awake sets the static instance
 * that other code uses.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour {
	public static AudioManager instance;
	private AudioSource BgMusic;
	[Range(0,1)]
	public float bgVolume = 1f;
	[Range(0,1)]
	public float clipVolume = 1f;
	Dictionary<string,AudioClip> audios = new Dictionary<string, AudioClip>();
	void Awake(){
		// Volumes are read before any clip plays, so the PlayBg call at the end of Awake already
		// uses the stored bgVolume.
		LoadRoundFile();
		DontDestroyOnLoad(gameObject);
		instance = this;
		// Needs a child named BgMusic that has an AudioSource. Without it BgMusic stays unset and
		// PlayBg does nothing.
		BgMusic = transform.FindChild ("BgMusic").GetComponent<AudioSource> ();
		audios.Add("debugluBg",Resources.Load("Audio/debugluBg") as AudioClip);
		audios.Add("mainBg",Resources.Load("Audio/mainBg") as AudioClip);
		audios.Add("fightBg",Resources.Load("Audio/fightBg") as AudioClip);
		audios.Add("click",Resources.Load("Audio/click") as AudioClip);
		audios.Add("popup",Resources.Load("Audio/popup") as AudioClip);
		PlayBg (audios ["debugluBg"]);
	}

	private void LoadRoundFile() {
		string filePath = Application.persistentDataPath + "/config.dat";
		if (File.Exists(filePath)) {
			string line;
			StreamReader sr = new StreamReader(filePath);
			while(!sr.EndOfStream) {
				line = sr.ReadLine();
				// A line such as volume=0.5 splits into ["volume","0.5"] and sets bgVolume to 0.5.
				// Keys other than volume and sound are ignored.
				string[] strs = line.Split('=');
				if (strs[0] == "volume") {
					bgVolume = float.Parse(strs[1]);
				}
				if (strs[0] == "sound") {
					clipVolume = float.Parse(strs[1]);
				}
			}
			sr.Close ();
		}
	}

	public void PlayBg(AudioClip clip) {
		if (BgMusic != null) {
			if (BgMusic.clip != null) {
				// A clip whose name matches the current one returns early, so the track keeps
				// playing instead of restarting.
				if (BgMusic.clip.name == clip.name) {
					return;
				}
			}
			BgMusic.clip = clip;
			BgMusic.volume = bgVolume;
			BgMusic.loop = true;
			BgMusic.pitch = 1;
			BgMusic.Play ();
		}
	}

	public void PlayBg(string clip) {
		if (audios.ContainsKey (clip)) {
			PlayBg (audios[clip]);
			return;
		}
	}

	public void PlayClip(string clip) {
		if (audios.ContainsKey (clip)) {
			PlayClip (audios [clip]);
			return;
		}
	}

	public void PlayClip(AudioClip clip) {
		GameObject obj = new GameObject (clip.name);
		obj.transform.parent = transform;
		AudioSource audio = obj.AddComponent<AudioSource> ();
		audio.clip = clip;
		audio.volume = clipVolume;
		audio.loop = false;
		audio.pitch = 1;
		audio.Play ();
		// The delay is the clip length times Time.timeScale. For example, a 2 s clip at timeScale
		// 1 is removed after 2 s.
		Destroy (obj, clip.length * Time.timeScale);
	}

	/// <summary>
	/// Builds a source under the caller's transform p without playing it, so the caller starts it
	/// and owns it.
	/// </summary>
	public AudioSource InitClip(AudioClip clip,Transform p) {
		GameObject obj = new GameObject (clip.name);
		obj.transform.parent = p;
		AudioSource audioItem = obj.AddComponent<AudioSource> ();
		audioItem.clip = clip;
		audioItem.volume = clipVolume;
		audioItem.loop = false;
		audioItem.pitch = 1;
		return audioItem;
	}

	void FixedUpdate () {
		if (BgMusic != null) {
			// Copies later changes to bgVolume onto the playing source. Effect sources keep the
			// clipVolume they were given when created.
			if (BgMusic.volume != bgVolume) {
				BgMusic.volume = bgVolume;
			}
		}
	}
	
}
