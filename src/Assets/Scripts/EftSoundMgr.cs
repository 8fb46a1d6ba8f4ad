/*
 * Plays one-shot sound effects when other scripts ask for them. Each static flag is a request that
 * any code can raise, for example EndMgr raising getSound and clickSound. Once a frame, Update
 * polls the flags, plays the matching clip through this object's AudioSource and lowers the flag.
 * The clips belong to the instance while the flags are static and shared, so with two instances,
 * whichever polls a flag first in a frame consumes it. Raising a flag several times before the
 * next Update still plays its clip only once.
 */
using UnityEngine;

public class EftSoundMgr : MonoBehaviour {
    public AudioClip _badEft;
    public AudioClip _blockbreskEft;
    public AudioClip _catSound;
    public AudioClip _buyEft;
    public AudioClip _clickEft;
    public AudioClip _goodEft;
    public AudioClip _ropeEft;
    public AudioClip _alramEft;
    public AudioClip _swingEft;
    public AudioClip _resultEft;
    public AudioClip _getEft;
    public AudioClip _countEft;

    /// <summary>
    /// Each flag is raised elsewhere and lowered here after its clip plays, one flag per clip field
    /// above.
    /// </summary>
    public static bool badSound;
    public static bool blockbreakSound;
    public static bool buySound;
    public static bool catSound;
    public static bool clickSound;
    public static bool goodSound;
    public static bool ropeSound;
    public static bool alramSound;
    public static bool swingSound;
    public static bool resultSound;
    public static bool getSound;
    public static bool countSound;

    void Awake() {
        
    }

    void Start() {
        
    }

    void Update() {
        // Every flag raised in the same frame plays, so several effects can overlap, since
        // PlayOneShot layers a clip over whatever the source is already playing.
        if (GM.soundOnChk) {
            if (badSound) {
                Bad();
                badSound = false;
            }

            if (blockbreakSound) {
                blockbreakSound = false;
                BlockBreak();
            }

            if (catSound) {
                catSound = false;
                Cat();
            }

            if (buySound) {
                buySound = false;
                Buy();
            }

            if (clickSound) {
                clickSound = false;
                ClickSound();
            }

            if(goodSound) {
                goodSound = false;
                Good();
            }

            if (ropeSound) {
                ropeSound = false;
                Rope();
            }

            if (alramSound) {
                alramSound = false;
                Alram();
            }

            if (swingSound) {
                swingSound = false;
                Swing();
            }

            if (resultSound) {
                resultSound = false;
                Result();
            }

            if(getSound) {
                getSound = false;
                GetItem();
            }

            if (countSound) {
                countSound = false;
                Count();
            }
        }
        else {
            // With sound off, pending requests are dropped rather than kept, so turning sound back
            // on does not replay effects that were requested while it was off.
            badSound = blockbreakSound = buySound = catSound = clickSound = goodSound = ropeSound = alramSound = swingSound = resultSound = getSound = countSound = false;
        }
    }

    void Bad() {
        // The AudioSource is looked up on every play, so this GameObject must carry one.
        GetComponent<AudioSource>().PlayOneShot(_badEft);
    }

    void BlockBreak() {
        GetComponent<AudioSource>().PlayOneShot(_blockbreskEft);
    }

    void Cat() {
        GetComponent<AudioSource>().PlayOneShot(_catSound);
    }

    void Buy() {
        GetComponent<AudioSource>().PlayOneShot(_buyEft);
    }

    void ClickSound() {
        GetComponent<AudioSource>().PlayOneShot(_clickEft);
    }

    void Good() {
        GetComponent<AudioSource>().PlayOneShot(_goodEft);
    }

    void Rope() {
        GetComponent<AudioSource>().PlayOneShot(_ropeEft);
    }

    void Alram()
    {
        GetComponent<AudioSource>().PlayOneShot(_alramEft);
    }

    void Swing()
    {
        GetComponent<AudioSource>().PlayOneShot(_swingEft);
    }

    void Result()
    {
        GetComponent<AudioSource>().PlayOneShot(_resultEft);
    }

    void GetItem()
    {
        GetComponent<AudioSource>().PlayOneShot(_getEft);
    }

    void Count()
    {
        GetComponent<AudioSource>().PlayOneShot(_countEft);
    }
}
