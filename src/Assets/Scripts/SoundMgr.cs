using UnityEngine;

public class SoundMgr : MonoBehaviour {
    public AudioClip _enterBgm;
    public AudioClip _outerBgm;
    public AudioClip _eventBgm;
    public AudioClip _endBgm;

    public static bool enterBgmOn;
    public static bool outerBgmOn;
    public static bool eventBgmOn;
    public static bool endBgmOn;
    public static bool ingameBgmOn;
    public static bool bgmStop;

    void Update() {
        if (bgmStop) {
            bgmStop = false;
            GetComponent<AudioSource>().Stop();
        }

        if (enterBgmOn) {
            enterBgmOn = false;
            BgmPlay(_enterBgm);
        }

        if (outerBgmOn) {
            outerBgmOn = false;
            BgmPlay(_outerBgm);
        }

        if (eventBgmOn) {
            eventBgmOn = false;
            BgmPlay(_eventBgm);
        }

        if (endBgmOn) {
            endBgmOn = false;
            BgmPlay(_endBgm);
        }

        //멈춘 배경음 다시 재생
        if (ingameBgmOn) {
            ingameBgmOn = false;
            if (GM.soundOnChk) {
                GetComponent<AudioSource>().Play();
            }
        }
    }

    void BgmPlay(AudioClip clip) {
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().loop = true;
        if (GM.soundOnChk) {
            GetComponent<AudioSource>().Play();
        }
    }
}
