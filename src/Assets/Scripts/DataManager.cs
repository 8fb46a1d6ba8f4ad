/*
 * Persists game state to PlayerPrefs as Base64 text of a BinaryFormatter-serialized SaveInfo,
 * split into two records: GameData holds stats and settings, and TimeData holds the last play time
 * and free-life timer. Other scripts ask for work by raising the static saveData, loadTime or
 * loadData flags, which Update handles once and then clears. The object survives scene loads, and
 * enabling it loads both records.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

public class DataManager : MonoBehaviour {

	public static bool saveData = false;
	public static bool loadTime = false;
	public static bool loadData = false;

	private void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	private void OnEnable()
	{
		LoadData();
		LoadTime();
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Flags are handled in the order save, time, data, so a save and a load requested in the
		// same frame read back what was just written.
		if (saveData)
		{
			SaveData();
			saveData = false;
		}

		if (loadTime)
		{
			LoadTime();
			loadTime = false;
		}

		if (loadData)
		{
			LoadData();
			loadData = false;
		}

	}
	void SaveData()
	{
		SaveInfo info = new SaveInfo();

		info.save_noAdsChk = GM.noAdsChk;
		info.save_soundOnChk = GM.soundOnChk;

		info.save_firstChk = GM.firstChk;
		info.save_languageNum = GM.languageNum;

		info.save_Gen = GM.generation;
		info.save_Day = GM.data_Day;
		info.save_Life = GM.data_Life;
		info.save_Hungry = GamePlayMgr.day_Hungry;
		info.save_Stress = GamePlayMgr.day_Stress;
		info.save_Dirty = GamePlayMgr.day_Dirty;



		info.save_Power = GM.data_Power;
		info.save_Int = GM.data_Int;
		info.save_Charm = GM.data_Charm;
		info.save_Gamsu = GM.data_Gamsu;

		info.save_MinigameChk = GM.minigameChk;


		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();

		bf.Serialize(ms, info);

		string msString = Convert.ToBase64String(ms.GetBuffer());

		PlayerPrefs.SetString("GameData", msString);
		PlayerPrefs.Save();
	}

	void OnDisable()
	{
		// Writes a second SaveInfo holding only the time fields, so it never touches GameData. The
		// int cast truncates freeLifeTimer, e.g. 12.9 becomes 12.
		SaveInfo info = new SaveInfo();

		info.save_lastPlayTime = System.DateTime.UtcNow;
		info.save_freeLifeTimer = (int)GM.freeLifeTimer;

		BinaryFormatter bf = new BinaryFormatter();
		MemoryStream ms = new MemoryStream();

		bf.Serialize(ms, info);

		string msString = Convert.ToBase64String(ms.GetBuffer());

        PlayerPrefs.SetString("TimeData", msString);
		PlayerPrefs.Save();
	}

	void LoadData()
	{


		// With no saved key the static values keep what they held, and malformed Base64 makes
		// Convert.FromBase64String throw.
		if (PlayerPrefs.HasKey("GameData"))
		{
			string msString = PlayerPrefs.GetString("GameData");
			byte[] bytes = Convert.FromBase64String(msString);
			MemoryStream ms = new MemoryStream(bytes);
			BinaryFormatter bf = new BinaryFormatter();
			SaveInfo info = (SaveInfo)bf.Deserialize(ms);

			GM.firstChk = info.save_firstChk;
			GM.noAdsChk = info.save_noAdsChk;
			GM.soundOnChk = info.save_soundOnChk;

			GM.languageNum = info.save_languageNum;

			GM.data_Day = info.save_Day;
			GM.data_Life = info.save_Life;
			GamePlayMgr.day_Hungry = info.save_Hungry;
			GamePlayMgr.day_Stress = info.save_Stress;
			GamePlayMgr.day_Dirty = info.save_Dirty;

			GM.generation = info.save_Gen;


			GM.data_Power = info.save_Power;
			GM.data_Int = info.save_Int;
			GM.data_Charm = info.save_Charm;
			GM.data_Gamsu = info.save_Gamsu;
			
			GM.minigameChk = info.save_MinigameChk;

			Debug.Log("load");
		}
		else
		{
			Debug.Log("Not loaded");
		}
		
	}

	void LoadTime()
	{
		// Restores only the two time fields, and a missing key leaves them unchanged.
		if (PlayerPrefs.HasKey("TimeData"))
		{
			string msString = PlayerPrefs.GetString("TimeData");
			byte[] bytes = Convert.FromBase64String(msString);
			MemoryStream ms = new MemoryStream(bytes);
			BinaryFormatter bf = new BinaryFormatter();
			SaveInfo info = (SaveInfo)bf.Deserialize(ms);



			GM.lastPlayTime = info.save_lastPlayTime;
			GM.freeLifeTimer = info.save_freeLifeTimer;

		}
		else
		{

		}
	}
} // class DataManager
