/*
 * Drives one card of a pair-matching memory game. Update lays out the face sprite when cardSetChk
 * is raised, and OnClick flips the card and checks it against the first card picked, which is kept
 * in the static ArtMiniGameMgr state. Cards n and n+8 share a sprite and form a pair. selectedNum
 * holds 99 while no card is up, and cardCount counts the cards shown this turn. A match marks both
 * cards good so they stay face up, while a miss schedules BackCard to turn both over and clear the
 * turn.
 */
using UnityEngine;

public class CardObjMgr : MonoBehaviour {

	public UISprite _icon;
	public int cardNum;
	public bool cardSetChk;
	public GameObject _back;
	public GameObject _front;

	/// <summary>
	/// True while this card is face up, so a second click on it is ignored until BackCard clears
	/// it.
	/// </summary>
	bool cardfrontChk;

	public bool goodChk;

	// Use this for initialization
	void Start () {
		cardfrontChk = false;
		goodChk = false;
	}
	
	// Update is called once per frame
	void Update () {
		// One-shot request: it is cleared at once so the sprite is set only once, and the card
		// ends with its back side showing.
		if (cardSetChk)
		{
			cardSetChk = false;
			// Cards 1-8 and their partners 9-16 map to the same sprite, e.g. 3 and 11 both get
			// talk_16; a cardNum outside 1-16 keeps its current sprite.
			if (cardNum == 1 || cardNum == 9)
			{
				_icon.spriteName = "talk_14";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			else if (cardNum == 2 || cardNum == 10)
			{
				_icon.spriteName = "talk_15";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			else if (cardNum == 3 || cardNum == 11)
			{
				_icon.spriteName = "talk_16";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			else if (cardNum == 4 || cardNum == 12)
			{
				_icon.spriteName = "talk_17";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			else if (cardNum == 5 || cardNum == 13)
			{
				_icon.spriteName = "talk_18";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			else if (cardNum == 6 || cardNum == 14)
			{
				_icon.spriteName = "talk_19";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			else if (cardNum == 7 || cardNum == 15)
			{
				_icon.spriteName = "talk_20";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}
			else if (cardNum == 8 || cardNum == 16)
			{
				_icon.spriteName = "talk_22";
				_icon.MakePixelPerfect();
				_icon.gameObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
			}

			_back.SetActive(true);
			_front.SetActive(false);
		}
	}
	void OnClick()
	{
		// After a miss cardCount reaches 2, which blocks further flips until BackCard resets it to
		// 0.
		if (ArtMiniGameMgr.cardCount < 2 && ArtMiniGameMgr.gameEndChk == false && goodChk == false && cardfrontChk == false)
		{
			GetComponent<Animator>().SetTrigger("front");
			cardfrontChk = true;

			if (ArtMiniGameMgr.selectedNum == 99)
			{
				ArtMiniGameMgr.selectedNum = cardNum;
				ArtMiniGameMgr.cardCount++;
				EftSoundMgr.swingSound = true;
			}
			else if (ArtMiniGameMgr.selectedNum > 8)
			{
				// This card was picked second and its partner is 8 lower, e.g. first 12 then 4.
				if (ArtMiniGameMgr.selectedNum - 8 == cardNum)
				{
					ArtMiniGameMgr.dapSu++;
					for (int i = 0; i < ArtMiniGameMgr.CardObjList.Count; i++)
					{
						if (ArtMiniGameMgr.CardObjList[i].GetComponent<CardObjMgr>().cardNum == ArtMiniGameMgr.selectedNum)
						{
							ArtMiniGameMgr.CardObjList[i].GetComponent<CardObjMgr>().goodChk = true;
						}
					}

					ArtMiniGameMgr.selectedNum = 99;

					goodChk = true;
					ArtMiniGameMgr.cardCount = 0;
					EftSoundMgr.goodSound = true;
				}
				else
				{
					ArtMiniGameMgr.cardCount++;
					EftSoundMgr.badSound = true;
					// The 1.5 s delay leaves both mismatched cards visible before they turn back.
					Invoke("BackCard", 1.5f);
				}
			}
			else if (ArtMiniGameMgr.selectedNum <= 8)
			{
				if (ArtMiniGameMgr.selectedNum + 8 == cardNum)
				{
					ArtMiniGameMgr.dapSu++;
					for (int i = 0; i < ArtMiniGameMgr.CardObjList.Count; i++)
					{
						if (ArtMiniGameMgr.CardObjList[i].GetComponent<CardObjMgr>().cardNum == ArtMiniGameMgr.selectedNum)
						{
							ArtMiniGameMgr.CardObjList[i].GetComponent<CardObjMgr>().goodChk = true;
						}
					}
					ArtMiniGameMgr.selectedNum = 99;

					goodChk = true;
					ArtMiniGameMgr.cardCount = 0;
					EftSoundMgr.goodSound = true;
				}
				else
				{
					ArtMiniGameMgr.cardCount++;
					Invoke("BackCard", 1.5f);
					EftSoundMgr.badSound = true;
				}
			}
		}
	}
	void FrontEnd()
	{
		GetComponent<Animator>().SetTrigger("stop");
	}
	void BackCard()
	{
		GetComponent<Animator>().SetTrigger("back");
		cardfrontChk = false;

		for (int i = 0; i < ArtMiniGameMgr.CardObjList.Count; i++)
		{
			if (ArtMiniGameMgr.CardObjList[i].GetComponent<CardObjMgr>().cardNum == ArtMiniGameMgr.selectedNum)
			{
				ArtMiniGameMgr.CardObjList[i].GetComponent<CardObjMgr>().GetComponent<Animator>().SetTrigger("back");
				// Also clears the first card's flag so it can be clicked again next turn.
				ArtMiniGameMgr.CardObjList[i].GetComponent<CardObjMgr>().cardfrontChk = false;
			}
		}

		ArtMiniGameMgr.selectedNum = 99;
		ArtMiniGameMgr.cardCount = 0;
	}
	void WrongCard()
	{

	}

} // class CardObjMgr
