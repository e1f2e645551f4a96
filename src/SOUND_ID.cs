using UnityEngine;

/// <summary>
/// Ids run from 0 to 33 without gaps, and LAST equals their count, so an id can index an array of
/// LAST entries. Add new sounds just before LAST and raise LAST by one. The numbers are explicit,
/// so renumbering an existing member changes what any saved integer id refers to.
/// </summary>
public enum SOUND_ID
{
    /// <summary>
    /// BGM -  인게임
    /// </summary>
    bgm_ingame = 0,
    /// <summary>
    /// 나이프 공격.
    /// </summary>
    w_knife_swing = 1,
    /// <summary>
    /// 머신건 공격.
    /// </summary>
    w_shot_g = 2,
    /// <summary>
    /// 리볼버 공격.
    /// </summary>
    w_revolver = 3,
    /// <summary>
    /// 히비 머신건 공격
    /// </summary>
    w_h_machine_g = 4,
    /// <summary>
    /// 진압봉
    /// </summary>
    w_Use_cannon_01 = 5,
    /// <summary>
    /// 수류탄
    /// </summary>
    e_Explosion_03 = 6,
    /// <summary>
    /// 인간타입 남
    /// </summary>
    e_pc_men_death = 7,
    /// <summary>
    /// 인간타입 여
    /// </summary>
    e_pc_women_death = 8,
    /// <summary>
    /// 보스타입
    /// </summary>
    e_death_01 = 9,
    /// <summary>
    /// 최종보스 처치.
    /// </summary>
    e_Dead_Slug = 10,
    /// <summary>
    /// 탄크 파괴
    /// </summary>
    e_Dead_Redtank = 11,
    /// <summary>
    /// 맵 파괴 문
    /// </summary>
    e_Destroy_gate = 12,
    /// <summary>
    /// 맵파괴 박스
    /// </summary>
    e_Destroy_box = 13,
    /// <summary>
    /// 파괴 / 폭발 06
    /// </summary>
    e_Explosion_06 = 14,
    /// <summary>
    /// 파괴 / 폭발 바닥
    /// </summary>
    e_Destroy_floor = 15,
    /// <summary>
    /// 헬리콥터 날아가는 소리
    /// </summary>
    e_Hellicopter = 16,
    /// <summary>
    /// 보이스 뮤직스타트
    /// </summary>
    v_Mission_start = 17,
    /// <summary>
    /// 게임 클리어 됐을때 나는 소리..
    /// </summary>
    e_Mission_clear = 18,
    /// <summary>
    /// 미션실패
    /// </summary>
    e_Mission_failed = 19,
    /// <summary>
    /// 문여는거? 장갑차
    /// </summary>
    e_Open_Armoredcar = 20,
    /// <summary>
    /// 보이스 포로입니다.
    /// </summary>
    v_Prisoner_rescue = 21,
    /// <summary>
    /// 경찰차, 구급차 소리.
    /// </summary>
    e_Siren_01 = 22,
    /// <summary>
    /// 슬러그 올라갔을때. 전시 게임.
    /// </summary>
    e_On_Slug = 23,
    /// <summary>
    /// 보스 탄크 스텝 소리
    /// </summary>
    e_Move_Redtank = 24,
    /// <summary>
    /// 슬러그 이동...
    /// </summary>
    e_slug_move = 25,
    /// <summary>
    /// 파괴 / 폭발 07
    /// </summary>
    e_Explosion_07 = 26,
    /// <summary>
    /// BGM - 로비 타이틀... 화면.
    /// </summary>
    bgm_title = 27,
    /// <summary>
    /// 장착 슬러그 선택. 팝업.
    /// </summary>
    b_slug_selet = 28,
    /// <summary>
    /// 로보 선생.
    /// </summary>
    BG_roby = 29,
    /// <summary>
    /// 슬러그, 출전 편성 팝업..
    /// </summary>
    b_inv = 30,
    /// <summary>
    /// 틱 틱 틱 3번.
    /// </summary>
    b_close_02 = 31,
    /// <summary>
    /// 보스전, 장갑차? 파괴 완료.
    /// </summary>
    b_popup_x = 32,
    /// <summary>
    /// 팝업 - 아이템 팝업이 등장하는 소리.
    /// </summary>
    b_get = 33,
    /// <summary>
    /// 마지막
    /// </summary>
    LAST = 34,
}
