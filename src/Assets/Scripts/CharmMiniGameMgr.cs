/*
 * Runs a 30 second minigame in which each of four buttons removes the last block of BlockObjList
 * when that block's type matches the button, counting hits in the static dapSu. Start and the
 * loading chain both end in MiniGameInitialization, which uses Invoke delays to show READY, then
 * START, then call MiniGameStart. MiniGameMgr.minigameStartChk triggers loading: Loading1 builds
 * the blocks, and Loading3 restores clipping and fades in. When the timer runs out, the result
 * popup adds the score to GM.data_Charm, and closing the popup fades out and loads scene 4.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CharmMiniGameMgr : MonoBehaviour {

	public UILabel _timerText;
	public UILabel _readyText;
	public UILabel _resultText;
	public UILabel _resultPopDapSu;
	public UILabel _goodText;
	public GameObject _blackPanObj;
	public UILabel _loadingText;
	public GameObject _resultPopObj;

	public UIScrollView _scrollviewObj;
	public UIGrid _grid;
	public GameObject _blockObj;

	bool timerStartChk;
	float timer;
	int resultPoint;
	/// <summary>
	/// Hit count, shown every frame and credited to charm at the end.
	/// </summary>
	public static int dapSu;
	public static int cardCount;
	public static int selectedNum;

	/// <summary>
	/// keyChk locks all four buttons during the 1.5 s penalty after a wrong press.
	/// </summary>
	bool keyChk;
	bool gameEndChk;
	public static List<GameObject> BlockObjList = new List<GameObject>();

	// Use this for initialization
	void Start () {
		gameEndChk = false;
		selectedNum = 99;
		dapSu = 0;
		MiniGameInitialization();
		cardCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
		_goodText.text = dapSu.ToString();

		if (timerStartChk)
		{
			timer -= Time.deltaTime;

			// Shows whole seconds and hundredths, e.g. timer 12.345 gives sec 12 and centi 34,
			// printed as 12 : 34.
			int intTimer = (int)timer;

			int sec = intTimer % 60;

			float centiTimer = (timer - intTimer) * 100;

			int centi = (int)centiTimer;

			_timerText.text = string.Format("{0:D2} : {1:d2}", sec, centi);

			if (timer <= 0)
			{
				// Clamping to 0 keeps the last frame's overshoot from showing a negative time.
				// gameEndChk stops the buttons, and GameEnd opens the result popup 2 s later.
				timer = 0;
				_timerText.text = string.Format("{0:D2} : {1:d2}", 0, 0);
				timerStartChk = false;
				gameEndChk = true;
				GameEnd();
				cardCount = 2;
			}
		}

		if (MiniGameMgr.minigameStartChk)
		{
			MiniGameMgr.minigameStartChk = false;
			// Clipping is relaxed while the blocks are built and laid out, and Loading3 switches
			// it back to SoftClip.
			_scrollviewObj.GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.ConstrainButDontClip;
			gameEndChk = false;
			_blackPanObj.SetActive(true);
			Loading1();
		}
	}
	void Loading1()
	{
		_loadingText.text = "LOADING";
		BlockSet();
		Invoke("Loading2", 0.5f);
	}
	void Loading2()
	{
		_loadingText.text = "LOADING.";
		Invoke("Loading3", 0.5f);
	}
	void Loading3()
	{
		_loadingText.text = "LOADING..";
		ClipingChange();
		FadeEffect.fadeIn_black = true;
		Invoke("MiniGameInitialization", 1f);
	}
	void ReadyTextOpen()
	{
		_readyText.text = "READY";
		Invoke("StartTextOpen", 1.5f);
	}
	void StartTextOpen()
	{
		_readyText.text = "START";
		Invoke("MiniGameStart", 1f);
	}
	void MiniGameStart()
	{
		_readyText.text = " ";

		GM.menuChk = 20;

		timer = 30;
		timerStartChk = true;
	}
	void BlockSet()
	{
		BlockObjList.Clear();
		// Builds 100 blocks into the static list, which is cleared first. Random.Range with int
		// bounds excludes 4, so each type is 0 to 3 and picks one of four sprites.
		for (int i = 0; i < 100; i++)
		{
			GameObject blockObj = NGUITools.AddChild(_grid.gameObject, _blockObj);
			blockObj.SetActive(true);
			int ranNum = Random.Range(0, 4);
			blockObj.GetComponent<BlockObjMgr>().blockNum = ranNum;
			if (ranNum == 0)
			{
				blockObj.GetComponent<BlockObjMgr>()._blockImg.spriteName = "event_3_1";
			}
			else if (ranNum == 1)
			{
				blockObj.GetComponent<BlockObjMgr>()._blockImg.spriteName = "event_3_2";
			}
			else if (ranNum == 2)
			{
				blockObj.GetComponent<BlockObjMgr>()._blockImg.spriteName = "event_3_3";
			}
			else if (ranNum == 3)
			{
				blockObj.GetComponent<BlockObjMgr>()._blockImg.spriteName = "event_3_4";
			}
			blockObj.GetComponent<BlockObjMgr>().id = i;
			BlockObjList.Add(blockObj);
		}

		// The grid is repositioned and the scroll view reset only after all children exist, so the
		// layout covers every block.
		_grid.Reposition();
		_scrollviewObj.ResetPosition();
	}
	void ClipingChange()
	{
		_scrollviewObj.GetComponent<UIPanel>().clipping = UIDrawCall.Clipping.SoftClip;
	}
	void GameEnd()
	{
		Invoke("ResultPopOpen", 2f);
	}
	void ResultPopOpen()
	{
		EftSoundMgr.resultSound = true;

		_resultPopObj.SetActive(true);
		_resultPopDapSu.text = "+ " + dapSu.ToString();
		// The score is credited once, when the popup opens. minigameChk and statResetChk signal
		// the other managers, and saveData persists the result.
		GM.data_Charm += dapSu;

		GM.minigameChk = true;
		GamePlayMgr.statResetChk = true;
		DataManager.saveData = true;
		gameEndChk = true;
	}
	public void ResultPopClose()
    {
        GM.menuChk = 0;
        cardCount = 0;

        _readyText.text = string.Empty;
        resultPoint = 0;
        dapSu = 0;

        _resultPopObj.SetActive(false);
        FadeEffect.fadeOut_black = true;
        EftSoundMgr.clickSound = true;
        Invoke("SceneChange", 1.2f);
    }
	void MiniGameInitialization()
	{
		_blackPanObj.SetActive(false);

		dapSu = 0;
		_goodText.text = string.Empty;

		_readyText.text = string.Empty;
		resultPoint = 0;
		timerStartChk = false;
		Invoke("ReadyTextOpen", 1f);
	}
	void SceneChange()
	{
		SceneManager.LoadScene(4);
	}
	public void Btn1Press()
	{ 
		if (keyChk == false && gameEndChk == false && BlockObjList.Count > 0)
		{
			// Only the last list entry can be removed. A correct press destroys it at once so the
			// next press sees the new last block, and the Count > 0 check stops presses once all
			// 100 are gone.
			if (BlockObjList[BlockObjList.Count - 1].GetComponent<BlockObjMgr>().blockNum == 0)
			{
				DestroyImmediate(BlockObjList[BlockObjList.Count - 1]);
				BlockObjList.RemoveAt(BlockObjList.Count - 1);
				dapSu++;
				EftSoundMgr.blockbreakSound = true;
			}
			else
			{
				// A wrong press removes nothing but locks every button until PenaltyKey runs.
				keyChk = true;
				_resultText.text = "Nooooo";
				EftSoundMgr.badSound = true;
				Invoke("PenaltyKey", 1.5f);
			}
		}
	}
	public void Btn2Press()
	{
		if (keyChk == false && gameEndChk == false && BlockObjList.Count > 0)
		{
			if (BlockObjList[BlockObjList.Count - 1].GetComponent<BlockObjMgr>().blockNum == 1)
			{
				DestroyImmediate(BlockObjList[BlockObjList.Count - 1]);
				BlockObjList.RemoveAt(BlockObjList.Count - 1);
				dapSu++;
				EftSoundMgr.blockbreakSound = true;
			}
			else
			{
				keyChk = true;
				_resultText.text = "Nooooo";
				Invoke("PenaltyKey", 1.5f);
				EftSoundMgr.badSound = true;
			}
		}
	}
	public void Btn3Press()
	{
		if (keyChk == false && gameEndChk == false && BlockObjList.Count > 0)
		{
			if (BlockObjList[BlockObjList.Count - 1].GetComponent<BlockObjMgr>().blockNum == 2)
			{
				DestroyImmediate(BlockObjList[BlockObjList.Count - 1]);
				BlockObjList.RemoveAt(BlockObjList.Count - 1);
				dapSu++;
				EftSoundMgr.blockbreakSound = true;
			}
			else
			{
				keyChk = true;
				_resultText.text = "Nooooo";
				Invoke("PenaltyKey", 1.5f);
				EftSoundMgr.badSound = true;
			}
		}
	}
	public void Btn4Press()
	{
		if (keyChk == false && gameEndChk == false && BlockObjList.Count > 0)
		{
			if (BlockObjList[BlockObjList.Count - 1].GetComponent<BlockObjMgr>().blockNum == 3)
			{
				DestroyImmediate(BlockObjList[BlockObjList.Count - 1]);
				BlockObjList.RemoveAt(BlockObjList.Count - 1);
				dapSu++;
				EftSoundMgr.blockbreakSound = true;
			}
			else
			{
				keyChk = true;
				_resultText.text = "Nooooo";
				Invoke("PenaltyKey", 1.5f);
				EftSoundMgr.badSound = true;
			}
		}
	}
	void PenaltyKey()
	{
		keyChk = false;
		_resultText.text = string.Empty;
	}
} // class CharmMiniGameMgr
