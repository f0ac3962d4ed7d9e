/*
 * Plays music on one source and effects on two: one for one-shots and one for a single looping
 * clip. Clips are found by enum value in inspector arrays, so each array's order must match its
 * enum. Music volume is a base per track times the user's music volume. StopBGM fades the music
 * out in Update, and a timed loop stops itself there too.
 */
using UnityEngine;

public class SoundManager : MonoSingleton<SoundManager> {
    /// <summary>
    /// Each value indexes bgmClipList; an index past the array's end makes PlayBGM do nothing.
    /// </summary>
    public enum BGM_SOUND_TYPE {
        BGM_LOBBY,
        BGM_INGAME,
        BGM_TITLE
        ,BGM_FEVER
    };

    /// <summary>
    /// Each value indexes effectClipList; adding or reordering members means reordering the array
    /// too.
    /// </summary>
    public enum SE_SOUND_TYPE {
        SE_MAGIC,
        SE_DAMAGE,
        SE_DEAD,

        SE_JUMP,
        SE_SWING,
        SE_BROKEN_OBJECT,
        SE_POPUP,
        SE_SKILLINSERT,
        SE_SKILLUPGRADE,
        SE_BLOCKCREATE,
        SE_GRAVITY,
        SE_WHEELATTACK,
        SE_FREEZE,
        SE_SKILL_LANDING,
		SE_POISON,

        SE_DAILY_DESTROY,
        SE_GET_ITEM,

        SE_NORMAL_ATTACK,
        SE_BUZZER,
        SE_ENEMY_ATTACK_SWORD,
        SE_ENEMY_ATTACK_MAGIC,
        SE_CONTINUE,

        SE_DEFAULT_LANDING,

        SE_SKILL_UNLOCK,
        SE_EQUIP_UPGRADE,

        SE_SLIDE,

        SE_JUMP_READY_START,
        SE_JUMP_READY_LOOP,

        SE_ENEMY_TOWER_BROKEN,

        SE_HIME_DAMAGE,
        SE_ENEMY_SCREAM,

        SE_GAMEOVER_1,
        SE_GAMEOVER_2,
        SE_CHARGE,

        SE_VICTORY,
        SE_FAIL,
        SE_REVIVE,
        SE_ALERT,

        SE_CLEAR_FINAL_STAGE,
        SE_CLEAR_MISSION
    };

    public AudioSource bgmSource;
    public AudioSource effectSource;
    
    public AudioClip[] bgmClipList;
    public AudioClip[] effectClipList;

    public AudioSource effectLoopSource;
    
    float curTime;
    bool bEffectLoopSoundAutoStop = false;

    /// <summary>
    /// True only when effectSource was assigned at Init; the volume setters and StopBGM do nothing
    /// otherwise.
    /// </summary>
    bool bInitScene = false;

    bool bBgmStop = false;
    float stopCurTime = 0.0f;

    public bool bDebugSoundOff = false;

    /// <summary>
    /// Base volume of the current track before the user scale; SetBgmVolume multiplies by it.
    /// </summary>
    float currentBgmVolume = 1.0f;

    public override void Init()
    {
        base.Init();
        DontDestroyOnLoad(gameObject);

        if (effectSource != null) {
            bInitScene = true;
        } else {
            return;
        }
        effectSource.volume = UserInfoManager.instance.SE_VOLUME;
        NGUITools.soundVolume = UserInfoManager.instance.SE_VOLUME;
    }

    public void SetEffectVolume(float _volume) {
        if (!bInitScene) return;
        effectSource.volume = _volume;
        NGUITools.soundVolume = UserInfoManager.instance.SE_VOLUME;
    }

    public void SetBgmVolume(float _volume) {
        if (!bInitScene) return;
        // Example: in-game base 0.5 and _volume 0.6 give 0.3.
        bgmSource.volume = _volume * currentBgmVolume;
    }

