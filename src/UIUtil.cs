/*
 * Static display helpers and game limits: a level and name label, compound enchant growth, and
 * NGUI color-tagged difference text.
 */
using UnityEngine;
using System.Text;

public class UIUtil 
{
	public static int MAX_SPECIAL_TICKET_COUNT = 10;
	public static int MAX_ENCHANT_LEVEL = 15;	// 강화단계 15단계
	public static int MAX_SOCIAL_TICKET_COUNT = 1000;
	public static int REWARD_ONE_MORE = 10;

	/// <summary>
	/// Only lv and name are used. Example: "5" and "Knight" give "Lv.5 Knight".
	/// </summary>
	public static string GetLevelName(string lv, string name, string id, string uid)
	{
		StringBuilder sb = new StringBuilder();
        sb.Append("Lv.");
        sb.Append(lv);
        sb.Append(" ");
        sb.Append(name);
        return sb.ToString();
	}

	/// <summary>
	/// Returns the rounded growth factor, not a scaled value. Example: rate 10 and 3 steps give
	/// 1.1^3 = 1.331, which rounds to 1.
	/// </summary>
	public static int EnchantValuePer(int rate, int enchantment)
	{
		float rt = ((100 + rate) / 100f);
		int ret = Mathf.RoundToInt(Mathf.Pow(rt, enchantment));

		return ret;
	}

	/// <summary>
	/// Example: start 200, rate 10, 3 steps gives 200 * 1.331 = 266.2, which rounds to 266.
	/// </summary>
	public static int EnchantValue(float start, float rate, int enchantment)
	{
		float rt = ((100 + rate) / 100f);
		int ret = Mathf.RoundToInt(start * Mathf.Pow(rt, enchantment));

		return ret;
	}
	
	/// <summary>
	/// The rate is per thousand. At most 5 enchant steps add to the level; past 5 a percent bonus
	/// of 100 + (2^tm + tm - 1) * weightRate applies. Example: enchant 7 and weightRate 10 give tm
	/// 2, so 100 + 5 * 10 = 150, which is 1.5 times the value.
	/// </summary>
	public static float EnchantSlugValue(float start, float rate, int level, int enchant, float weightRate)
	{
		int userEnchant = Mathf.Min(enchant, 5);	// 맥시멈 5레벨까지 증가
		level = level + userEnchant -1;	// 실질적응 레벨 

		float rt = ( (1000 + rate) / 1000f);
		float hpValue = start * Mathf.Pow(rt, level);
		
		if( enchant > 5)
		{
			int tm = enchant -5; 
			float plusRate = 100.0f + (Mathf.Pow(2, tm )+ (tm-1) )* weightRate ;
			return hpValue *plusRate  * 0.01f ;
		}
		
		return hpValue;
	}

	public int GetTranscendenceValue(int enchant, int value)
	{
		int ret = value;

		return ret;
	}
	
	/// <summary>
	/// Positive values show as yellow "(+n)", negative ones as red "(n)" with their own minus sign,
	/// and zero as empty. Example: 5 gives "[FFFF00](+5)[-]".
	/// </summary>
	public static string GetGapText(int gap)
	{
		if( gap == 0 )
			return string.Empty;
		else if(gap > 0)
		{
            return "[FFFF00](+" + gap.ToString() + ")[-]";
		}
        return "[FF0000](" + gap.ToString() + ")[-]";
	}
	
	/// <summary>
	/// Same format with two decimals, for example -1.5 gives "(-1.50)" in red.
	/// </summary>
	public static string GetGapText(float gap)
	{
	    if( gap == 0 )
	        return string.Empty;
		else if(gap > 0)
		{
            return "[FFFF00](+" + gap.ToString("F2") + ")[-]";
		}
	    return "[FF0000](" + gap.ToString("F2") + ")[-]";
	}
}
