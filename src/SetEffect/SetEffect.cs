/*
 * Computes percentage bonuses to damage, defence and HP from combinations of slugs, using a
 * template method. Update calls UpdateSetEffect, which resets state, walks Count() slots, looks
 * each slug ID up in MSSlugDataTable and passes every slug it finds to DoSomething to build a
 * tally. It then calls UpdateData once, which matches the tally against SlugSetEffectInfoTable
 * rows. Each matched row adds its buff through SetIncreasePercentByBuffType and records its
 * SetIndex. The subclasses differ in what they tally: quality, slug type, the golden flag or set
 * type.
 */
using System.Collections.Generic;
using System.Linq;

namespace SetEffect
{
    public class SlugSetEffect
    {
        public const int BuffType_HP = 1;
        public const int BuffType_Attack = 2;
        public const int BuffType_Defence = 3;
        public const int BuffType_HP_Attack = 4;
        public const int BuffType_HP_Defence = 5;
        public const int BuffType_Attack_Defence = 6;

        /// <summary>
        /// Running totals filled by SetIncreasePercentByBuffType during one pass, reset by
        /// InitBeforeUpdate and copied out by Update.
        /// </summary>
        internal float m_damagePercent = 0.0f;          //배율 (%)
        internal float m_defencePercent = 0.0f;          //배율 (%)
        internal float m_hpPercent = 0.0f;          //배율 (%)

        /// <summary>
        /// Set by Update before each pass so overrides can read which team is being evaluated; it
        /// defaults to -1.
        /// </summary>
        protected int m_teamIndex;
        /// <summary>
        /// SetIndex of every effect applied in the latest pass; it is cleared at the start of each
        /// pass.
        /// </summary>
        private readonly List<int> m_appliedSlugSetIDList = new List<int>();
        /// <summary>
        /// Maps a condition value (quality, slug type or set type) to the number of slugs that have
        /// it; only MissionModeSlugSetEffect clears it on reset.
        /// </summary>
        protected readonly Dictionary<int, int> m_condition_count_map = new Dictionary<int, int>();
        
        /// <summary>
        /// Both properties return the live collections rather than copies, so what callers hold
        /// changes on the next Update.
        /// </summary>
        public virtual List<int>       AppliedSlugSetIDList    { get { return m_appliedSlugSetIDList; } }
        public virtual Dictionary<int, int> Result { get { return m_condition_count_map; } }

        /// <summary>
        /// The outputs are zeroed first so the caller gets 0 on any early return; as written
        /// UpdateSetEffect returns true on every path, so the outputs receive this pass's totals.
        /// </summary>
        public void Update(out float _damagePercent, out float _defencePercent, out float _hpPercent, int _teamIndex = -1)
        {
            m_teamIndex = _teamIndex;

            _damagePercent = 0.0f;
            _defencePercent = 0.0f;
            _hpPercent = 0.0f;

            if (!UpdateSetEffect())
            {
                return;
            }

            _damagePercent = m_damagePercent;
            _defencePercent = m_defencePercent;
            _hpPercent = m_hpPercent;
        }

        /// <summary>
        /// InitBeforeUpdate must run before tallying, or the totals and counts from the previous
        /// pass would accumulate; UpdateData runs once, after every slot is tallied.
        /// </summary>
        private bool UpdateSetEffect()
        {
            InitBeforeUpdate();

            int playerCount = Count();
            for (int i = 0; i < playerCount; ++i)
            {
                int slugID = GetSlugIDByIndex(i);
                // Slots holding -1 and IDs with no table entry are skipped without touching the
                // tally.
                if (slugID == -1)
                {
                    continue;
                }

                MSSlugInfo slugInfo = MSSlugDataTable.Get(slugID);
                if (slugInfo == null)
                {
                    continue;
                }

                DoSomething(slugInfo);
            }

            UpdateData();

            return true;
        }


        internal virtual void InitBeforeUpdate()
        {
            m_damagePercent = 0.0f;
            m_defencePercent = 0.0f;
            m_hpPercent = 0.0f;

            m_appliedSlugSetIDList.Clear();
        }

        /// <summary>
        /// Number of slots UpdateSetEffect walks; the base returns 0, so no slug is visited unless
        /// an override supplies a count.
        /// </summary>
        internal virtual int Count()
        {
            return 0;
        }

        internal virtual int GetSlugIDByIndex(int _index)
        {
            return -1;
        }

        /// <summary>
        /// Called once for each valid slug to build the tally; UpdateData reads that tally
        /// afterwards.
        /// </summary>
        internal virtual void DoSomething(MSSlugInfo _slugInfo)
        {
            
        }

        internal virtual void UpdateData()
        {
            
        }

        protected void AddSlugSetEffect(int _slugSetEffectID)
        {
            m_appliedSlugSetIDList.Add(_slugSetEffectID);
        }

