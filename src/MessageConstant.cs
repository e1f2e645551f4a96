/// <summary>
/// UI, Slug, Monster, Boss에서 사용되는 전역 메시지 상수 값
/// 클래스에서 SendMessage의 인자로 사용된다.
/// </summary>
public class MessageConstant
{
    // Slug
    public const string SlugChange = "OnSlugChange";

    /// <summary>
    /// Each value is a method name. Unity's SendMessage invokes the method with exactly that name
    /// on every MonoBehaviour of the target GameObject, so a receiver must match the string value,
    /// not the constant's identifier. Because these are const, the strings are copied into each
    /// calling assembly at compile time.
    /// </summary>
    public const string ShowHPBar = "ShowHPBar";
    public const string ShowShadow = "ShowShadow";
    /// <summary>
    /// Show and Hide go out under separate names, so a receiver handles each one only if it
    /// declares a method with that exact name.
    /// </summary>
    public const string HideHPBar = "HideHPBar";
    public const string HideShadow = "HideShadow";

    // Monster
    public const string EnemyDie = "EnemyDie";

    // Game
    public const string SlugChangeCount = "SlugChangeCount";
    /// <summary>
    /// SlugChangeCount and SkillUseCount carry no On prefix, so their receiving methods carry none
    /// either.
    /// </summary>
    public const string SkillUseCount = "SkillUseCount";
    public const string CarMoveStop = "CarMoveStop";
    public const string MissionStart = "MissionStart";
    public const string OnMissionStartAnimCompleted = "OnMissionStartAnimCompleted";
    /// <summary>
    /// MissionClear and MissionFailed are distinct names; a component reacting to both outcomes
    /// needs a method for each.
    /// </summary>
    public const string MissionClear = "MissionClear";
    public const string MissionFailed = "MissionFailed";
    public const string MissionIntegral = "MissionIntegral"; // 미션 점수 적산 시 호출되는 메시지
    public const string OnEndPlayerAppearance = "OnEndPlayerAppearance";
    public const string InGameSystemMessage = "InGameSystemMessage";
    /// <summary>
    /// The _WithString variant is its own method name, separate from InGameSystemMessage, and a
    /// receiver must declare whichever one the sender uses.
    /// </summary>
    public const string InGameSystemMessage_WithString = "InGameSystemMessage_WithString";
    
    // GameManager에서 호출되는 메시지 사용을 중지하고, 새롭게 추가된 메시지를 사용하도록 조치
    public const string OnStageLoadedExceptHeroSlugs = "OnStageLoadedExceptHeroSlugs";
    /// <summary>
    /// OnStageLoaded and OnStageLoadedExceptHeroSlugs are different strings, so a handler for one
    /// is never called for the other.
    /// </summary>
    public const string OnStageLoaded = "OnStageLoaded";
    public const string OnEndDialogue = "OnEndDialogue";
    public const string OnHideLoadingUI = "OnHideLoadingUI";
    
    public const string OnStageClear = "OnStageClear";

    public const string OnSlugDied = "OnSlugDied";
    public const string OnDied = "OnDied";        // 몬스터가 죽었을 때
    /// <summary>
    /// OnDied and OnMonsterDied carry the same note but are distinct method names; a receiver
    /// answers only the one it declares.
    /// </summary>
    public const string OnMonsterDied = "OnMonsterDied";        // 몬스터가 죽었을 때
    public const string OnPVPUnitDied = "OnPVPUnitDied";       // PVP 상대편 유닛 중에서 첫 번째로 죽은 유닛이 발생했을 때.
        
    public const string OnSkillDamageBlock = "OnSkillDamageBlock";
    /// <summary>
    /// OnSkillDamageBlock and OnCustomDamageBlock are names separate from the passive DamageBlock
    /// and DamageBlockHp further down.
    /// </summary>
    public const string OnCustomDamageBlock = "OnCustomDamageBlock";
    public const string OnFireSkill = "OnFireSkill";
    public const string OnReserveSkill = "OnReserveSkill";

    public const string WaveReady = "WaveReady";
    /// <summary>
    /// WaveReady and WaveSpawn reach different methods, so preparing and spawning a wave are
    /// handled apart.
    /// </summary>
    public const string WaveSpawn = "WaveSpawn";
    public const string OnFire = "OnFire";

    public const string OnTowerOut = "OnTowerOut";

