/*
 * Adapts the regular slug set effects to PVP data. Each concrete subclass wraps one non-PVP effect
 * and forwards initialization, per-slug processing, results and applied set IDs to it. The slug
 * count and the per-index slug IDs come from two delegates that the caller assigns. After the
 * wrapped effect updates, its three percentages are copied into this object and both delegates are
 * cleared, so they must be assigned again before every update. The enemy grade effect instead
 * reads the enemy team straight from PvpInfoManager.
 */
using System;
using System.Collections.Generic;

namespace SetEffect
{
    /// <summary>
    /// PVP용 슬러그 세트 효과 추상 클래스
    /// SlugSetEffect를 멤버로 가진다.
    /// PVP 데이터로 업데이트하기 위해 사용
    /// </summary>
    public abstract class PvpModeSlugSetEffect : SlugSetEffect
    {
        public Func<int> PvpSlugCount = null;
        public Func<int, int> GetPvpSlugIDByIndex = null;

        /// <summary>
        /// Wrapped effect, set by each subclass constructor. While it is null, every forwarding
        /// member returns null or does nothing.
        /// </summary>
        protected SlugSetEffect m_slugSetEffect = null;

        public override List<int> AppliedSlugSetIDList     { get { return m_slugSetEffect == null ? null : m_slugSetEffect.AppliedSlugSetIDList; } }
        public override Dictionary<int, int> Result        { get { return m_slugSetEffect == null ? null : m_slugSetEffect.Result; } }

        internal override void InitBeforeUpdate()
        {
            if (m_slugSetEffect != null)
            {
                m_slugSetEffect.InitBeforeUpdate();
            }
        }

        internal override int Count()
        {
            if (PvpSlugCount != null)
            {
                return PvpSlugCount();
            }

            // With no count delegate the effect sees zero slugs; GetSlugIDByIndex likewise returns
            // -1 without its delegate.
            return 0;
        }

        internal override int GetSlugIDByIndex(int _index)
        {
            if (GetPvpSlugIDByIndex != null)
            {
                return GetPvpSlugIDByIndex(_index);
            }

            return -1;
        }

        internal override void DoSomething(MSSlugInfo _slugInfo)
        {
            if (m_slugSetEffect != null)
            {
                m_slugSetEffect.DoSomething(_slugInfo);
            }
        }

        internal override void UpdateData()
        {
            if (m_slugSetEffect == null)
            {
                return;
            }

            m_slugSetEffect.UpdateData();
            // The wrapped effect's percentages are copied so that callers reading this object see
            // the PVP result.
            m_damagePercent     = m_slugSetEffect.m_damagePercent;
            m_defencePercent    = m_slugSetEffect.m_defencePercent;
            m_hpPercent         = m_slugSetEffect.m_hpPercent;

            // Because the delegates are cleared here, a later update that doesn't reassign them
            // sees a count of 0.
            PvpSlugCount        = null;
            GetPvpSlugIDByIndex = null;
        }
    }


    /// <summary>
    /// PVP용 SlugGradeSetEffect
    /// </summary>
    public class PVPSlugGradeSetEffect : PvpModeSlugSetEffect
    {
        public PVPSlugGradeSetEffect()
            : base()
        {
            m_slugSetEffect = new SlugGradeSetEffect();
        }
    }



    /// <summary>
    /// PVP용 SlugAttackTypeSetEffect
    /// </summary>
    public class PVPSlugAttackTypeSetEffect : PvpModeSlugSetEffect
    {
        public PVPSlugAttackTypeSetEffect()
            : base()
        {
            m_slugSetEffect = new SlugAttackTypeSetEffect();
        }
    }



    /// <summary>
    /// PVP용 GoldenSlugSetEffect
    /// </summary>
    public class PVPGoldenSlugSetEffect : PvpModeSlugSetEffect
    {
        public PVPGoldenSlugSetEffect()
            : base()
        {
            m_slugSetEffect = new GoldenSlugSetEffect();
        }
    }



    /// <summary>
    /// PVP용 SlugSetType
    /// </summary>
    public class PVPSlugSetTypeSetEffect : PvpModeSlugSetEffect
    {
        public PVPSlugSetTypeSetEffect()
            : base()
        {
            m_slugSetEffect = new SlugSetTypeSetEffect();
        }
    }

    /// <summary>
    /// PVP용 상대방 SlugGradeSetEffect
    /// </summary>
    public class PVPEnemySlugGradeSetEffect : SlugGradeSetEffect
    {
        public PVPEnemySlugGradeSetEffect()
            : base()
        {
        }

        // 현재 슬러그 세트 효과를 계산할 타겟 슬러그의 수
        internal override int Count()
        {
            // Count and GetSlugIDByIndex both read the enemy team from PvpInfoManager, so this
            // type needs no delegates.
            int cnt = PvpInfoManager.GetInstance.EnemyTeamCout;
            return cnt;
        }

        internal override int GetSlugIDByIndex(int _index)
        {
            return PvpInfoManager.GetInstance.GetEnemySlugInfoByIndex(_index).SlugInfo.configId;
        }

    }
}
