/*
 * Plays one chosen sound effect, after a delay of delay seconds, each time the object is enabled.
 */
using UnityEngine;

public class MusicPlayManager : MonoBehaviour {
    public SoundManager.SE_SOUND_TYPE music;

    public float delay = 0.5f;

	void Start () {
	
	}
	
	void Update () {

    }

    void OnEnable() {
        play();
    }

    void play() {
        Invoke("playMusic", delay);
    }

    void playMusic() {
        SoundManager.instance.PlaySE(music);
    }
}