        /// <summary>
        /// Adds the amount to each stat the buff type names, and combined types add the full amount
        /// to both stats. For example, type 4 with 5 adds 5 to HP and 5 to damage. Unknown types
        /// match no case and add nothing, and repeated calls accumulate.
        /// </summary>
        protected void SetIncreasePercentByBuffType(int _buffType, float _buffPercent)
        {
            switch (_buffType)
            {
                case BuffType_HP:
                    {
                        m_hpPercent += _buffPercent;
                        break;
                    }
                case BuffType_Attack:
                    {
                        m_damagePercent += _buffPercent;
                        break;
                    }
                case BuffType_Defence:
                    {
                        m_defencePercent += _buffPercent;
                        break;
                    }
                case BuffType_HP_Attack:
                    {
                        m_hpPercent += _buffPercent;
                        m_damagePercent += _buffPercent;
                        break;
                    }
                case BuffType_HP_Defence:
                    {
                        m_hpPercent += _buffPercent;
                        m_defencePercent += _buffPercent;
                        break;
                    }
                case BuffType_Attack_Defence:
                    {
                        m_damagePercent += _buffPercent;
                        m_defencePercent += _buffPercent;
                        break;
                    }
            }
        }

    }

    /// <summary>
    /// Extends the reset so the tally map is cleared each pass, and adds a helper that prunes the
    /// map.
    /// </summary>
    public class MissionModeSlugSetEffect : SlugSetEffect
    {
        internal override void InitBeforeUpdate()
        {
            base.InitBeforeUpdate();

            m_condition_count_map.Clear();
        }

        internal override int Count()
        {
            return 0;
        }

        internal override int GetSlugIDByIndex(int _index)
        {
            return -1;
        }

        /// <summary>
        /// Leaves only useKey in the map, so {1:2, 3:4} with useKey 3 becomes {3:4}. The keys are
        /// copied to a list first because removing entries from a Dictionary while enumerating its
        /// Keys throws.
        /// </summary>
        protected void RemoveUnusedKeys(int useKey)
        {
            var keyList = m_condition_count_map.Keys.ToList();
            foreach (var currentKey in keyList)
            {
                if (useKey != currentKey)
                {
                    m_condition_count_map.Remove(currentKey);
                }
            }
        }
    }

    /// <summary>
    /// Counts slugs per Quality, then applies at most one table row: the one with the highest
    /// SetIndex among rows whose SlugGrade count reaches SetNeedCount.
    /// </summary>
    public class SlugGradeSetEffect : MissionModeSlugSetEffect
    {
        internal override void DoSomething(MSSlugInfo _slugInfo)
        {
            int count;
            if (m_condition_count_map.TryGetValue(_slugInfo.Quality, out count))
            {
                m_condition_count_map[_slugInfo.Quality] = ++count;
            }
            else
            {
                m_condition_count_map.Add(_slugInfo.Quality, 1);
            }
        }

        internal override void UpdateData()
        {
            // A value of -1 means no row qualified. The third check keeps only strictly higher
            // SetIndex values, so useID ends as the maximum over all grades. For example, counts
            // {2:3} with rows (grade 2, need 2, index 10) and (grade 2, need 4, index 11) leave
            // useID at 10.
            int useID = -1;
            foreach (int grade in m_condition_count_map.Keys)
            {
                int infoCount = SlugSetEffectInfoTable.GetCount();

                for (int i = 0; i < infoCount; i++)
                {
                    SlugSetEffectInfo currentInfo = SlugSetEffectInfoTable.GetInfoByIndex(i);
                    if (currentInfo.SlugGrade != grade)
                    {
                        continue;
                    }

                    if (m_condition_count_map[grade] < currentInfo.SetNeedCount)
                    {
                        continue;
                    }

                    if (currentInfo.SetIndex <= useID)
                    {
                        continue;
                    }

                    useID = currentInfo.SetIndex;
                }
            }

            if (useID == -1)
            {
                return;
            }

            // The winning row is looked up again by ID, and a missing row leaves the totals at
            // zero. Only BuffType1 and BuffAmount1 are applied, and the map is then pruned to the
            // winning grade, so Result shows only that grade's count.
            SlugSetEffectInfo setEffectInfo = SlugSetEffectInfoTable.GetInfoByID(useID);
            if (setEffectInfo == null)
            {
                return;
            }

            SetIncreasePercentByBuffType(setEffectInfo.BuffType1, setEffectInfo.BuffAmount1);
            AddSlugSetEffect(setEffectInfo.SetIndex);
            RemoveUnusedKeys(setEffectInfo.SlugGrade);
        }
    }

    /// <summary>
    /// Applies the same single-winner selection as the grade variant, but the tally is keyed by
    /// SlugType.
    /// </summary>
    public class SlugAttackTypeSetEffect : MissionModeSlugSetEffect
    {
        internal override void DoSomething(MSSlugInfo _slugInfo)
        {
            int count;
            if (m_condition_count_map.TryGetValue(_slugInfo.SlugType, out count))
            {
                m_condition_count_map[_slugInfo.SlugType] = ++count;
            }
            else
            {
                m_condition_count_map.Add(_slugInfo.SlugType, 1);
            }
        }

