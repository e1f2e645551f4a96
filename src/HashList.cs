using UnityEngine;
using System.Collections.Generic;
using System;
using System.Reflection;

/// <summary>
/// csv로드 및 Serializer
/// </summary>
public class HashList
{
    static List<string> listHashCSV;
    static Dictionary<string, string> dictCSV; // csv파일과 csv라인을 변화시켜줄 컨버터 클래스 파일 명의 Map
    static Dictionary<string, int> ajh;
	
    static HashList()
    {
        listHashCSV = new List<string>();		
		
		/// <summary>
		/// Resouce/DB/에 저장된 csv파일명을 적어준다.
		/// 이름은 static으로 잡히기 때문에
		/// 아래 csv파일과 연관된 Converter 파일은 각각 1개의 파일만 있어야 한다.
		/// 즉, 2개 이상의 새로운 파일로 연결되는 것을 할 수 없다.
		/// 
		/// csv파일에서 폴더가 있는 경우 "폴더명/csv파일명"이런식으로 적어준다
		/// 
		/// 2013.05.24 수정
		/// 코드 가독성 위해 Converter 가 있는것만 csv 파일 등록하고 나머지는 따로 dictCSV 에 따로 넣어 주는 방식으로 변수로 추가함
		/// </summary>			
		// 슬러그
        
        listHashCSV.Add("BasicSlug");
        listHashCSV.Add("MSSkillData");

        Dictionary<string, string> d = new Dictionary<string, string>();        
        // 슬러그 관련 
        d.Add("BasicSlugCraft", "BluePrintInfo");               // 슬러그 설계도 정보
        d.Add("SlugCraftMaterial", "CraftMaterialInfo");        // 설계도 조합에 필요한 제료 정보
        d.Add("SlugLevelUp", "LevelupInfo");                    // 슬러그 레벨업 관련 정보
        d.Add("AcountLevelUp", "AccountLevelupInfo");           // 유저 레벨업 관련 정보

        // 스테이지 관련
        d.Add("Stage_BasicMission", "MissionInfo");             // 스테이지 클리어 조건

        // 슬러그 뽑기
        d.Add("BasicGacha", "GachaInfo");                       // 슬러그 뽑기 플랫폼에 따른 정보
        
        // 인챈트 정보
        d.Add("CharacterEnchant", "EnchantInfo");               // 캐릭터 인챈트 정보
        d.Add("WeaponEquipEnchant", "EnchantWeaponEquipInfo");      // 무기 인챈트 정보

        // 서바이벌 모드
        d.Add("BasicSurvivalModeRoundJump", "SurvivalRoundJumpInfo");     // 서바이벌 모드에 4개의 기본 스테이지 정보
        
		// 도감
        d.Add("IllustratedSlugCraftBook", "IllustratedSlugCraftBook"); // 슬러그 설계도를 모아둔 도감화 정보
		
		// 저절 요새
        d.Add("BasicStageInfo", "BasicStageInfo");  // 저절 요새 스테이지 정보

		// 보스 모드
		d.Add("BasicBossMode", "BossModeInfo");     // 보스 모드 정보

		// 보상 랭킹 보상
        d.Add("RewardRanking", "RewardRangkingInfo");       // 뱅킹 보상정보
		
		// 유료재화 교환소
        d.Add("BasicExchange", "ExchangeInfo");             // 유료재화 교환소 정보

		//  유료 상점
        d.Add("BasicPay", "PayInfo");                       // 유료 상점 정보

		// 상점 (아이템 구매 화면)
        d.Add("BasicItemStore", "EffectItemInfo");          // 아이템 상점, 소울드링크, 무한연사 등 정보

        // 쿠폰
        d.Add("BasicCoupon", "BasicCouponInfo");            // 쿠폰 정보
        
        // 대사
        d.Add("Dialogue", "DialogueInfo");                  // 대사 정보
        
        // 아이템 타입별 정보
        d.Add("ItemType", "ItemTypeInfo");

		// 메세지 정보
        d.Add("StringDB", "StringDBInfo");
        // Both string sheets share one converter.
        d.Add("StringTermDB", "StringDBInfo");

        d.Add("LoadingSlugList", "LoadingSlugList");         // 로딩창 슬러그 정보
        d.Add("SlugFloodAttack", "SlugFloodAttackInfo");
        d.Add("FriendSlugAppear", "UIAppearCutSceneInfo");
		
		// 조합비용 
        d.Add("ComposeCost", "ComposeCostInfo");
        
        // BasicSlug and MSSkillData also appear in the list returned by GetList.
        d.Add("BasicSlug", "MSSlugInfo");
        d.Add("MSHeroData", "MSHeroInfo");
        d.Add("MSObjectData", "MSObjectInfo");
        d.Add("MSNPCData", "MSNPCInfo");
        d.Add("MSSkillData", "MSSkillInfo");
        d.Add("SlugSetEffect", "SlugSetEffectInfo");
        d.Add("SemiBossAppear","UIAppearCutSceneInfo");
        d.Add("WeaponEquipLevelUp", "LevelupInfo");
        d.Add("SlugEnchant", "SlugEnchantInfo");
        d.Add("BasicWeapon", "MSWeaponInfo");
        d.Add("BasicEquip", "MSEquipInfo");
		
		// 캐릭터 컷씬 맵 이벤트 대사
		d.Add("Dialogue_Eri",     "DialogueInfo");
		d.Add("Dialogue_Fio",     "DialogueInfo");
		d.Add("Dialogue_Helton",  "DialogueInfo");
		d.Add("Dialogue_Marco",   "DialogueInfo");
		d.Add("Dialogue_Nikita",  "DialogueInfo");
		d.Add("Dialogue_Tailed",  "DialogueInfo");
		d.Add("Dialogue_Tarma",   "DialogueInfo");
        d.Add("BasicDayOfWeekMission", "DayOfWeekMission");
        d.Add("BasicMedal", "MSMedalInfo");
        d.Add("BasicBadge", "MSBadgeInfo");
        d.Add("PvpAddFireRate", "PvpAddFireRate");
        
        d.Add("PvpOption", "PvpOption");
        
        d.Add("VipJewel", "VipJewel");
        
        d.Add("BasicVipGachaReward", "BasicVipGachaReward");
        
        d.Add("MSHeroCostume", "MSHeroCostume");

        ///<summary>
		/// 아래에 등재되거로 Dicionary에 등재되는 csv파일들은 기본적으로
		/// 클래서 파일이 존재하지 않으므로 아래와 같이 작성하도록 한다.
		/// </summary>
        //타이들
        d.Add("SoundData", "Dummy");     

        d.Add("BasicGachaRewardGroup", "Dummy"); 

        //무기 인챈트
        d.Add("WEEnchant", "Dummy");


        //보상 종류
        d.Add("MoneyRewardType", "Dummy");
        //아이템 등급별 빈도
        d.Add("GradeItemGroup", "Dummy");
        d.Add("RewardAttendance", "Dummy");

        d.Add("SlugRandomLevelUp", "Dummy");

        d.Add("MSLiftData", "Dummy");

        //PVP팀전
        d.Add("BasicPVPTeamBattle", "Dummy");
        d.Add("BasicPVPTeamBattleGrade", "Dummy");

        //금지어 목록
        d.Add("FilterList", "Dummy");
        d.Add("MSCharCenterData", "Dummy");
        
        d.Add("MSSlugWeaponData_PVP", "Dummy");

        d.Add("MySlugChangeAppear", "Dummy");

		//튜토리얼
		d.Add("Tutorial","Dummy");
        
        //말풍선 데이터 추가
        d.Add("SpeechBubble", "Dummy");

        d.Add("EventCoupon", "Dummy");

        //쿠폰, 퀘스트
        d.Add("Quest_DailyWeek", "Dummy");      // 일일, 주간 퀘스트 슬러그 정보
        d.Add("Quest_Chain", "Dummy");          // 체인 퀘스트 슬러그 정보
        d.Add("Quest_DailyWeekDetail", "Dummy"); // 일일, 주간 퀘스트 슬러그 정보 - 상세
        d.Add("Quest_ChainDetail", "Dummy");   //체인 퀘스트 슬러그 정보 - 상세

        d.Add("StageClearRewardItemBox", "Dummy");

        d.Add("SlugStatusExtraction", "Dummy");

        d.Add("BasicEvent", "Dummy");               // 이벤트 정보
		d.Add("BasicSurvivalMode_Reward", "Dummy"); // 서바이벌 라운드 보상
        d.Add("BasicSurvivalMode", "Dummy");        // 서바이벌 라운드 몬스터 정보

        d.Add("MSEnemyWeaponData", "Dummy");        // 적 무기 데이터
		d.Add("Coupon", "Dummy");                   // 쿠폰 저장 데이터

        d.Add("MSSlugWeaponData", "Dummy");         // 슬러그 무기
        d.Add("MSBossData", "Dummy");               // 보스 정보
        //챗 필터
        d.Add("ChatFilter", "Dummy");               //채팅 필터링 목록
		
        dictCSV = d;
    }

