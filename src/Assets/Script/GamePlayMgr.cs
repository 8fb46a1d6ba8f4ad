/*
 * Runs the main play screen: the stat panel, the timed care and outdoor actions, and the buttons
 * behind every popup. Other scripts drive it through public static flags such as the close
 * requests, ActionStartChk and statResetChk, which Update polls each frame, clears and acts on.
 * Hunger, stress and dirt live in the day_ statics on a 0–200 scale, and StatChange halves them
 * into GM's 0–100 values, clamps the growth stats to 0–1000 and redraws every label and slider.
 * GM.menuChk is the shared screen state: 0 means no popup is open, and most openers act only from
 * 0 or from one set code.
 */
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class GamePlayMgr : MonoBehaviour
{
	/// <summary>
	/// Statics keep their values across scene loads, so this clears action timers, counters and
	/// close requests each time the scene starts. New-game stats are written only while GM.firstChk
	/// is false. Hunger, stress and dirt set here are then overwritten by StatChange from the day_
	/// values.
	/// </summary>
	void Start ()
	{
		// Raises load requests for the item and ending data; those managers poll these flags.
		HouseItemDBMgr.loadData = true;
		EndDBMgr.loadData = true;
		ActionStat = 0;
		ActionStartChk = false;
		dayChk = 0;
		actionTimer = 0;
		GM.menuChk = 0;
		statResetChk = false;
		reduce_Hyungry = 0;
		reduce_Stress = 0;
		reduce_Dirty = 0;
		talkTimer = 0;
		actionTimeChk = false;
		foodActChk = false;
		sleepActChk = false;
		washActChk = false;
		restActChk = false;
		outActionCount = 0;
		outActionEndChk = false;
		// Clears only the per-day growth totals; day_Hungry, day_Stress and day_Dirty carry over.
		DayActionInit ();
		dayActionStatResetChk = false;
		langPopCloseChk = false;
		setPopCloseChk = false;
		shopPopCloseChk = false;
		helpPopCloseChk = false;
		langDetilaPopCloseChk = false;

		GoogleAds.bannerShow = true;
		
		if (GM.firstChk == false) {
			GM.data_Hungry = 0;
			GM.data_Stress = 0;
			GM.data_Dirty = 0;
			GM.data_Life = 100;
			GM.data_Day = 49;
			GM.data_Charm = 0;
			GM.data_Int = 0;
			GM.data_Gamsu = 0;
			GM.data_Power = 0;
			GM.firstChk = true;
			Debug.Log ("3");
		}
		else 
		{
		
		}
		// Runs after the first-run block so the panel shows the new values on the first frame.
		StatChange ();
		bgChange = true;

	}

	void Update ()
	{
		// Close requests from other scripts are handled here. Each flag is cleared before its
		// close method runs, so a request is acted on once.
		if(langPopCloseChk == true)
		{
			langPopCloseChk = false;
			LaPopClose();
		}

		if(setPopCloseChk == true)
		{
			setPopCloseChk = false;
			OptionPopClose();
		}

		if(shopPopCloseChk == true)
		{
			shopPopCloseChk = false;
			ShopPopClose();
		}

		if(helpPopCloseChk == true)
		{
			helpPopCloseChk = false;
			HelpPopClose();
		}

		if(langDetilaPopCloseChk == true)
		{
			langDetilaPopCloseChk = false;
			LaDetailPopClose();
		}

		// Mirrors the shared menu state into a public field every frame.
		acnum = GM.menuChk;

		if (dayActionStatResetChk == true) {
			dayActionStatResetChk = false;
			DayActionInit ();
		}
	
		// ActionStartChk is a one-shot start request that picks how the current action begins.
		// Clearing it first keeps the start logic from running again on later frames.
		if (ActionStartChk == true) {
			ActionStartChk = false;

			// Indoor care actions 1–4 always start the tick timer at once.
			if(ActionStat == 1 || ActionStat == 2 || ActionStat == 3 || ActionStat == 4)
			{

				actionTimer = 0;
				actionTimeChk = true;

			} else if(outActionCount != 3){
				if(outActionCount < 7)
				{

					actionTimer = 0;
					actionTimeChk = true;

				
				}
				else
				{
					outActionEndChk = true;
					OutActionEnd ();
				}
			}
			else if(GM.data_Hungry > 80 || GM.data_Dirty > 80 || GM.data_Stress > 80)
			{
				actionTimer = 0;
				actionTimeChk = true;
				ActionMgr.outterActionStartChk = true;

				Debug.Log ("빠진다..");
				
			}
			else
			{
				// Otherwise ranNum picks the outcome. Above 50 raises an event instead of ticking
				// and moves the count to 4, so this check is skipped next time. At 50 or below the
				// timer starts as usual.
				if(ranNum > 50)
				{
					EventMgr.eventStartChk = true;
					outActionCount++;
					
				}
				else
				{
					actionTimer = 0;
					actionTimeChk = true;
					
				}
			}
			
		}

		// The tick rate depends on the action. Indoor actions add deltaTime × 10.6, so at 60 fps
		// (0.0167 s) each frame adds about 0.177 and a tick lands about every 6 frames, roughly 10
		// per second. Outdoor actions add deltaTime × 3, about one tick every 0.33 s.
		if (actionTimeChk == true) {
			if(ActionStat == 1 || ActionStat == 2 || ActionStat == 3 || ActionStat == 4)
			{
				timer = 10.6f;
			} else {
				timer = 3;
			}
			actionTimer += Time.deltaTime*timer;
			// Resetting to 0 instead of subtracting 1 drops the excess, so at most one tick
			// happens per frame.
			if(actionTimer > 1)
			{
				actionTimer = 0;

				// Actions 1–3 take 2 from one day_ value per tick. StatChange halves that, so the
				// shown stat drops by 1 and the result label counts up by 1 to match, e.g.
				// day_Hungry 150 → 148 shows hunger 75 → 74 and "- 1".
				if(ActionStat == 1)
				{
					day_Hungry -= 2;
					reduce_Hyungry++;
					_result_text1.text = "- " + reduce_Hyungry;
				}
				else if(ActionStat == 2)
				{
					day_Stress -= 2;
					reduce_Stress++;
					_result_text1.text = "- " + reduce_Stress;
				}
				else if(ActionStat == 3)
				{
					day_Dirty -= 2;
					reduce_Dirty++;
					_result_text1.text = "- " + reduce_Dirty;
				}
				else if(ActionStat == 4)
				{
					day_Hungry -= 1;
					day_Stress -= 1;
					day_Dirty -= 1;
					reduce_Hyungry += 0.5f;
					reduce_Stress += 0.5f;
					reduce_Dirty += 0.5f;
					_result_text2.text = "- " + (int)reduce_Hyungry;
					_result_text3.text = "- " + (int)reduce_Stress;
					_result_text4.text = "- " + (int)reduce_Dirty;
				}


				else if(ActionStat == 11)//파워
				{
					if(ActionMgr.outActionRanNum == 0)
					{
						GM.data_Power += 2;
						GM.data_Charm += 1;
						day_Power += 2;
						day_Charm += 1;
						day_Hungry += 2;
						day_Stress -= 1;
					}
					else if(ActionMgr.outActionRanNum == 1)
					{
						GM.data_Power += 3;
						GM.data_Charm += 1;
						day_Power += 3;
						day_Charm += 1;
						day_Hungry += 3;
						day_Stress -= 1;
					}
					else if(ActionMgr.outActionRanNum == 2)
					{
						GM.data_Power += 1;
						GM.data_Charm += 1;
						day_Power += 1;
						day_Charm += 1;
						day_Hungry += 2;
						day_Stress -= 2;
					}
					else if(ActionMgr.outActionRanNum == 3)
					{
						GM.data_Power += 1;
						GM.data_Charm += 1;
						day_Power += 1;
						day_Charm += 1;
						day_Hungry += 2;
						day_Stress -= 1;
					}
					else if(ActionMgr.outActionRanNum == 4)
					{
						GM.data_Power += 2;
						GM.data_Charm += 2;
						day_Power += 2;
						day_Charm += 2;
						day_Hungry += 3;
						day_Stress -= 2;
					}
					else if(ActionMgr.outActionRanNum == 5)
					{
						GM.data_Power += 0;
						GM.data_Charm += 0;
						day_Power += 0;
						day_Charm += 0;
						day_Hungry += 2;
						day_Stress -= 2;
					}
				}//파워

				
				else if(ActionStat == 12)//인트
				{
					if(ActionMgr.outActionRanNum == 0)
					{
						GM.data_Int += 2;
						GM.data_Gamsu += 1;
						day_Int += 2;
						day_Gamsu += 1;
						day_Stress += 2;
						day_Dirty -= 1;
					}
					else if(ActionMgr.outActionRanNum == 1)
					{
						GM.data_Int += 3;
						GM.data_Gamsu += 1;
						day_Int += 3;
						day_Gamsu += 1;
						day_Stress += 3;
						day_Dirty -= 1;
					}
					else if(ActionMgr.outActionRanNum == 2)
					{
						GM.data_Int += 1;
						GM.data_Gamsu += 1;
						day_Int += 1;
						day_Gamsu += 1;
						day_Stress += 2;
						day_Dirty -= 2;
					}
					else if(ActionMgr.outActionRanNum == 3)
					{
						GM.data_Int += 1;
						GM.data_Gamsu += 1;
						day_Int += 1;
						day_Gamsu += 1;
						day_Stress += 2;
						day_Dirty -= 1;
					}
					else if(ActionMgr.outActionRanNum == 4)
					{
						GM.data_Int += 2;
						GM.data_Gamsu += 2;
						day_Int += 2;
						day_Gamsu += 2;
						day_Stress += 2;
						day_Dirty -= 1;
					}
					else if(ActionMgr.outActionRanNum == 5)
					{
						GM.data_Int += 0;
						GM.data_Gamsu += 0;
						day_Int += 0;
						day_Gamsu += 0;
						day_Stress += 2;
						day_Dirty -= 2;
					}
				}//인트


					else if(ActionStat == 13)//감수
					{
						if(ActionMgr.outActionRanNum == 0)
						{
							GM.data_Gamsu += 2;
							GM.data_Power += 1;
							day_Gamsu += 2;
							day_Power += 1;
							day_Dirty += 2;
							day_Hungry -= 1;
						}
						else if(ActionMgr.outActionRanNum == 1)
						{
							GM.data_Gamsu += 3;
							GM.data_Power += 1;
							day_Gamsu += 3;
							day_Power += 1;
							day_Dirty += 3;
							day_Hungry -= 1;
						}
						else if(ActionMgr.outActionRanNum == 2)
						{
							GM.data_Gamsu += 1;
							GM.data_Power += 1;
							day_Gamsu += 1;
							day_Power += 1;
							day_Dirty += 2;
							day_Hungry -= 2;
						}
						else if(ActionMgr.outActionRanNum == 3)
						{
							GM.data_Gamsu += 1;
							GM.data_Power += 1;
							day_Gamsu += 1;
							day_Power += 1;
							day_Dirty += 2;
							day_Hungry -= 1;
						}
						else if(ActionMgr.outActionRanNum == 4)
						{
							GM.data_Gamsu += 2;
							GM.data_Power += 2;
							day_Gamsu += 2;
							day_Power += 2;
							day_Dirty += 3;
							day_Hungry -= 2;
						}
						else if(ActionMgr.outActionRanNum == 5)
						{
							GM.data_Gamsu += 0;
							GM.data_Power += 0;
							day_Gamsu += 0;
							day_Power += 0;
							day_Dirty += 2;
							day_Hungry -= 2;
						}
					}//감수

						else if(ActionStat == 14)//매력
						{
							if(ActionMgr.outActionRanNum == 0)
							{
								GM.data_Charm += 2;
								GM.data_Int += 1;
								day_Charm += 2;
								day_Int += 1;
								day_Dirty += 1;
								day_Hungry += 1;
								day_Stress += 1;
							}
							else if(ActionMgr.outActionRanNum == 1)
							{
								GM.data_Charm += 3;
								GM.data_Int += 1;
								day_Charm += 3;
								day_Int += 1;
								day_Dirty += 2;
								day_Hungry += 1;
								day_Stress += 1;
							}
							else if(ActionMgr.outActionRanNum == 2)
							{
								GM.data_Charm += 2;
								GM.data_Int += 2;
								day_Charm += 2;
								day_Int += 2;
								day_Dirty += 2;
								day_Hungry += 2;
								day_Stress += 1;
							}
							else if(ActionMgr.outActionRanNum == 3)
							{
								GM.data_Charm += 1;
								GM.data_Int += 1;
								day_Charm += 1;
								day_Int += 1;
								day_Dirty += 1;
								day_Hungry += 1;
								day_Stress += 1;
							}
							else if(ActionMgr.outActionRanNum == 4)
							{
								GM.data_Charm += 3;
								GM.data_Int += 2;
								day_Charm += 3;
								day_Int += 2;
								day_Dirty += 3;
								day_Hungry += 2;
								day_Stress += 2;
							}
							else if(ActionMgr.outActionRanNum == 5)
							{
								GM.data_Charm += 1;
								GM.data_Int += 0;
								day_Charm += 1;
								day_Int += 0;
								day_Dirty += 2;
								day_Hungry += 2;
								day_Stress += 2;
							}
						}//매력



				// Runs once per tick, after any branch, so clamps and UI stay in step with every
				// change.
				StatChange ();

			
				
			}
			
			
		}
		
		// The time string is kept in GM and copied to the label each frame.
		_timeText.text = GM.timeText;
		
		

		// One-shot request to show the life charge popup; nothing here checks the menu state
		// first.
		if (lifeChargeChk == true) {
			lifeChargeChk = false;
			_lifeChargePop.SetActive (true);
		}
		if (statResetChk == true) {
			statResetChk = false;
			StatChange ();
		}
		if (statReset_Day_Chk == true) {
			statReset_Day_Chk = false;
			StatChange_Day ();
		}

		// Checks that only run while no popup is open. On day 21 the minigame popup opens once
		// while in the house and the minigame is not yet done. Setting menuChk to 90 blocks this
		// block until a later close returns it to 0.
		if (GM.menuChk == 0) {
			if (GM.data_Day == 21) {
				if (GM.minigameChk == false) {
					if (ActionMgr.inhouseChk == true) {
						_minegamePopObj.SetActive (true);
						GM.menuChk = 90;
					}
				}
			}

			// talkTimer wraps back to 0 every 12 seconds.
			talkTimer += Time.deltaTime;
			if (talkTimer > 12) {
				talkTimer = 0;

			}
		}

		_genText.text = GM.generation.ToString();
	}

	



	/// <summary>
	/// Zeroes the day's growth totals. Update calls it when dayActionStatResetChk is raised.
	/// </summary>
	void DayActionInit()
	{
		day_Charm = 0;
		day_Gamsu = 0;
		day_Int = 0;
		day_Power = 0;
	}


	void OutActionEnd()
	{
		Debug.Log ("야외활동끝");
	}

	/// <summary>
	/// Opens the language list with no menuChk guard, then sets state 13, which the language
	/// buttons require.
	/// </summary>
	public void LangPopOpen()
	{
		_langPopObj.SetActive (true);
		GM.menuChk = 13;
		EftSoundMgr.clickSound = true;
	}
	/// <summary>
	/// The popup opens only when no other menu is open. The click sound plays either way.
	/// </summary>
	public void ShowLifeChargePopOpen()
	{
		

		if(GM.menuChk == 0)
		{
			_lifeChargePop.SetActive(true);
		}
		
		EftSoundMgr.clickSound = true;
	}
	
	/// <summary>
	/// Clears hunger, stress and dirt on the 0–200 scale before leaving, because these statics
	/// would otherwise carry into the next play. It also requests a chat reset and a save, then
	/// loads build scene 5.
	/// </summary>
	public void EndingSceneTrance()
	{
		day_Dirty = 0;
		day_Hungry = 0;
		day_Stress = 0;
		ChatInput.textResetChk = true;
		DataManager.saveData = true;
		SceneManager.LoadScene (5);
		EftSoundMgr.clickSound = true;
	}

	
	/// <summary>
	/// Selects reward type 1 and asks GoogleAds to show a rewarded video; the grant itself is not
	/// done here.
	/// </summary>
	public void FreeLifeBtn()
	{
		GoogleAds.AdsNum = 1;
		GoogleAds.googleRewardVideoShow = true;
		EftSoundMgr.clickSound = true;
	}
	
	/// <summary>
	/// Each buy button only raises its IAPManager flag; the purchase runs where that flag is
	/// polled.
	/// </summary>
	public void BuyCash_1()
	{
		IAPManager.buyBtn1Chk = true;
		EftSoundMgr.clickSound = true;
	}
	public void BuyCash_2()
	{
		IAPManager.buyBtn2Chk = true;
		EftSoundMgr.clickSound = true;
	}
	public void BuyCash_3()
	{
		IAPManager.buyBtn3Chk = true;
		EftSoundMgr.clickSound = true;
	}
	public void BuyCash_4()
	{
		IAPManager.buyBtn4Chk = true;
		EftSoundMgr.clickSound = true;
	}
	
	
	/// <summary>
	/// Keeps stats in range and redraws the panel. The day_ values are clamped to 0–200 and halved
	/// into GM's 0–100 values. The growth stats are clamped to 0–1000. Each stat is then scaled to
	/// a 0–1 slider fraction.
	/// </summary>
	void StatChange()//수치 기본 숫자 값 고정
	{
		
		if (day_Hungry < 0) {
			day_Hungry = 0;
		}
		else if (day_Hungry >= 200) {
			day_Hungry = 200;
				}
		
		if (day_Dirty < 0) {
			day_Dirty = 0;
		}
		else if (day_Dirty >= 200) {
			day_Dirty = 200;
				}
		
		if (day_Stress < 0) {
			day_Stress = 0;
		}
		else if (day_Stress >= 200) {
			day_Stress = 200;
				}

		// Integer halving rounds down, so day_Hungry 7 shows 3. An odd value shows the same as the
		// even value below it.
		GM.data_Hungry =  day_Hungry/2;
		GM.data_Dirty =  day_Dirty/2;
		GM.data_Stress =  day_Stress/2;
		
		// After the 0–200 clamp, halving already keeps these in 0–100. These checks only matter if
		// the GM values are changed between the two steps.
		if (GM.data_Hungry < 0) {
			GM.data_Hungry = 0;
			Debug.Log ("4");
		}
		else if (GM.data_Hungry > 100) {
			GM.data_Hungry = 100;
				}
		
		if (GM.data_Stress < 0) {
			GM.data_Stress = 0;
		}
		else if (GM.data_Stress > 100) {
			GM.data_Stress = 100;
				}
		
		if (GM.data_Dirty < 0) {
			GM.data_Dirty = 0;
		}
		else if (GM.data_Dirty > 100) {
			GM.data_Dirty = 100;
				}
		
		// Growth stats are written straight to GM by the action ticks, so this is their only range
		// check.
		if (GM.data_Power < 0) {
			GM.data_Power = 0;
		}
		else if (GM.data_Power > 1000) {
			GM.data_Power = 1000;
				}
		
		if (GM.data_Charm < 0) {
			GM.data_Charm = 0;
		}
		else if (GM.data_Charm > 1000) {
			GM.data_Charm = 1000;
				}
		
		if (GM.data_Int < 0) {
			GM.data_Int = 0;
		}
		else if (GM.data_Int > 1000) {
			GM.data_Int = 1000;
				}
		
		if (GM.data_Gamsu < 0) {
			GM.data_Gamsu = 0;
		}
		else if (GM.data_Gamsu > 1000) {
			GM.data_Gamsu = 1000;
				}


		// Sliders take 0–1: hunger 45 gives 0.45 and Power 250 gives 0.25, since the growth stats
		// use a 1000 scale.
		value_Hungry = GM.data_Hungry * 0.01f;
		value_Stress = GM.data_Stress * 0.01f;
		value_Dirty = GM.data_Dirty * 0.01f;
		value_Power = GM.data_Power * 0.001f;
		value_Charm = GM.data_Charm * 0.001f;
		value_Int = GM.data_Int * 0.001f;
		value_Gamsu = GM.data_Gamsu * 0.001f;

		_dayText.text = GM.data_Day.ToString ();
		// Life is shown with a fixed " / 20" after it.
		_lifeText.text = GM.data_Life.ToString () + (" / 20");
		_HungryText.text = GM.data_Hungry.ToString ();
		_StressText.text = GM.data_Stress.ToString ();
		_DirtyText.text = GM.data_Dirty.ToString ();

		_PowerText.text = GM.data_Power.ToString ();
		_CharmText.text = GM.data_Charm.ToString ();
		_IntText.text = GM.data_Int.ToString ();
		_GamsuText.text = GM.data_Gamsu.ToString ();

		
		_Hungry_Slider.value = value_Hungry;
		_Stress_Slider.value = value_Stress;
		_Dirty_Slider.value = value_Dirty;
		_Power_Slider.value = value_Power;
		_Charm_Slider.value = value_Charm;
		_Int_Slider.value = value_Int;
		_Gamsu_Slider.value = value_Gamsu;
		
	}


	/// <summary>
	/// Same clamps, halving and redraw as StatChange. It is triggered by statReset_Day_Chk and
	/// differs only in its debug output.
	/// </summary>
	void StatChange_Day()//수치 기본 숫자 값 고정
	{
		
		if (day_Hungry < 0) {
			day_Hungry = 0;
		}
		else if (day_Hungry >= 200) {
			day_Hungry = 200;
				}
		
		if (day_Dirty < 0) {
			day_Dirty = 0;
		}
		else if (day_Dirty >= 200) {
			day_Dirty = 200;
				}
		
		if (day_Stress < 0) {
			day_Stress = 0;
		}
		else if (day_Stress >= 200) {
			day_Stress = 200;
				}
		
		GM.data_Hungry =  day_Hungry/2;
		GM.data_Dirty =  day_Dirty/2;
		GM.data_Stress =  day_Stress/2;
		
		if (GM.data_Hungry < 0) {
			GM.data_Hungry = 0;
			Debug.Log ("5");
		}
		else if (GM.data_Hungry > 100) {
			GM.data_Hungry = 100;
				}
		
		if (GM.data_Stress < 0) {
			GM.data_Stress = 0;
		}
		else if (GM.data_Stress > 100) {
			GM.data_Stress = 100;
				}
		
		if (GM.data_Dirty < 0) {
			GM.data_Dirty = 0;
		}
		else if (GM.data_Dirty > 100) {
			GM.data_Dirty = 100;
				}
		
		if (GM.data_Power < 0) {
			GM.data_Power = 0;
		}
		else if (GM.data_Power > 1000) {
			GM.data_Power = 1000;
				}
		
		if (GM.data_Charm < 0) {
			GM.data_Charm = 0;
		}
		else if (GM.data_Charm > 1000) {
			GM.data_Charm = 1000;
				}
		
		if (GM.data_Int < 0) {
			GM.data_Int = 0;
		}
		else if (GM.data_Int > 1000) {
			GM.data_Int = 1000;
				}
		
		if (GM.data_Gamsu < 0) {
			GM.data_Gamsu = 0;
		}
		else if (GM.data_Gamsu > 1000) {
			GM.data_Gamsu = 1000;
				}
		
		
		value_Hungry = GM.data_Hungry * 0.01f;
		value_Stress = GM.data_Stress * 0.01f;
		value_Dirty = GM.data_Dirty * 0.01f;
		value_Power = GM.data_Power * 0.001f;
		value_Charm = GM.data_Charm * 0.001f;
		value_Int = GM.data_Int * 0.001f;
		value_Gamsu = GM.data_Gamsu * 0.001f;
		
		_dayText.text = GM.data_Day.ToString ();
		_lifeText.text = GM.data_Life.ToString () + (" / 20");
		_HungryText.text = GM.data_Hungry.ToString ();
		_StressText.text = GM.data_Stress.ToString ();
		_DirtyText.text = GM.data_Dirty.ToString ();
		
		_PowerText.text = GM.data_Power.ToString ();
		_CharmText.text = GM.data_Charm.ToString ();
		_IntText.text = GM.data_Int.ToString ();
		_GamsuText.text = GM.data_Gamsu.ToString ();
		
		
		_Hungry_Slider.value = value_Hungry;
		_Stress_Slider.value = value_Stress;
		_Dirty_Slider.value = value_Dirty;
		_Power_Slider.value = value_Power;
		_Charm_Slider.value = value_Charm;
		_Int_Slider.value = value_Int;
		_Gamsu_Slider.value = value_Gamsu;
		
	}

	/// <summary>
	/// Closing a popup sets menuChk back to 0 so the menu-guarded buttons and the day-21 check work
	/// again.
	/// </summary>
	public void NoAdsPopClose()
	{
		_noAdsPop.SetActive(false);
		GM.menuChk = 0;
		EftSoundMgr.clickSound = true;
	}
	
	/// <summary>
	/// Works only from the idle state. It swaps the life charge popup for the shop and sets state
	/// 14.
	/// </summary>
	public void ChargeBtn()
	{
		if(GM.menuChk == 0)
		{
			_lifeChargePop.SetActive(false);
			_ChargePop.SetActive(true);
			GM.menuChk = 14;
		}
		EftSoundMgr.clickSound = true;
	}


	/// <summary>
	/// Sets menu state 12 and raises ActionMgr.actionChk while help is open; closing clears it.
	/// </summary>
	public void HelpPopOpen()
	{
		GM.menuChk = 12;
		_helpPop.SetActive (true);
		ActionMgr.actionChk = true;
		EftSoundMgr.clickSound = true;
	}


	/// <summary>
	/// Returns to state 15, the same code the option popup sets.
	/// </summary>
	public void HelpPopClose()
	{
		_helpPop.SetActive (false);
		GM.menuChk = 15;
		ActionMgr.actionChk = false;
		EftSoundMgr.clickSound = true;
	}	

	/// <summary>
	/// Closes the charge shop, clears ActionMgr.actionChk and goes back to idle.
	/// </summary>
	public void ShopPopClose()
	{
		_ChargePop.SetActive (false);
		GM.menuChk = 0;
		ActionMgr.actionChk = false;
		EftSoundMgr.clickSound = true;
	}	


	/// <summary>
	/// Hides all three charge-related popups at once and goes back to idle.
	/// </summary>
	public void LifeChargeSuccesPopClose()
	{
		_lifeChargePop.SetActive (false);
		_lifeChargeSeccesPop.SetActive (false);
		_ChargePop.SetActive (false);
		GM.menuChk = 0;
		EftSoundMgr.clickSound = true;
	}


	/// <summary>
	/// Opens a mail draft with subject and body URL-escaped. The body carries device model, OS and
	/// GM.verInfo.
	/// </summary>
	public void SupportBtn()
	{
		string email = "support@studio.example";
		string subject = EscapeURL("ThisCell2 Bug Report / etc");
		string body = EscapeURL("Please fill in the information here.\n\n\n\n________\n\nDevice Model : " + SystemInfo.deviceModel + "\n\nDevice OS : " + SystemInfo.operatingSystem + "\n\nGame Version : " + GM.verInfo + "\n\n________");
		Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
		EftSoundMgr.clickSound = true;
	}
	
	private string EscapeURL(string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	
	/// <summary>
	/// Opens only from idle and sets state 15.
	/// </summary>
	public void OptionPopOpen()
	{
		if (GM.menuChk == 0) {
			_optionPop.SetActive(true);
			GM.menuChk = 15;
		}
		
		EftSoundMgr.clickSound = true;
	}
	
	
	
	/// <summary>
	/// Opens only from idle. It asks AlbumMgr to open, sets state 11 and requests a reload of the
	/// ending data.
	/// </summary>
	public void AlbumBtn()
	{
		if (GM.menuChk == 0) {
			AlbumMgr.albumOpenChk = true;
			GM.menuChk = 11;
			EndDBMgr.loadData = true;
		}
		EftSoundMgr.clickSound = true;
	}


	/// <summary>
	/// Hides the popup without changing menuChk.
	/// </summary>
	public void LifeChargePopClose()
	{
		_lifeChargePop.SetActive (false);
		EftSoundMgr.clickSound = true;
	}
	
	public void OptionPopClose()
	{
		_optionPop.SetActive(false);
		GM.menuChk = 0;
		EftSoundMgr.clickSound = true;
	}
	
	/// <summary>
	/// Saves the sound choice in GM, swaps which toggle button is shown and requests a save. The On
	/// path also restarts the background music.
	/// </summary>
	public void SoundOnBtn()
	{
		GM.soundOnChk = true;
		SoundMgr.ingameBgmOn = true;
		_soundOffBtnObj.SetActive(false);
		_soundOnBtnObj.SetActive(true);
		EftSoundMgr.clickSound = true;
		DataManager.saveData = true;
	}
	
	
	public void SoundOffBtn()
	{
		GM.soundOnChk = false;
		SoundMgr.bgmStop = true;
		_soundOffBtnObj.SetActive(true);
		_soundOnBtnObj.SetActive(false);
		DataManager.saveData = true;
	}

	/// <summary>
	/// Opens a store page through the platform URL handler.
	/// </summary>
	public void LinkDigcatBtn()
	{
		Application.OpenURL("market://details?id=com.example.DigCat");
	}


	/// <summary>
	/// Each language button works only from the language list (state 13). It records its code in
	/// GM.languageNum (1–14) and opens the confirm popup at state 16. The language changes only in
	/// LaChangeYes.
	/// </summary>
	public void Language_ko_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 1;
		}
		EftSoundMgr.clickSound = true;
	}
	
	public void Language_en_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 2;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_ja_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 3;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_th_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 4;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_ru_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 5;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_id_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 6;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_pt_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 7;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_es_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 8;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_de_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 9;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_it_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 10;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_vi_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 11;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_fr_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 12;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_zn_hans_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 13;
		}
		EftSoundMgr.clickSound = true;
	}

	public void Language_zn_hant_Btn()
	{
		if (GM.menuChk == 13) {
			_languageChangePop.SetActive (true);
			GM.menuChk = 16;
			GM.languageNum = 14;
		}
		EftSoundMgr.clickSound = true;
	}

	/// <summary>
	/// Closes both language popups and returns to state 15.
	/// </summary>
	public void LaPopClose()
	{
		_langPopObj.SetActive (false);
		_languageChangePop.SetActive (false);
		GM.menuChk = 15;
		EftSoundMgr.clickSound = true;
	}
	
	
	
	/// <summary>
	/// Backs out of the confirm popup to the language list (state 13).
	/// </summary>
	public void LaDetailPopClose()
	{
		_languageChangePop.SetActive (false);
		GM.menuChk = 13;
		EftSoundMgr.clickSound = true;
	}
	
	
	
	/// <summary>
	/// Maps GM.languageNum 1–14 to a Localization key. Any other value leaves the language
	/// unchanged. It then closes the list, sets state 13 and requests a save so the choice
	/// persists.
	/// </summary>
	public void LaChangeYes ()
	{
		_languageChangePop.SetActive (false);
		if (GM.languageNum == 1) {
			Localization.language = "Values_kr";
		}
		
		else if (GM.languageNum == 2) {
			Localization.language = "Values_en";
		}
		
		else if (GM.languageNum == 3) {
			Localization.language = "Values_ja";
		}
		else if (GM.languageNum == 4) {
			Localization.language = "Values_th";
		}
		else if (GM.languageNum == 5) {
			Localization.language = "Values_ru";
		}
		else if (GM.languageNum == 6) {
			Localization.language = "Values_id";
		}
		else if (GM.languageNum == 7) {
			Localization.language = "Values_pt";
		}
		else if (GM.languageNum == 8) {
			Localization.language = "Values_es";
		}
		else if (GM.languageNum == 9) {
			Localization.language = "Values_de";
		}
		else if (GM.languageNum == 10) {
			Localization.language = "Values_it";
		}
		else if (GM.languageNum == 11) {
			Localization.language = "Values_vi";
		}
		else if (GM.languageNum == 12) {
			Localization.language = "Values_fr";
		}
		else if (GM.languageNum == 13) {
			Localization.language = "Values_zn_hans";
		}
		else if (GM.languageNum == 14) {
			Localization.language = "Values_zn_hant";
		}
		GM.menuChk = 13;
		_langPopObj.SetActive(false);
		EftSoundMgr.clickSound = true;
		DataManager.saveData = true;
	}

	/// <summary>
	/// Minigame codes in GM.minigameNumChk are 1 Power, 2 Int, 3 Gamsu and 4 Charm. Each starts a
	/// black fade, and the scene switch waits 1.5 s for it.
	/// </summary>
	public void PowerMiniGame()
	{
		GM.minigameNumChk = 1;
		FadeEffect.fadeOut_black = true;
		Invoke ("MinigameSceneTreance", 1.5f);
		EftSoundMgr.clickSound = true;
	}


	public void IntMiniGame()
	{
		GM.minigameNumChk = 2;
		FadeEffect.fadeOut_black = true;
		Invoke ("MinigameSceneTreance", 1.5f);
		EftSoundMgr.clickSound = true;
	}

	public void CharmMiniGame()
	{
		GM.minigameNumChk = 4;
		FadeEffect.fadeOut_black = true;
		Invoke ("MinigameSceneTreance", 1.5f);
		EftSoundMgr.clickSound = true;
	}
	public void GamsuMiniGame()
	{
		GM.minigameNumChk = 3;
		FadeEffect.fadeOut_black = true;
        Invoke ("MinigameSceneTreance", 1.5f);
		EftSoundMgr.clickSound = true;
	}

	/// <summary>
	/// Called by name through Invoke, so renaming it needs the four Invoke strings changed too. It
	/// loads build scene 6.
	/// </summary>
	void MinigameSceneTreance()
	{
		SceneManager.LoadScene (6);
	}






	
	/// <summary>
	/// Popups turned on and off by the button handlers.
	/// </summary>
	public GameObject _optionPop;
	public GameObject _lifeChargePop;
	public GameObject _lifeChargeSeccesPop;
	public GameObject _ChargePop;
	public GameObject _helpPop;
	public GameObject _noAdsPop;
	
	public GameObject _langPopObj;
	
	public GameObject _languageChangePop;
	
	public GameObject _cellPanObj;
	
	
	
	
	//char stat UI Panel
	
	public GameObject _soundOnBtnObj;
	public GameObject _soundOffBtnObj;

	public GameObject _minegamePopObj;




	//ch_stat
	
	public int acnum;

	/// <summary>
	/// Panel labels refreshed by StatChange and StatChange_Day.
	/// </summary>
	public UILabel _dayText;//todayday text
	public UILabel _lifeText;//life text
	public UILabel _reText;//resurrection text
	public UILabel _HungryText;//HungryValueText
	public UILabel _StressText;//StressValueText
	public UILabel _DirtyText;//DirtyValueText
	public UILabel _PowerText;//PowerValueText
	public UILabel _IntText;//IntValueText
	public UILabel _GamsuText;//GamsuValueText
	public UILabel _CharmText;//CharmValueText
	public UILabel _chargeText;//FreeCharge text
	public UILabel _tipText;
	public UISlider _Hungry_Slider;//1st Stat
	public UISlider _Stress_Slider;//1st Stat
	public UISlider _Dirty_Slider;//1st Stat
	public UISlider _Power_Slider;//2nd Stat
	public UISlider _Int_Slider;//2nd Stat
	public UISlider _Gamsu_Slider;//2nd Stat
	public UISlider _Charm_Slider;//2nd Stat
	public UILabel _genText;
	public UILabel _timeText;//생활 시간 text




	// 활동 결과 UI


	public UILabel _result_text1;
	public UILabel _result_text2;
	public UILabel _result_text3;
	public UILabel _result_text4;






	/// <summary>
	/// Slider fractions in 0–1, rebuilt from GM each time the stats are redrawn.
	/// </summary>
	private float value_Hungry;
	
	private float value_Stress;
	
	private float value_Dirty;
	
	private float value_Power;
	
	private float value_Int;
	
	private float value_Gamsu;
	
	private float value_Charm;




	/// <summary>
	/// Hunger, stress and dirt are held at 0–200, twice the shown scale, so half-point steps like
	/// action 4's are possible.
	/// </summary>
	public static int day_Hungry;//날짜별 1 레벨        

	public static int day_Stress;//날짜별 2 레벨

	public static int day_Dirty;//날짜별 3 레벨

	/// <summary>
	/// Growth gained since the last DayActionInit, summed alongside the GM totals.
	/// </summary>
	public static int day_Power;//날짜별 4 레벨

	public static int day_Int;//날짜별 5 레벨

	public static int day_Gamsu;//날짜별 6 레벨

	public static int day_Charm;//날짜별 7 레벨





	/// <summary>
	/// One-shot requests to redraw stats; Update clears each and runs the matching method.
	/// </summary>
	public static bool statResetChk;//maininit가 활성화되면 스탯값 세팅 함수를 돌림
	
	public static bool statReset_Day_Chk;//maininit가 활성화되면 스탯값 세팅 함수를 돌림

	public static bool lifeChargeChk;

	public static string tipStr;
	

	
	public static bool lifeChrChk;
	

	
	private float talkTimer;
	
	public static int dayChk;
	
	/// <summary>
	/// Current action: 1–4 are indoor care and 11–14 are outdoor; anything else never ticks.
	/// </summary>
	public static int ActionStat;
	
	
	public static bool ActionStartChk;
	
	/// <summary>
	/// Stays true while the action ticks; nothing in this class clears it.
	/// </summary>
	public static bool actionTimeChk;
	
	private float actionTimer;



	public static bool foodActChk;

	public static bool sleepActChk;

	public static bool washActChk;

	public static bool restActChk;



	private float timer;

	/// <summary>
	/// Outdoor start counter: 3 triggers the extra checks and 7 or more ends the outing.
	/// </summary>
	public static int outActionCount;

	public static bool outActionEndChk;

	public static bool dayActionStatResetChk;

	public static int ranNum;





	public static bool bgChange;//씬 변경이 일어났을때 변경됨 (씬 변경해도 그대로인 값들에 대한 변화시 true변경)

	
	/// <summary>
	/// Float totals so action 4 can add half points.
	/// </summary>
	public static float reduce_Hyungry = 0;
	
	public static float reduce_Stress;
	
	public static float reduce_Dirty;



	/// <summary>
	/// Close requests polled and cleared in Update.
	/// </summary>
	public static bool langPopCloseChk;
	public static bool setPopCloseChk;
	public static bool shopPopCloseChk;
	public static bool helpPopCloseChk;
	public static bool langDetilaPopCloseChk;
}
