/*
 * Keeps the player's persistent profile: coins, score, experience, stage ranks, equipment and
 * skill slots, upgrade levels, tutorial flags, sound and language settings, and the daily play
 * streak. Each value is saved through ES2 under a tag in the single file troll.user. Init first
 * builds defaults in InitData, then Load overwrites whatever was saved; on a first run, when the
 * file does not exist, PerfectSave writes the basic values and the defaults stay. Most setters
 * update a field and save it at once, while the volumes are saved only by OptionSave.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UserInfoManager : MonoSingleton<UserInfoManager>
{
	//
	// 유저의 레벨, 경험치 등 사용자의 각종 정보를 파일로 저장하는 클래스
	//

	const string FILE_NAME = "troll.user";

	const int STAGE_COUNT     = 10;
	const int SUBSTAGE_MAX    = 3;
	/// <summary>
	/// Upper bound for coins, applied by SetUserCoin.
	/// </summary>
	public const int COIN_MAX = 999999999;

	List<int> equipItemList;
	List<int> myInventoryList;

	int userCoin;
	int userScore;
	int userExp;

	DateTime lastPlayDateTime;
	bool bDailyPlay = false;

	// 업적용 데이터
	int[] equipUpgrade;
	/// <summary>
	/// Flat list of ranks, indexed by (stage - 1) * STAGE_COUNT + (substage - 1) with 1-based stage
	/// and substage.
	/// </summary>
	List<int> rankScoreList;

	// 스킬 
	List<int> equipSkillList;

	bool bIngameTutorialComplete;
	bool bSkillTutorialComplete;

	//설정
	float bgmVolume = 1f;
	public float BGM_VOLUME 
	{
		get { return bgmVolume; }
		set {
	        bgmVolume = value;
			// Setting a volume applies it to SoundManager immediately; it is saved only by
			// OptionSave.
			MonoSingleton<SoundManager>.instance.SetBgmVolume(bgmVolume);
		}
	}
	
	float seVolume = 1f;
	public float SE_VOLUME 
	{
		get { return seVolume; }
		set {
            seVolume = value;
			MonoSingleton<SoundManager>.instance.SetEffectVolume(seVolume);
		}
	}
			
    string language = "japan";

	int continuePlayCountByDay = 1;

	bool  bFirstStart = true;

	public override void Init()
	{
		base.Init();
		DontDestroyOnLoad(this);
		InitData();

		// The BOOTS slot defaults to item 1, but Load replaces the whole list if an
		// equip_item_list was saved.
		equipItemList[(int)EquipItem.EQUIP_TYPE.BOOTS] = 1; // 부트
		
		Load();
	}

	//장비템, 보석템, 인벤토리
	void InitData()
	{
		equipUpgrade = new int[3];
		for (int i = 0; i < 3; ++i)
		{
			equipUpgrade[i] = 0;
		}
				
		equipItemList = new List<int>();
		// Seven equipment slots, indexed by EquipItem.EQUIP_TYPE values.
		for (int i = 0; i < 7; ++i)
		{
			equipItemList.Add(0);
		}
		
		rankScoreList = new List<int>();
		// Both loops run STAGE_COUNT times, so the list holds 100 ranks, all 0.
		for ( int stage = 0; stage < STAGE_COUNT; ++stage ) {
			for ( int substage = 0; substage < STAGE_COUNT; ++substage ) {
				rankScoreList.Add(0);
			}
		}

		myInventoryList = new List<int>();
		equipSkillList = new List<int>();

		extraItemEquip = new bool[(int)ExtraItemPanel.EXTRAITEM.MAX_COUNT];
		ClearExtraItem();

		// The starting language follows the device: English, Japanese and Korean map to their own
		// names and everything else maps to english; a language saved earlier overrides this in
		// Load.
		switch(Application.systemLanguage){
			case SystemLanguage.English :	
				Localization.language = "english";
				break;
			case SystemLanguage.Japanese:
				Localization.language = "japan";
				break;
			case SystemLanguage.Korean:
				Localization.language = "korea";
				break;
			default:
				Localization.language = "english";
				break;
        }
		language = Localization.language;
    }

	public int GetStageRank(int stage, int substage)
	{
		// E.g. stage 2, substage 3 gives index 12; an index past the end of the list gives rank 0.
		int index = (stage - 1) * STAGE_COUNT + (substage - 1);
		if (rankScoreList.Count <= index) {
			return 0;
		}

		return rankScoreList[index];
	}

	public bool IsStageComplete(int stage)
	{
		// A stage counts as complete when its last substage (SUBSTAGE_MAX) has any nonzero rank.
		if (GetStageRank(stage, SUBSTAGE_MAX) > 0) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Counts substages whose rank equals SUBSTAGE_MAX (3), which here is treated as the top rank,
	/// over stages 1..STAGE_COUNT and substages 1..SUBSTAGE_MAX.
	/// </summary>
	public int GetStageCompleteByTopRank()
	{
		int result = 0;
		int rank = 0;
		for (int i = 1; i <= STAGE_COUNT; i++) {
			for (int j = 1; j <= SUBSTAGE_MAX; j++) {
				rank = GetStageRank(i, j);
				if (rank == SUBSTAGE_MAX) {
					result++;
				}
			}
		}

		return result;
	}

	public int GetMaxSkillCount()
	{
		int result = 0;
		// 스킬강화 불러서 조건보고 count올림

		List<int> skillUpgradeList = new List<int>();
		// Upgrade levels come from the separate skill.user file; without it the list is empty and
		// the count is 0.
		if (ES2.Exists(Moon.Util.MakeFileTag("skill.user", "upgrade_info"))) {
			skillUpgradeList = ES2.LoadList<int>(Moon.Util.MakeFileTag("skill.user", "upgrade_info"));
		}

		for (int i = 0; i < skillUpgradeList.Count; i++) {
			// Each list position i is matched to the skill_upgrade row whose ID is i as a string;
			// rows that are missing or have a max of 0 are skipped.
			var skillUpgrade = GoogleFu.skill_upgrade.Instance.GetRow(i.ToString());
			if (skillUpgrade == null) {
				continue;
			}
			if (skillUpgrade._MAXUPGRADE == 0) {
				continue;
			}

			if (skillUpgrade._MAXUPGRADE <= skillUpgradeList[i]) {
				result++;
			}
		}

        Debug.Log("### Max skill count=" + result.ToString());

		return result;
	}

	public int GetMaxGradeEquipCount()
	{
		int result = 0;
		for (int i = 0; i < equipUpgrade.Length; ++i) {
			// Counts the upgrade categories at level 5 or above; with three categories the result
			// is 0 to 3.
			if (equipUpgrade[i] >= 5) {
				result++;
			}
		}
		

		return result;
	}


	public void SetStageRank(int stage, int substage, int rank)
	{
		int index = (stage - 1) * STAGE_COUNT + (substage - 1);
		if (rankScoreList.Count <= index) {
			return;
		}
		rankScoreList[index] = rank;

		// An index out of range is ignored and nothing is saved; otherwise the whole list is
		// saved.
		ES2.Save(rankScoreList, MakeFileTag("rank_score"));
	}

	public int GetBlowAwayEnemies()
	{
		int iCount = 0;
		GameManager game = FindObjectOfType<GameManager>();
		if(game == null) {
			return iCount;
		}

		// Adds this game's kill count from GameManager to the saved total and writes the sum under
		// the tag that Load reads into mBlowAwayEnemies; without a GameManager in the scene the
		// result is 0.
		iCount = game.GetEnemyKillCount() + mBlowAwayEnemies;
		ES2.Save(iCount, MakeFileTag("blow_away_enemies_count"));

		return iCount;
	}

	public int GetUpgrade(EquipItem.ITEM_CATEGORY category)
	{
		return equipUpgrade[(int)category];
	}

	public void AddUpgrade(EquipItem.ITEM_CATEGORY category)
	{
		equipUpgrade[(int)category] += 1;

		ES2.Save(equipUpgrade, MakeFileTag("upgrade"));
	}

	//local lang 
	public string GetCurrentLanguage()
	{
		return language;
	}

	 public void SetLanguage(string _lan)
	 {
		language = _lan;
		ES2.Save(language, MakeFileTag("language"));
		Localization.language = language;
	}
	
	public GoogleFu.item_table.rowIds GetEquipItem(EquipItem.EQUIP_TYPE _type)
	{
		return (GoogleFu.item_table.rowIds)equipItemList[(int)_type];
	}

	public bool IsEquipItem(GoogleFu.item_table.rowIds _index)
	{
		// Matches by item index across all slots, so the item counts if any slot holds it.
		return equipItemList.Contains((int)_index);
	}
	
	public void SetEquipItem(EquipItem _equipitem)
	{		
		equipItemList[(int)_equipitem.type] = (int)_equipitem.index;
		ES2.Save(equipItemList, MakeFileTag("equip_item_list"));
	}
	
// SKILL

	public GoogleFu.skill_upgrade.rowIds GetEquipSkill(int slotnumber)
	{
		if (equipSkillList.Count <= slotnumber) {
			Debug.Log("skill not set. " + equipSkillList.Count + " " + slotnumber);
			// A slot that was never filled gives none instead of throwing.
			return GoogleFu.skill_upgrade.rowIds.none;
		}
		return (GoogleFu.skill_upgrade.rowIds)equipSkillList[slotnumber];
	}

	public bool IsEquipSkill(GoogleFu.skill_upgrade.rowIds _index)
	{
		foreach (var index in equipSkillList) {
			if (index == (int)_index)
				return true;
		}
		return false;
	}

	public void SetEquipSkill(int slotnumber, GoogleFu.skill_upgrade.rowIds _index)
	{
		// Pads the list with 0 up to the slot: e.g. with 1 entry and slot 3, three zeros are added
		// so that index 3 exists.
		if (slotnumber >= equipSkillList.Count) {
			int addCount = slotnumber - equipSkillList.Count + 1;
			for (int i = 0; i < addCount; i++) {
				equipSkillList.Add(0);
			}
		}

		Debug.Log(_index);
		equipSkillList[slotnumber] = (int)_index; 
		Debug.Log("skill Set " + equipSkillList.Count);
		ES2.Save(equipSkillList, MakeFileTag("equip_skill_list"));
	}

	//유저 코인

	public void SetUserCoin(int coin) 
	{		
		// Clamps the value to 0..COIN_MAX before saving.
		userCoin = Mathf.Clamp(coin , 0 , COIN_MAX);
		ES2.Save(userCoin, MakeFileTag("user_coin"));
	}

	public void AddUserCoin(int coin) 
	{			
		// Catches int wraparound before the clamp. A positive add whose sum drops below the old
		// value becomes COIN_MAX, and a negative one whose sum rises becomes 0. E.g. 999999990 +
		// 20 gives 1000000010, which SetUserCoin clamps to 999999999.
		bool bPlus = ( coin >= 0 );		
				
		int iAddCoin = userCoin + coin;

		if ( bPlus ){
			if ( iAddCoin < userCoin ){
				iAddCoin = COIN_MAX ;
			}
		}else{
			if ( iAddCoin > userCoin ){
				iAddCoin = 0 ;
			}
		}		

		SetUserCoin(iAddCoin);
	}

	public int GetUserCoin()
	{
		return userCoin;
	}	
	
	public void DecreaseUserCoin(int _minusCoin)
	{
		// Subtracts without the upper clamp; a result below 0 is logged and set to 0.
		userCoin -= _minusCoin;

		if (userCoin < 0)
		{
			Debug.LogError("user coin is minus");
			userCoin = 0;
		}
				
		ES2.Save(userCoin, MakeFileTag("user_coin"));
	}

	void Load()
	{
		Debug.Log("userinfo Manager Load");
		
		// First run: the file is created with the current values, and the defaults from InitData
		// stay in place.
		if (ES2.Exists(FILE_NAME) == false)
		{	
			PerfectSave();
			return;
		}	
		
		// These tags, and equip_skill_list below, are read without an existence check; PerfectSave
		// writes all four on the first run.
		userExp = ES2.Load<int>(MakeFileTag("user_exp"));		
		userScore = ES2.Load<int>(MakeFileTag("user_score"));						
		userCoin = ES2.Load<int>(MakeFileTag("user_coin"));

		// 설정값 불러오기
		if (ES2.Exists(MakeFileTag("se_volume"))) {
			seVolume = ES2.Load<float>(MakeFileTag("se_volume"));
		}
		if (ES2.Exists(MakeFileTag("bgm_volume"))) {
			bgmVolume = ES2.Load<float>(MakeFileTag("bgm_volume"));
		}
		
		// local lang
		if (ES2.Exists(MakeFileTag("language"))) {
			language = ES2.Load<string>(MakeFileTag("language"));
			Localization.language = language;
		}

		if (ES2.Exists(MakeFileTag("rank_score"))) {
			rankScoreList = ES2.LoadList<int>(MakeFileTag("rank_score"));
		}

		if (ES2.Exists(MakeFileTag("first_start"))) {
			bFirstStart = ES2.Load<bool>(MakeFileTag("first_start"));
		} else {
			bFirstStart = true;
		}

		if (ES2.Exists(MakeFileTag("ingame_tutorial"))) {
			bIngameTutorialComplete = ES2.Load<bool>(MakeFileTag("ingame_tutorial"));
		} else {
			bIngameTutorialComplete = false;
		}

		if (ES2.Exists(MakeFileTag("skill_tutorial"))) {
			bSkillTutorialComplete = ES2.Load<bool>(MakeFileTag("skill_tutorial"));
		} else {
			bSkillTutorialComplete = false;
		}

		// 업적
		if (ES2.Exists(MakeFileTag("upgrade"))) {
			// Saved lists and arrays replace the InitData versions entirely, including the default
			// BOOTS item set in Init.
			equipUpgrade = ES2.LoadArray<int>(MakeFileTag("upgrade"));
		}
		if (ES2.Exists(MakeFileTag("equip_item_list"))) {
			equipItemList = ES2.LoadList<int>(MakeFileTag("equip_item_list"));
		}
		if (ES2.Exists(MakeFileTag("blow_away_enemies_count"))) {
			mBlowAwayEnemies = ES2.Load<int>(MakeFileTag("blow_away_enemies_count"));
		}

		if (ES2.Exists(MakeFileTag("continue_play_day"))) {
			continuePlayCountByDay = ES2.Load<int>(MakeFileTag("continue_play_day"));
		}

		// 스킬
		equipSkillList = ES2.LoadList<int>(MakeFileTag("equip_skill_list"));
	}

	public bool IsFirstStart()
	{
		return bFirstStart;
	}

	public void SetFirstStartEnd()
	{
		bFirstStart = false;
		ES2.Save(bFirstStart, MakeFileTag("first_start"));
	}

	public bool IsIngameTutorialComplete()
	{
		return bIngameTutorialComplete;
	}

	public bool IsSkillTutorialComplete()
	{
		return bSkillTutorialComplete;
	}

	public void IngameTutorialComplete()
	{
		bIngameTutorialComplete = true;
		ES2.Save(bIngameTutorialComplete, MakeFileTag("ingame_tutorial"));
	}

	public void SkillTutorialComplete()
	{
		bSkillTutorialComplete = true;
		ES2.Save(bSkillTutorialComplete, MakeFileTag("skill_tutorial"));
	}
	
   public void PerfectSave()
	{
		ES2.Save(userExp, MakeFileTag("user_exp"));
		ES2.Save(userScore, MakeFileTag("user_score"));		
		ES2.Save(userCoin, MakeFileTag("user_coin"));	
		ES2.Save(equipSkillList, MakeFileTag("equip_skill_list"));
		Debug.Log("user_info save ok");
	}
	
	public void OptionSave()
	{
		ES2.Save(seVolume, MakeFileTag("se_volume"));	
		ES2.Save(bgmVolume, MakeFileTag("bgm_volume"));	
		ES2.Save(language, MakeFileTag("language"));	
	}

	// 부가 아이템  	

	bool[] extraItemEquip;
	int mBlowAwayEnemies = 0;

	public void SetExtraItem(ExtraItemPanel.EXTRAITEM index, bool bApply)
	{
		if (extraItemEquip == null) {
			Debug.Log("extraitemEquip is null!");
			return;
		}

		extraItemEquip[(int)index] = bApply;
	}

	public bool GetExtraItem(ExtraItemPanel.EXTRAITEM index)
	{
		return extraItemEquip[(int)index];
	}
	
	public void ClearExtraItem()
	{
		// Resets every extra item slot to unequipped; extraItemEquip must already be allocated, as
		// InitData does.
		for (int i = 0; i < (int)ExtraItemPanel.EXTRAITEM.MAX_COUNT; i++) {
			extraItemEquip[i] = false;
		}
	}
		
	// 출석 체크보상
	public bool IsDailyBonus()
	{		
		// Compares the day of the month of the last saved play time with today's. A different day,
		// or the same day number at least 3 days later, grants the bonus, and only then are the
		// play time and the streak saved.
		if (ES2.Exists(MakeFileTag("lastest_play_time"))) {
			long playTime = ES2.Load<long>(MakeFileTag("lastest_play_time"));
			this.lastPlayDateTime = new DateTime(playTime);
			
			int lastDay = this.lastPlayDateTime.ToLocalTime().Day;
			int nowDay = DateTime.UtcNow.ToLocalTime().Day;
			
			Debug.Log(lastDay);
			Debug.Log(nowDay);

			// A saved time in the future gives a negative span, and the method returns false
			// without saving anything.
			TimeSpan span = DateTime.UtcNow - this.lastPlayDateTime;
			// cheting
			if (span.TotalDays < 0) {
				Debug.Log("time cheating");
				return false;
			}

		int dayGap = Mathf.Abs(nowDay - lastDay);
			if (lastDay != nowDay) {
				bDailyPlay = true;
			} else {
				if (dayGap == 0 && span.TotalDays >= 3) {
					bDailyPlay = true;
				} else { 
					bDailyPlay = false;
				}
			}

			if (bDailyPlay) {
				// The streak continues when the day number moved by 1 within 2 days, or jumped by
				// 3 or more within 2 days, as at a month end (31 to 1 gives a gap of 30); any
				// other gap resets it to 1.
				bool bPlay = false;

				// 3일 이상
				if (dayGap == 1 && span.TotalDays < 2) {
					bPlay = true;
				} else if (dayGap >= 3 && span.TotalDays < 2) {
					bPlay = true;
				}

				if (bPlay) {
					continuePlayCountByDay ++;
				} else {
					continuePlayCountByDay = 1;
				}
				this.lastPlayDateTime = DateTime.UtcNow;
				ES2.Save(this.lastPlayDateTime.Ticks, MakeFileTag("lastest_play_time"));
				ES2.Save(continuePlayCountByDay, MakeFileTag("continue_play_day"));
			}
		}
		else {
			// //Daily Bonus First Time
			this.lastPlayDateTime = DateTime.UtcNow;
			// First call ever: the current time is stored and the bonus is granted, leaving the
			// streak at its current value.
			ES2.Save(this.lastPlayDateTime.Ticks, MakeFileTag("lastest_play_time"));
			bDailyPlay = true;
		}

		return bDailyPlay;
	}

	public int GetContinueDay()
	{
		return continuePlayCountByDay;
	}

	public void ClearContinueDay()
	{
		continuePlayCountByDay = 1;
		ES2.Save(continuePlayCountByDay, MakeFileTag("continue_play_day"));
	}

	public string MakeFileTag(string _tag)
	{
		// Builds an ES2 path such as troll.user?tag=user_coin, so all values share one file.
		return string.Format("{0}?tag={1}", FILE_NAME, _tag);		  // slot을 사용할 수 없게 되어서
	}	
}