    public const string OnPrisonerReleased = "OnPrisonerReleased";
    public const string OnBonusBoxCompensation = "OnBonusBoxCompensation";

    public const string OnInviteFriend = "OnInviteFriend";
    public const string OnSendSocialPoint = "OnSendSocialPoint";

    public const string OnTimeOver = "OnTimeOver";
    public const string OnTimeAttackMode = "OnTimeAttackMode";

    public const string OnOpenSectorEnemyCount = "OnOpenSectorEnemyCount";

    public const string OnCloseDoorLeft = "OnCloseDoorLeft";
    public const string OnCloseDoorMiddle = "OnCloseDoorMiddle";

    // Powerups
    public const string AllPowerUp = "OnAllPowerUp";
    /// <summary>
    /// AllDefenceUp's value adds an On prefix, so the receiving method must be named
    /// OnAllDefenceUp.
    /// </summary>
    public const string AllDefenceUp = "OnAllDefenceUp";    
    /// <summary>
    /// AllHPUp's value is OnSlugHPUp, which shares little wording with the identifier; a receiver
    /// needs a method named OnSlugHPUp.
    /// </summary>
    public const string AllHPUp = "OnSlugHPUp";
    public const string TickAllHPUp = "TickAllHPUp";
    public const string BloodFrenzy = "BloodFrenzy";
    public const string UltimateHunt = "UltimateHunt";
    public const string HighEnergyArmor = "HighEnergyArmor";
    public const string DebuffFrost = "DebuffFrost";
    public const string HPUp = "HPUp";
    /// <summary>
    /// PowerUp and DefenceUp send OnPowerUp and OnDefenceUp, while HPUp and CriticalUp send their
    /// bare names.
    /// </summary>
    public const string PowerUp = "OnPowerUp";
    public const string CriticalUp = "CriticalUp";
    public const string CriticalUpWithOutTime = "CriticalUpWithOutTime";        // 쿨타임 없는 크리티컬업
    public const string CriticalBack = "CriticalBack"; //크리티컬 공격력 적용돌린다.
    public const string DefenceUp = "OnDefenceUp";
    public const string AliveModePowerUp = "AliveModePowerUp";
    public const string DamageBonusInit = "DamageBonusInit";

    // Passive
    public const string PassiveHPUp = "PassiveHPUp";
    public const string PassiveWeapon = "PassiveWeapon";
    public const string PassiveBullet = "PassiveBullet";
    /// <summary>
    /// PassiveBulletOpen and PassiveBulletClose are method names separate from PassiveBullet above,
    /// and each needs its own handler.
    /// </summary>
    public const string PassiveBulletOpen = "PassiveBulletOpen";
    public const string PassiveBulletClose = "PassiveBulletClose";   
    public const string DamageBlock = "DamageBlock";
    public const string DamageBlockHp = "DamageBlockHp";
    public const string PassiveDamageBreaksOpen = "PassiveDamageBreaksOpen";
    public const string PassiveSpider = "PassiveSpider";
    
    /// <summary>
    /// TimeZero sends OnTimeZero, whereas AllTimeZero below sends its bare name, so the two reach
    /// differently named methods.
    /// </summary>
    public const string TimeZero = "OnTimeZero";
    
    // Skill
    public const string MicroWave = "MicroWave";
    
    // Monster
    public const string AllTimeZero = "AllTimeZero";
    
    // Slug
    public const string AntiDebuff = "AntiDebuff";  //해독제, 원액
    public const string OnFinishStun = "OnFinishStun";

    public const string BuffIcon = "BuffIcon";

    // pvp
    public const string PVPReady = "PVPReady";
    public const string PvpPauseAttack = "PvpPauseAttack"; //공격중지
    /// <summary>
    /// This is the counterpart name to PvpPauseAttack; a receiver declares both methods to handle
    /// both pausing and resuming.
    /// </summary>
    public const string PvpResumeAttack = "PvpResumeAttack";
    public const string PvpGameOver = "PvpGameOver";
    public const string PvpFailed = "PvpFailed";
    public const string PvpStart = "PvpStart";
    public const string PvpSlugMoveBack = "PvpSlugMoveBack";