    /// <summary>
    /// HascList List 리턴
    /// </summary>	
    public static List<string> GetList()
    {
        return listHashCSV;
    }

    /// <summary>
    ///  csv파일명을 입력받으면 csv파일과 csv라인을 변화시켜줄
    ///  컨버터 클래스 파일 명을 리턴한다.
    /// </summary>	
    public static string GetCSVClassName(string key)
    {
        try
        {            
            // A null key throws ArgumentNullException, which this catch does not handle.
            return dictCSV[key];
        }
        catch (KeyNotFoundException)
        {
            return null;
        }
    }

    /// <summary>
    /// csv key(파일명) : Converter 클래스로 변환해주기
    /// </summary>	
    public static object GetConvertClass(string key, List<string> columns, List<string> rows)
    {        
        object cv = null;

        // Reflection
        Type myType = typeof(HashList);
        // The mapped name must match a public static method of this class taking (columns, rows);
        // a missing method or a "Dummy" mapping leaves the result null.
        string classType = GetCSVClassName(key);

        if (classType != null)
        {
            MethodInfo dynamicMethod = myType.GetMethod(classType);

            if (dynamicMethod != null)
            {
                cv = dynamicMethod.Invoke(null, new object[] { columns, rows });
            }
        }

        return cv;
    }