    void Update() {
        // Volume drops by the frame time, so a fade from 1.0 takes about one second of scaled
        // time. At zero the music stops.
        if (bBgmStop) {
            stopCurTime += Time.deltaTime * 2.0f;

            float volume = bgmSource.volume;
            volume -= Time.deltaTime;
            Debug.Log(volume);
            if (volume <= 0.0f) {
                bBgmStop = false;
                volume = 0.0f;
                bgmSource.Stop();
            }

            bgmSource.volume = volume;
        }

        // Time.deltaTime is scaled, so the countdown halts while Time.timeScale is 0.
        if (!bEffectLoopSoundAutoStop) return;

        curTime += Time.deltaTime;

        if (curTime > targetTime) {
            curTime = 0;
            effectLoopSource.Stop();
            bEffectLoopSoundAutoStop = false;
        }
    }
    public void PlaySE(SE_SOUND_TYPE _type) {
        // A type with no clip in the array is ignored.
        if (effectClipList == null || effectClipList.Length <= (int)_type) return;
        effectSource.PlayOneShot(effectClipList[(int)_type]);
    }

    public void PlayBGM(BGM_SOUND_TYPE _type) {
        if (bgmClipList == null || bgmClipList.Length <= (int)_type) return;
        // Cancels any fade in progress so the new track is not faded out.
        bBgmStop = false;
        switch (_type) {
            case BGM_SOUND_TYPE.BGM_INGAME:
                // The in-game and lobby tracks get fixed base volumes. Other tracks keep the base
                // volume of the track before, so BGM_FEVER inherits the in-game level.
                bgmSource.volume = 0.5f;
                break;
            case BGM_SOUND_TYPE.BGM_LOBBY:
                bgmSource.volume = 0.4f;
                break;
            default:
                bgmSource.volume = currentBgmVolume;
                break;
        }
        // Example: BGM_INGAME with user volume 0.8 stores base 0.5 and plays at 0.4; a following
        // BGM_FEVER also plays at 0.4.
        currentBgmVolume = bgmSource.volume;
        Debug.Log(string.Format("bgm v : {0}", UserInfoManager.instance.BGM_VOLUME));
        bgmSource.volume = bgmSource.volume * UserInfoManager.instance.BGM_VOLUME;
        Debug.Log(_type);
        bgmSource.Stop();
        bgmSource.clip = bgmClipList[(int)_type];
        bgmSource.Play();
    }

    public void PlaySeLoop(SE_SOUND_TYPE _type) {
        if (effectClipList == null || effectClipList.Length <= (int)_type) return;
        // The loop plays at the user's effect volume, as the effect source does.
        effectLoopSource.volume = UserInfoManager.instance.SE_VOLUME;
        effectLoopSource.Stop();
        effectLoopSource.clip = effectClipList[(int)_type];
        effectLoopSource.Play();
    }

    /// <summary>
    /// Seconds before the timed loop stops; reset by each PlaySeLoopTargetTime call.
    /// </summary>
    float targetTime = 30.0f;
    /// <summary>
    /// Restarts the countdown at 0 and keeps whatever volume the loop source already has.
    /// </summary>
    public void PlaySeLoopTargetTime(SE_SOUND_TYPE _type, float time) {
        if (effectLoopSource == null)
            return;
        targetTime = time;
        curTime = 0;
        bEffectLoopSoundAutoStop = true;
        effectLoopSource.Stop();
        effectLoopSource.clip = effectClipList[(int)_type];
        effectLoopSource.Play();
        bEffectLoopSoundAutoStop = true;
    }

    public void StopSeLoop() {
        if (effectLoopSource!=null)
            effectLoopSource.Stop();
    }

    /// <summary>
    /// Starts the fade handled in Update instead of stopping at once.
    /// </summary>
    public void StopBGM() {
        if (!bInitScene) return;

        bBgmStop = true;
        stopCurTime = 0;
    }
}