    // AliveMode
    public const string AliveModeEnemyCount = "AliveModeEnemyCount";
    public const string NextStageStart = "NextStageStart";
    public const string EnemyDieScore = "EnemyDieScore";
    public const string EnemyAllDie = "EnemyAllDie";
    public const string AliveDebuff = "AliveDebuff";
    public const string AliveSpawnPrison = "AliveSpawnPrison"; // 생존 모드 포로 생성
    public const string AliveReleasePrisoner = "AliveReleasePrisoner"; // 생존 모드 포로 구출
    
    // 엔드 리스 모드
    public const string Immune = "Immune";         // 면역 상태.
    public const string EndBuff = "EndBuff";   // 면역 상태 종료.
    public const string AliveModeStart = "AliveModeStart";
    public const string SurvivalDataLoad = "SurvivalDataLoad";

    // Daily Mode
    public const string DailyModeStart = "DailyModeStart";

    public const string ForceMove = "ForceMove";
    public const string CameraIn = "CameraIn";
    public const string CameraOut = "CameraOut";

    public const string OnMSGameObjectEnable = "OnMSGameObjectEnable";
    /// <summary>
    /// OnMSGameObjectEnable and OnMSGameObjectDisable form a pair of names, and a listener declares
    /// each method it needs.
    /// </summary>
    public const string OnMSGameObjectDisable = "OnMSGameObjectDisable";

    public const string OnUpdateSlugSetEffect = "OnUpdateSlugSetEffect";

    public const string OnEventOpen = "OnEventOpen";
    public const string OnWebClose = "OnWebClose";
    /// <summary>
    /// OnEventOpen and OnEventClose pair up, while OnWebClose is a separate name.
    /// </summary>
    public const string OnEventClose = "OnEventClose";

    public const string OnOpenUIPopup = "OnOpenUIPopup";
    /// <summary>
    /// Opening and closing a popup go out as two names, so a receiver that tracks popups declares
    /// both.
    /// </summary>
    public const string OnCloseUIPopup = "OnCloseUIPopup";

	public const string SkipTutorial = "SkipTutorial";
    /// <summary>
    /// StartNextTutorial and StartNextSubTutorial below are distinct names, as is
    /// OnUITutorialStepStart.
    /// </summary>
    public const string StartNextTutorial = "StartNextTutorial";
    public const string HideTutorial = "HideTutorial";
    public const string OnCompleted_Enchant = "OnCompleted_Enchant";

    public const string StartNextSubTutorial = "StartNextSubTutorial";
    public const string OnClick_SpeechBubble = "OnClick_SpeechBubble";

    public const string OnUITutorialStepStart = "OnUITutorialStepStart";

    public const string OnStageStepMissionCompleted = "OnStageStepMissionCompleted";        // OnStageStepMissionCompleted 대체,    Reactor.InvokeReceiver -> OnComplete, OnComplete -> Notify, Notify -> OnStageStepMissionCompleted

    public const string OnDespawn = "OnDespawn";

    public const string NextSectorEnable = "NextSectorEnable";      // 섹터 정화
    public const string MidBossAppear = "MidBossAppear";

    public const string BossStart = "BossStart";    //보스 시작시 슬러그 강제로 날리기
    public const string BossShow = "BossShow";

    public const string ShowBossWarning = "ShowBossWarning";        // 보스 경고

    // 슬러가 출격할 때 필요한 메시지
    public const string OnSlugFloodAttackCountChanged = "OnSlugFloodAttackCountChanged";
    /// <summary>
    /// These values match their identifiers letter for letter, including the spelling Attck, which
    /// the receiving methods must share.
    /// </summary>
    public const string OnStartSlugFloodAttck = "OnStartSlugFloodAttck";
    public const string OnStopSlugFloodAttck = "OnStopSlugFloodAttck";

   // 게임 내부에서 카메라 컨트롤 하는 매니저 
   public const string CameraControllerInit = "CameraControllerInit"; 


    // 반지하. 아이템창.
    public const string OnNewItemAdded ="OnNewItemAdded";
    /// <summary>
    /// Added, removed and cleared are three method names; a receiver of the item list reacts only
    /// to those it declares.
    /// </summary>
    public const string OnNewItemRemoved ="OnNewItemRemoved";
    public const string OnNewItemCleared ="OnNewItemCleared";

    public const string GoLobby="GoLobby";

    public const string OnStartLift = "OnStartLift";
    public const string OnFinishLift = "OnFinishLift";
    public const string OnTriggerType4 = "OnTriggerType4";