    private static object checkProperties(Type type, List<string> columns, List<string> rows)
    {
        // Properties with any attribute are left out of the column check.
        PropertyInfo[] myProperties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty | BindingFlags.SetProperty);

        List<PropertyInfo> properies = new List<PropertyInfo>();

        foreach (PropertyInfo p in myProperties)
        {
            object[] csvAttr = p.GetCustomAttributes(typeof(Attribute), true);
            if (csvAttr.Length == 0)
            {
                properies.Add(p);
            }
        }

        // CSV 컬럼과 Converter 변수를 비교한다.

        List<string> rCheck = new List<string>();

        // Assumes at least as many checked properties as columns; fewer makes properies[i] throw.
        int min = columns.Count;        // 컬럼 수

        // 이름 검증
        for (int i = 0; i < min; i++)
        {
            // Columns must match property names position by position, not just by set.
            if (!columns[i].Equals(properies[i].Name))
            {
                rCheck.Add(columns[i]);
            }
        }

        // 이름이 같은 경우 type이 적합한지 검증
        if (rCheck.Count <= 0)
        {
            int rIndex = 0;

            foreach (string s in rows)
            {
                string[] s_val = s.Split(',');

                // 해당 row의 col 수가 일치하는 것만 검증 - 일치하지 않는 Row는 column이 일치하지 않거나 Enter 처리 한 글(줄바꿈이 의도된 글)이다
                if (s_val.Length == min)
                {
                    int enptyCount = 0;   // Empty 라인 연속 검출

                    for (int i = 0; i < min; i++)
                    {
                        try
                        {
                            if (!string.IsNullOrEmpty(s_val[i]))        // 빈 Cell이 아닌 경우에만 검증한다
                            {
                                switch (properies[i].PropertyType.ToString())
                                {
                                    case "System.Boolean":
                                        bool b = Convert.ToBoolean(s_val[i]);
                                        break;
                                    case "System.Int32":
                                        int i32 = Convert.ToInt32(s_val[i]);
                                        break;
                                    case "System.Single":
                                        float f = Convert.ToSingle(s_val[i]);
                                        break;
                                }
                            }
                            else
                            {
                                enptyCount++;           // 값이 없는 경우
                            }
                        }
                        catch (System.Exception)
                        {
                            rCheck.Add(properies[i].Name + " : " + "(" + rIndex + " , " + i + ") =" + s_val[i]);
                        }
                    }

                    // A row with every cell empty is reported as a blank line.
                    if (enptyCount >= min)
                    {
                        rCheck.Add("공백 라인이 포함되어 있습니다.");
                    }
                }
                rIndex++;
            }

            if (rCheck.Count <= 0)
            {
                // Null means the sheet passed; otherwise the list names the mismatched columns or
                // bad cells.
                rCheck = null;
            }
        }

        return rCheck;
    }
}
