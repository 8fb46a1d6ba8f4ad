/*
 * Reacts to the end of the cell character's animations and moves the day's action flow forward
 * through static flags on GamePlayMgr, ActionMgr, GM and DataManager. For a finished care action
 * (ActionStat 1 to 4), CellActionEnd shows a result popup. For any other value it writes the day's
 * stat changes into ActionMgr talk strings and puts the animator into its stop state. CellStopEnd
 * then decides whether another outing runs or the day's actions end, and it takes one day off
 * GM.data_Day.
 */
using UnityEngine;

public class CellMgr : MonoBehaviour {

	public UISprite body1;
	public UISprite body2;
	public UISprite bg;
	public UISprite resultIcon;

	public GameObject _chatInputTextObj;
	public GameObject _chatTextObj;
	public GameObject _chat1TextObj;
	public GameObject _chat2TextObj;
	public GameObject _rePop1;
	public GameObject _rePop2;

	string textStr1;
	string textStr2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void CellActionEnd()
	{
		if (GamePlayMgr.ActionStat == 1 || GamePlayMgr.ActionStat == 2 || GamePlayMgr.ActionStat == 3 || GamePlayMgr.ActionStat == 4)
		{
			// Any one of hunger, dirt or stress above 80 is enough to switch both body halves to
			// the cell7 sprites, e.g. Hungry 81 with the others at 0.
			if (GM.data_Hungry > 80 || GM.data_Dirty > 80 || GM.data_Stress > 80)
			{
				body1.spriteName = "cell7_1";
				body2.spriteName = "cell7_2";
			}
			else
			{
				body1.spriteName = "cell1_1";
				body2.spriteName = "cell1_2";
			}

			body1.MakePixelPerfect();
			body2.MakePixelPerfect();

			// The scale is set after MakePixelPerfect has sized each sprite to its new texture.
			body1.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			body2.gameObject.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);

			GetComponent<Animator>().SetBool("idle", true);
			GetComponent<Animator>().SetBool("ani", false);
			GetComponent<Animator>().SetBool("stop", false);


			// Actions 1 to 3 share the first popup and differ only in the result icon, while
			// action 4 uses the second popup with no icon. Each branch asks for a save through
			// DataManager.saveData.
			if (GamePlayMgr.ActionStat == 1)
			{
				EftSoundMgr.resultSound = true;	
				_rePop1.SetActive(true);
				_rePop2.SetActive(false);
				// Rewinding the tween before PlayForward lets the pop-in replay each time the
				// popup opens.
				_rePop1.GetComponent<TweenScale>().ResetToBeginning();
				_rePop1.GetComponent<TweenScale>().PlayForward();

				resultIcon.GetComponent<UISprite>().spriteName = "ui_1_2";
				DataManager.saveData = true;
            }
			else if (GamePlayMgr.ActionStat == 2)
			{
				EftSoundMgr.resultSound = true;
				_rePop1.SetActive(true);
				_rePop2.SetActive(false);
				_rePop1.GetComponent<TweenScale>().ResetToBeginning();
				_rePop1.GetComponent<TweenScale>().PlayForward();

				resultIcon.GetComponent<UISprite>().spriteName = "ui_1_3";
				DataManager.saveData = true;
            }
			else if (GamePlayMgr.ActionStat == 3)
			{
				EftSoundMgr.resultSound = true;
				_rePop1.SetActive(true);
				_rePop2.SetActive(false);
				_rePop1.GetComponent<TweenScale>().ResetToBeginning();
				_rePop1.GetComponent<TweenScale>().PlayForward();

				resultIcon.GetComponent<UISprite>().spriteName = "ui_1_4";
				DataManager.saveData = true;
            }
			else if (GamePlayMgr.ActionStat == 4)
			{
				EftSoundMgr.resultSound = true;
				_rePop1.SetActive(false);
				_rePop2.SetActive(true);
				_rePop2.GetComponent<TweenScale>().ResetToBeginning();
				_rePop2.GetComponent<TweenScale>().PlayForward();
				DataManager.saveData = true;
            }

			// The popup stays up for 2 s, then ResultTextDelete hides it and zeroes the reduce
			// values.
			Invoke("ResultTextDelete", 2f);
			
			GamePlayMgr.actionTimeChk = false;
			// Resetting ActionStat to 0 sends a later call with no new action into the else
			// branch.
			GamePlayMgr.ActionStat = 0;
			ActionMgr.actionChk = false;
			ActionMgr.expPanChk = true;
			
		}
		