    // UI카메라 활성화 우선순위가 필요한 경우에만 메시지를 보내서 활성화. 
    public const string EnableUICamera = "EnableUICamera";

    //레벨 업
    public const string LevelUpAccount = "LevelUpAccount";
    public const string OnSlugLevelMax = "OnSlugLevelMax";

    public const string OnShowUpGachaResult = "OnShowUpGachaResult";    // Gacha일 때만 슬러그가 계속 등장할 수 있도록

    /// <summary>
    /// The value is spelled Recieve, and the receiving method must use that same spelling.
    /// </summary>
    public const string OnRecieveItemFromMessageBox = "OnRecieveItemFromMessageBox"; // 우편함 받기 완료.

    public const string OnCurTutorialEnd = "OnCurTutorialEnd";

    public const string RewardQuest = "RewardQuest";

    public const string KakaoLogin = "KakaoLogin";

    public const string PauseSlug = "PauseSlug"; //슬러그 일시정지

    public const string EventPackage = "EventPackage"; // 패키지 도움말에서 패키지 팝업 오픈  
    public const string EventGacha = "EventGacha"; // 가챠 도움말에서 가챠 팝업 오픈  
    public const string EventJewel = "EventJewel"; // 재화 교환에서 상점 팝업 오픈  

    public const string OnPressed_LeftButton = "OnPressed_LeftButton";
    public const string OnPressed_RightButton = "OnPressed_RightButton";
    public const string OnPressed_JumpButton = "OnPressed_JumpButton";

    /// <summary>
    /// gameSpeed starts in lower case; SendMessage matches by exact name, so a receiver must be
    /// named gameSpeed and not GameSpeed.
    /// </summary>
    public const string gameSpeed = "gameSpeed";
    public const string ReconnectNetwork = "ReconnectNetwork";
    public const string OnActiveSlugClick = "OnActiveSlugClick";
    public const string OnChangeSlug = "OnChangeSlug"; // 다른 슬러그 으로변경.
    public const string OnServerItemClick = "OnServerItemClick";

    //Login
    public const string LoginToConnectServer = "LoginToConnectServer"; //서버 리스트 가져오기
    public const string LoginToLoginServer = "LoginToLoginServer"; //로그인 서버로 로그인
    public const string LoginOnEnterGame = "LoginOnEnterGame"; //로그인 서버로 게임 시작
    public const string ReConnectToServer = "ReConnectToServer"; //재접속 시도

    //Login
    public const string LoginToPlatformSuccess = "LoginToPlatformSuccess"; // 로그인 성공.


    //CreateUser
    public const string CreateUser = "CreateUser";
    /// <summary>
    /// Name, head and head-frame changes go out as separate messages, and
    /// ChangeUserHeadFrameSelected is a name of its own apart from ChangeUserHeadFrame.
    /// </summary>
    public const string ChangeUserName = "ChangeUserName";
    public const string ChangeUserHead = "ChangeUserHead";
    public const string ChangeUserHeadFrame = "ChangeUserHeadFrame";
    public const string ChangeUserHeadFrameSelected = "ChangeUserHeadFrameSelected";


    public const string MoneyInfoUpdate = "MoneyInfoUpdate"; // 재화 정보 업데이트
   