        internal override void UpdateData()
        {
            int useID = -1;
            foreach (int slugType in m_condition_count_map.Keys)
            {
                int infoCount = SlugSetEffectInfoTable.GetCount();

                for (int i = 0; i < infoCount; i++)
                {
                    SlugSetEffectInfo currentInfo = SlugSetEffectInfoTable.GetInfoByIndex(i);
                    if (currentInfo.SlugType != slugType)
                    {
                        continue;
                    }

                    if (m_condition_count_map[slugType] < currentInfo.SetNeedCount)
                    {
                        continue;
                    }

                    // Taking the larger SetIndex here gives the same maximum across all slug types
                    // as the skip test in the grade variant.
                    if (useID < currentInfo.SetIndex)
                    {
                        useID = currentInfo.SetIndex;
                    }
                }
            }

            if (useID == -1)
            {
                return;
            }

            SlugSetEffectInfo setEffectInfo = SlugSetEffectInfoTable.GetInfoByID(useID);
            if (setEffectInfo == null)
            {
                return;
            }

            SetIncreasePercentByBuffType(setEffectInfo.BuffType1, setEffectInfo.BuffAmount1);
            AddSlugSetEffect(setEffectInfo.SetIndex);
            // Pruning keeps only the winning slug type in Result.
            RemoveUnusedKeys(setEffectInfo.SlugType);
        }
    }


    /// <summary>
    /// Counts slugs whose GoldenSlug flag is 1 and applies every golden row whose SetNeedCount is
    /// met, so several rows can stack. For example, a count of 3 applies rows needing 2 and 3.
    /// </summary>
    public class GoldenSlugSetEffect : MissionModeSlugSetEffect
    {
        /// <summary>
        /// Reset each pass by InitBeforeUpdate; this class uses it instead of the tally map, which
        /// stays empty.
        /// </summary>
        private int m_goldenSlugCount = 0;

        internal override void InitBeforeUpdate()
        {
            base.InitBeforeUpdate();

            m_goldenSlugCount = 0;
        }

        internal override void DoSomething(MSSlugInfo _slugInfo)
        {
            if (_slugInfo.GoldenSlug == 1)
            {
                ++m_goldenSlugCount;
            }
        }

        internal override void UpdateData()
        {
            int infoCount = SlugSetEffectInfoTable.GetCount();

            for (int i = 0; i < infoCount; i++)
            {
                SlugSetEffectInfo currentInfo = SlugSetEffectInfoTable.GetInfoByIndex(i);
                if (currentInfo.GoldenSlug != 1)
                {
                    continue;
                }

                if (m_goldenSlugCount < currentInfo.SetNeedCount)
                {
                    continue;
                }

                SetIncreasePercentByBuffType(currentInfo.BuffType1, currentInfo.BuffAmount1);
                AddSlugSetEffect(currentInfo.SetIndex);
            }
        }
    }

    /// <summary>
    /// Counts slugs per nonzero SetType and applies every table row that lists enough of the set
    /// types present in its SetType1 to SetType10 columns.
    /// </summary>
    public class SlugSetTypeSetEffect : MissionModeSlugSetEffect
    {
        internal override void DoSomething(MSSlugInfo _slugInfo)
        {
            // Set type 0 is never tallied, so it can never count toward a row.
            if (_slugInfo.SetType == 0)
            {
                return;
            }

            int count;
            if (m_condition_count_map.TryGetValue(_slugInfo.SetType, out count))
            {
                m_condition_count_map[_slugInfo.SetType] = ++count;
            }
            else
            {
                m_condition_count_map.Add(_slugInfo.SetType, 1);
            }
        }

        internal override void UpdateData()
        {
            int infoCount = SlugSetEffectInfoTable.GetCount();

            for (int i = 0; i < infoCount; i++)
            {
                SlugSetEffectInfo currentInfo = SlugSetEffectInfoTable.GetInfoByIndex(i);

                // Counts distinct set types found in this row, not slugs, so two slugs of one set
                // type count once. For example, the map {5:2, 7:1} and a row listing 5 and 7 with
                // SetNeedCount 2 give 2, and that row applies.
                int CountNeed = 0;
                foreach (int slugType in m_condition_count_map.Keys)
                {
                    if (currentInfo.SetType1 != slugType &&
                        currentInfo.SetType2 != slugType &&
                        currentInfo.SetType3 != slugType &&
                        currentInfo.SetType4 != slugType &&
                        currentInfo.SetType5 != slugType &&
                        currentInfo.SetType6 != slugType &&
                        currentInfo.SetType7 != slugType &&
                        currentInfo.SetType8 != slugType &&
                        currentInfo.SetType9 != slugType &&
                        currentInfo.SetType10 != slugType)
                    {
                        continue;
                    }

                    CountNeed++;
                }

                // A row whose SetNeedCount is 0 or less passes this test even when none of its set
                // types are present.
                if (CountNeed < currentInfo.SetNeedCount)
                {
                    continue;
                }

                SetIncreasePercentByBuffType(currentInfo.BuffType1, currentInfo.BuffAmount1);
                AddSlugSetEffect(currentInfo.SetIndex);
            }
        }
    }
}
