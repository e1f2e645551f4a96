/*
 * Three boss-attack UI components: an empty default, a detail panel showing a join count plus
 * either a ranking or an escape time, and an info panel with the boss name, HP bar and HP number.
 * Each Awake fills its fields by looking up child objects by name, so the hierarchy's names must
 * match.
 */
using UnityEngine;

public class UIGameBossAttackDefault : MonoBehaviour
{
    public UIGameBossAttackDefault() { }
}


public class UIGameBossAttackDetail : MonoBehaviour
{
    public UILabel JoinLabel;

    public UILabel RankingAndTimeLabel;

    public GameObject RankingObject;

    public GameObject EscapeTimeObject;



    void Awake()
    {
        Transform t;
        t = GComponentUtil.FindChildDeep(transform, "Time");

        if (t)
        {
            EscapeTimeObject = t.gameObject;
        }

        t = GComponentUtil.FindChildDeep(transform, "Ranking");

        if (t)
        {
            RankingObject = t.gameObject;
        }

        JoinLabel = GComponentUtil.FindChildDeep<UILabel>(transform, "JoinCountLabel");
        // One label shows either the ranking or the escape time. For that reason SetRanking hides
        // the time object and SetEscape hides the ranking object.
        RankingAndTimeLabel = GComponentUtil.FindChildDeep<UILabel>(transform, "EscapeTimeLabel");
    }

    public void SetRanking(int joinCount, int maxCount, string ranking)
    {
        if (JoinLabel)
        {
            // For example, 3 joined out of 10 shows "3/10".
            JoinLabel.text = joinCount + "/" + maxCount;
        }

        if (RankingAndTimeLabel)
        {
            RankingAndTimeLabel.text = ranking;
        }

        if (EscapeTimeObject)
        {
            EscapeTimeObject.SetActive(false);
        }
    }

    public void SetEscape(int joinCount, int maxCount, int escapeTime)
    {
        if (JoinLabel)
        {
            JoinLabel.text = joinCount + "/" + maxCount;
        }

        if (RankingAndTimeLabel)
        {
            RankingAndTimeLabel.text = UIBossMode.GetBossEscapeTime(escapeTime);
        }

        if (RankingObject)
        {
           RankingObject.SetActive(false);
        }
    }
}


public class UIGameBossAttackInfo : MonoBehaviour
{
    public UILabel BossName;

    public UISlider BossHPSlider;

    public ChargeNumber Number;

    void Awake()
    {
        // The HP number starts at 0 until SetInfo supplies a value.
        Number = GComponentUtil.FindChildDeep<ChargeNumber>(transform, "HpLabel");
        if (Number)
        {
            Number.Value = 0;
        }

        BossName = GComponentUtil.FindChildDeep<UILabel>(transform, "BossNameLable");

        BossHPSlider = GComponentUtil.FindChildDeep<UISlider>(transform, "Progress Bar");
    }


    public void SetInfo(string name, int currentHP, int maxHP)
    {
        if (BossHPSlider)
        {
            // Zero HP empties the bar and hides it. Otherwise the bar shows HP as a fraction of
            // max, so 250 of 1000 gives 0.25 at full alpha.
            if (currentHP == 0)
            {
                BossHPSlider.value = 0;
                BossHPSlider.alpha = 0;
            }
            else
            {
                BossHPSlider.alpha = 1;
                BossHPSlider.value = (float)currentHP / (float)maxHP;
            }
        }

        if (Number != null)
        {
            Number.Value = currentHP;
        }

        if (BossName)
            BossName.text = name;
    }
}