    //bag
    public const string OnTabItemClick = "OnTabItemClick"; // 选中对应的背包Tab的时候发过来的
    public const string OnExpandBagCapacity = "OnExpandBagCapacity"; // 背包容量扩展
    public const string OnUseBagProp = "OnUseBagProp"; // 背包使用道具
    public const string OnEquipmentGetOn = "OnEquipmentGetOn"; // 在背包里装备装备
    public const string OnEquipmentGetOff = "OnEquipmentGetOff"; // 将装备脱下来
    public const string OnAutoChangeEquip = "OnAutoChangeEquip";//自动脱下装备
    public const string OnBagHeroUpdate = "OnBagHeroUpdate"; // 背包是选中英雄Tab时，更新英雄信息
    public const string OnBagSlugUpdate = "OnBagSlugUpdate"; // 背包是选中角色Tab时，更新角色信息
    public const string OnBagHeroPiecesUpdate = "OnBagHeroPiecesUpdate"; // 背包是选中英雄Tab时，更新英雄碎片信息
    public const string OnBagSlugPiecesUpdate = "OnBagSlugPiecesUpdate"; // 背包是选中角色Tab时，更新角色碎片信息
    public const string OnBagItemsUpdate = "OnBagItemsUpdate"; // 背包是选中道具是，更新道具信息
    /// <summary>
    /// OnBagItemSell and OnBagItemSellout have the same note but are different method names.
    /// </summary>
    public const string OnBagItemSell = "OnBagItemSell"; // 点击出售钱
    public const string OnBagItemDecompose = "OnBagItemDecompose"; // 点击分解
    public const string OnBagItemStrength = "OnBagItemStrength"; // 点击强化
    public const string OnBagItemRefine = "OnBagItemRefine"; // 点击精炼
    public const string BagItemStrengthSuccess = "BagItemStrengthSuccess";  // 强化技能升级成功
    public const string BagItemRefineSuccess = "BagItemRefineSuccess"; // 精炼升级成功
    public const string OnBagItemSellout = "OnBagItemSellout"; // 点击出售钱
    public const string OnEquiItemUnLoadSuccess="OnEquiItemUnLoadSuccess"; // 脱装备

    /// <summary>
    /// OnBagItemSellSuccess is a third name, distinct from both OnBagItemSell and OnBagItemSellout.
    /// </summary>
    public const string OnBagItemSellSuccess="OnBagItemSellSuccess"; //出售物品清除出售物品的详情关闭发光效果等；

    public const string OnEquipAutoStrength = "OnEquipAutoStrength"; // 当前装备一键强化
    public const string OnHeroPromption="OnHeroPromption"; //英雄升阶
    public const string OnEquipmentPromption="OnEquipmentPromption"; //装备升阶
    public const string OnEquipmentPromptionSuccess="OnEquipmentPromptionSuccess"; //装备升阶成功
    /// ///////////////////////bagend;
    
    /// ////////////
    /// /////////////heroSlug
    public const string HeroSlugUpdateLevel = "HeroSlugUpdateLevel";//英雄升级
    public const string HeroSlugBreakThrough = "HeroSlugBreakThrough";//英雄突破
    public const string HeroSlugGetTalent = "HeroSlugGetTalent";// 英雄天赋领取
    public const string HeroSlugCompound = "HeroSlugCompound";//英雄合成
    public const string HeroSlugBuyTalentPoints = "HeroSlugBuyTalentPoints";//英雄天赋点购买，现在是重置；
    public const string HeroSlugRoleInfoUI = "HeroSlugRoleInfoUI";//英雄角色信息UI
    public const string HeroSlugSkillData = "HeroSlugSkillData";//技能/超载升级
    public const string HeroSlugSkillLevelUp = "HeroSlugSkillLevelUp";//英雄技能升级
    public const string HeroSlugSkillChange = "HeroSlugSkillChange";//英雄技能改变
    /// //////////////
    //////////////////////battle队伍
    public const string BattleTeamAdd = "BattleTeamAdd";//添加
    public const string BattleTeamAdjust = "BattleTeamAdjust";//调整
    public const string BattleTeamDelete = "BattleTeamDelete";//删除
    public const string BattleTeamChangeName = "BattleTeamChangeName";//队伍改名字
    public const string BattleTeamTeamsUpdate = "BattleTeamTeamsUpdate";//队伍列表更新
    /////////////////////
    