		else // 외출중
		{
			// Each stat has a >= 0 branch and a < 0 branch, so exactly one runs per stat. The talk
			// string is the localized label with the signed number appended, e.g. day_Power -3
			// gives the po1 text followed by -3.
			if (GamePlayMgr.day_Power >= 0)
			{
				// The lookup goes through each label's UILocalize key, so the label objects keep
				// the last keys set, which are the charm ones.
				_chat1TextObj.GetComponent<UILocalize>().key = "po1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "incre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_power = textStr1 + GamePlayMgr.day_Power;
				ActionMgr.talkChk = true;
			}
			else if (GamePlayMgr.day_Power < 0)
			{
				_chat1TextObj.GetComponent<UILocalize>().key = "po1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "decre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_power = textStr1 + GamePlayMgr.day_Power;
				ActionMgr.talkChk = true;
			}

			if (GamePlayMgr.day_Int >= 0)
			{
				_chat1TextObj.GetComponent<UILocalize>().key = "int1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "incre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_int = textStr1 + GamePlayMgr.day_Int;
				ActionMgr.talkChk = true;
			}
			else if (GamePlayMgr.day_Int < 0)
			{
				_chat1TextObj.GetComponent<UILocalize>().key = "int1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "decre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_int = textStr1 + GamePlayMgr.day_Int;
				ActionMgr.talkChk = true;
			}

			if (GamePlayMgr.day_Gamsu >= 0)
			{
				_chat1TextObj.GetComponent<UILocalize>().key = "ga1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "incre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_gamsu = textStr1 + GamePlayMgr.day_Gamsu;
				ActionMgr.talkChk = true;
			}
			else if (GamePlayMgr.day_Gamsu < 0)
			{
				_chat1TextObj.GetComponent<UILocalize>().key = "ga1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "decre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_gamsu = textStr1 + GamePlayMgr.day_Gamsu;
				ActionMgr.talkChk = true;
			}

			if (GamePlayMgr.day_Charm >= 0)
			{
				_chat1TextObj.GetComponent<UILocalize>().key = "ch1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "incre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_charm = textStr1 + GamePlayMgr.day_Charm;
				ActionMgr.talkChk = true;
			}
			else if (GamePlayMgr.day_Charm < 0)
			{
				_chat1TextObj.GetComponent<UILocalize>().key = "ch1";
				textStr1 = Localization.Get(_chat1TextObj.GetComponent<UILocalize>().key);
				_chat2TextObj.GetComponent<UILocalize>().key = "decre";
				textStr2 = Localization.Get(_chat2TextObj.GetComponent<UILocalize>().key);

				ActionMgr.talkStr_charm = textStr1 + GamePlayMgr.day_Charm;
				ActionMgr.talkChk = true;
			}
			

			GamePlayMgr.dayActionStatResetChk = true;


			GamePlayMgr.actionTimeChk = false;

			GetComponent<Animator>().SetBool("idle", false);
			GetComponent<Animator>().SetBool("ani", false);
			GetComponent<Animator>().SetBool("stop", true);

			// CellStopEnd reads this count to choose between another outing and ending the day.
			GamePlayMgr.outActionCount++;

		}
	}
	void ResultTextDelete()
	{
		_rePop1.SetActive(false);
		_rePop2.SetActive(false);

		// Clears the care-action reductions once their popup is gone.
		GamePlayMgr.reduce_Hyungry = 0;
		GamePlayMgr.reduce_Stress = 0;
		GamePlayMgr.reduce_Dirty = 0;
    }
	void CellStopEnd()
	{
		// On the third outing the next step is left to chance. Random.Range(0, 100) gives 0 to 99,
		// so values 51 to 99 (49 in 100) only raise ActionStartChk, while 0 to 50 also start the
		// outing animation.
		if (GamePlayMgr.outActionCount == 3)
		{
			GamePlayMgr.ranNum = Random.Range(0, 100);
			if (GamePlayMgr.ranNum > 50)
			{
				GamePlayMgr.ActionStartChk = true;
			}
			else
			{
				GetComponent<Animator>().SetBool("idle", false);
				GetComponent<Animator>().SetBool("ani", true);
				GetComponent<Animator>().SetBool("stop", false);

				ActionMgr.outterActionStartChk = true;
				GamePlayMgr.ActionStartChk = true;
			}
		}

		else if (GamePlayMgr.outActionCount < 7)
		{
			GetComponent<Animator>().SetBool("idle", false);
			GetComponent<Animator>().SetBool("ani", true);
			GetComponent<Animator>().SetBool("stop", false);

			ActionMgr.outterActionStartChk = true;
			GamePlayMgr.ActionStartChk = true;
		}

		else
		{
			ActionMgr.dayActEndChk = true;
		}

		// This runs on every path, so each call takes one day off GM.data_Day.
		GM.data_Day--;
		GamePlayMgr.statReset_Day_Chk = true;
	}
	void CellTalkAniEnd()
	{
		GetComponent<Animator>().SetBool("idle", false);
		GetComponent<Animator>().SetBool("ani", false);
		GetComponent<Animator>().SetBool("stop", true);
	}
} // class CellMgr