    /////////////shop
    public const string ShopGetCommonGoods = "ShopGetCommonGoods";//请求获取商品列表数据-通用
    public const string ShopGetEquipmentGoods = "ShopGetEquipmentGoods";//请求获取商品列表数据-装备
    public const string ShopGetSlugGoods = "ShopGetSlugGoods";//请求获取商品列表数据-英雄
    public const string ShopGetHonourGoods = "ShopGetHonourGoods";//请求获取商品列表数据-荣誉
    public const string ShopBuyGoods = "ShopBuyGoods";//购买商品
    /// <summary>
    /// The value, ShopGetEnergyOrSpiritInfo, contains Or, which the identifier leaves out;
    /// receivers must use the value.
    /// </summary>
    public const string ShopGetEnergySpiritInfo ="ShopGetEnergyOrSpiritInfo";//返回能量商城或者精灵商城的商品
    public const string ShopToExchangeGold = "ShopToExchangeGold";// 能量兑换
    public const string ShopPanelRefresh = "ShopPanelRefresh";//请求刷新面板
    public const string OnDecomposeListClose = "OnDecomposeListClose";//关闭选择物品分解即分解成能量的那个界面
    public const string OnDecomposeFinish = "OnDecomposeFinish";//分解成能量/完成
    ////////shop///
    //////累计登陆
    public const string OnCounterClick = "OnCounterClick";
    //////task
    public const string TaskGetInfos = "TaskGetInfos";//获取任务列表
    public const string TaskGetAward = "TaskGetAward";//领取任务null
    public const string TaskGetIntegralAward = "TaskGetIntegralAward";//领取积分奖励
    //lottery
    public const string OnLotteryClick = "OnLotteryClick";
    public const string InitLotteryInfo = "InitLotteryInfo";
    public const string UpdateLotteryInfo = "UpdateLotteryInfo";
    public const string ShowLotteryReward = "ShowLotteryReward";
    ////friends..
    //// 更新好友列表
    public const string updateFriendList = "updateFriendList";
    //// 更新好友体力状态
    public const string updateFriendSpiritState = "updateFriendSpiritState";
    //// 更新好友列表中的好友是否在线
    public const string updateFriendLineState = "updateFriendLineState";


    /// <summary>
    /// The three email responses and UpdateEmailListUi are four separate names, so list, read and
    /// receive results each need their own handler.
    /// </summary>
    public const string GetEmailListResponse = "GetEmailListResponse";
    public const string ReadEmailResponse = "ReadEmailResponse";
    public  const string ReceiveEmailResponse = "ReceiveEmailResponse";
    public const string UpdateEmailListUi = "UpdateEmailListUi";

    public const string RechargeOpenPanel = "RechargeOpenPanel"; // 打开充值面板

    public const string RechargePay = "RechargePay"; // 充值购买

    public const string FirstRechargePanel = "FirstRechargePanel"; // 首冲面板
    public const string GetFirstRechargeAward = "GetFirstRechargeAward"; //获取首冲奖励

    public const string VIPOpenPanel = "VIPOpenPanel"; //打开VIP面板
    public const string VIPBuyGift = "VIPBuyGift"; //购买VIP等级礼包
    //Instance
    public const string OnEnterInstance = "OnEnterInstance";
    public const string OnInstanceClear = "OnInstanceClear";
    public const string OnInstanceGetStarReward = "OnInstanceGetStarReward";
    public const string MissionStarReward = "MissionStarReward";
    public const string OnResetInstanceChallengeCount = "OnResetInstanceChallengeCount";
    /// <summary>
    /// The value keeps the spelling Respose, and the receiver must match it exactly.
    /// </summary>
    public const string ResposeBattleData = "ResposeBattleData";

    //SweepUI
    public const string OnInstanceSweep = "OnInstanceSweep";
    /// <summary>
    /// OnInstanceChallengeCountReset is a name distinct from OnResetInstanceChallengeCount above,
    /// although both mention resetting the count.
    /// </summary>
    public const string OnInstanceChallengeCountReset = "OnInstanceChallengeCountReset";

    //Collection
    public const string GetCollectionInfoList = "GetCollectionInfoList";
    public const string GetCollectionRewards = "GetCollectionRewards";

    //Daily Dungeon
    public const string DailyEnterResponse = "DailyEnterResponse";
    public const string DailyFinishResponse = "DailyFinishResponse";
    /// <summary>
    /// The identifier ends in Ui but the value ends in UI, so a receiver must be named
    /// UpdateDailyUI.
    /// </summary>
    public const string UpdateDailyUi = "UpdateDailyUI";
    // VIP
    public const string OnVIPLevelUp = "OnVIPLevelUp";
    
    //Arena
    public const string ArenaOpenPanel = "ArenaOpenPanel";
    /// <summary>
    /// Each arena name goes out separately, and ArenaPanelRefresh is distinct from ShopPanelRefresh
    /// above.
    /// </summary>
    public const string ArenaAdjustFormation = "ArenaAdjustFormation";
    public const string ArenaFightRecord = "ArenaFightRecord";
    public const string ArenaChallenge = "ArenaChallenge";
    public const string ArenaChallengeResult = "ArenaChallengeResult";
    public const string ArenaChangeChallengeList = "ArenaChangeChallengeList";
    public const string ArenaPanelRefresh = "ArenaPanelRefresh";
}
