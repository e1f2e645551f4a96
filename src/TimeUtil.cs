using System;
using System.Globalization;
using System.Text;

/// <summary>
/// Server time for the scripts. Times as int are Unix seconds; times as DateTime are the
/// server's wall clock (UTC plus SERVER_TIMEZONE hours). A game day starts dayOffest after
/// midnight, and a week on Monday.
/// </summary>
public class TimeUtil
{
    public static readonly DateTime TIME1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Server clock minus this machine's clock, set by SetServiceTime.
    /// </summary>
    public static TimeSpan timeOffest = TimeSpan.Zero;

    /// <summary>
    /// Time of day at which a new game day begins.
    /// </summary>
    public static TimeSpan dayOffest = TimeSpan.Zero;

    public static int SERVER_TIMEZONE = 8;

    private static string s_dayTemplate = "{0}d";
    private static string s_hourTemplate = "{0}h";
    private static string s_minuteTemplate = "{0}m";

    private static DateTime s_lastCheckDay;
    private static DateTime s_lastCheckWeek;

    /// <summary>
    /// The current game day.
    /// </summary>
    public static DateTime ServerDate
    {
        get { return GameDay(GetNow()); }
    }

    /// <summary>
    /// Templates of the day, hour and minute parts of FormatTime, e.g. "{0}天".
    /// </summary>
    public static void SetTimeTextTemplate(string day, string hour, string minute)
    {
        s_dayTemplate = day;
        s_hourTemplate = hour;
        s_minuteTemplate = minute;
    }

    /// <summary>
    /// Takes the server's Unix time and starts the day and week checks from it.
    /// </summary>
    public static void SetServiceTime(int serverTime)
    {
        timeOffest = TIME1970.AddSeconds(serverTime) - DateTime.UtcNow;
        s_lastCheckDay = ServerDate;
        s_lastCheckWeek = WeekStart(s_lastCheckDay);
    }

    /// <summary>
    /// True once when a new game day has begun since the last check.
    /// </summary>
    public static bool CheckCrossDay()
    {
        DateTime today = ServerDate;
        bool crossed = s_lastCheckDay != default(DateTime) && today != s_lastCheckDay;
        s_lastCheckDay = today;
        return crossed;
    }

    public static bool CheckCrossWeek()
    {
        DateTime week = WeekStart(ServerDate);
        bool crossed = s_lastCheckWeek != default(DateTime) && week != s_lastCheckWeek;
        s_lastCheckWeek = week;
        return crossed;
    }

    /// <summary>
    /// Seconds left until the next game day.
    /// </summary>
    public static int GetDuration()
    {
        return GetNextDayInt() - GetNowInt();
    }

    public static DateTime GetNow()
    {
        return ToServerClock(DateTime.UtcNow + timeOffest);
    }

    public static int GetNowInt()
    {
        return (int)(DateTime.UtcNow + timeOffest - TIME1970).TotalSeconds;
    }

    public static int DateTimeToInt(DateTime time)
    {
        return (int)(DateTimeToMS(time) / 1000);
    }

    public static long DateTimeToMS(DateTime time)
    {
        return (time.AddHours(-SERVER_TIMEZONE).Ticks - TIME1970.Ticks) / TimeSpan.TicksPerMillisecond;
    }

    public static int TimeSpanToInt(TimeSpan span)
    {
        return (int)span.TotalSeconds;
    }

    public static DateTime IntToDataTime(int time)
    {
        return ToServerClock(TIME1970.AddSeconds(time));
    }

    public static TimeSpan IntToTimeSpan(int seconds)
    {
        return TimeSpan.FromSeconds(seconds);
    }

    /// <summary>
    /// Start of the next game day.
    /// </summary>
    public static DateTime GetNextDay()
    {
        return ServerDate.AddDays(1) + dayOffest;
    }

    public static int GetNextDayInt()
    {
        return DateTimeToInt(GetNextDay());
    }

    public static bool IsSameDayByDateTime2(DateTime a, DateTime b)
    {
        return GameDay(a) == GameDay(b);
    }

    public static bool IsSameDayByInt2(int a, int b)
    {
        return IsSameDayByDateTime2(IntToDataTime(a), IntToDataTime(b));
    }

    public static bool IsSameDayByInt(int time)
    {
        return IsSameDayByDateTime(IntToDataTime(time));
    }

    public static bool IsSameDayByDateTime(DateTime time)
    {
        return IsSameDayByDateTime2(time, GetNow());
    }

    public static bool IsSameWeek(int time)
    {
        return WeekStart(GameDay(IntToDataTime(time))) == WeekStart(ServerDate);
    }

    /// <summary>
    /// Seconds as text from the templates, largest part first, with at most maxParts non-zero
    /// parts: 93780 with 2 gives "1d2h". Under a minute gives "0m".
    /// </summary>
    public static string FormatTime(int seconds, int maxParts)
    {
        TimeSpan span = TimeSpan.FromSeconds(Math.Max(0, seconds));
        int[] values = { (int)span.TotalDays, span.Hours, span.Minutes };
        string[] templates = { s_dayTemplate, s_hourTemplate, s_minuteTemplate };

        StringBuilder text = new StringBuilder();
        int parts = 0;
        for (int i = 0; i < values.Length && parts < maxParts; ++i)
        {
            if (values[i] > 0)
            {
                text.AppendFormat(templates[i], values[i]);
                parts++;
            }
        }
        return parts > 0 ? text.ToString() : string.Format(s_minuteTemplate, 0);
    }

    /// <summary>
    /// Seconds as a clock: 3 fields give "01:02:03", 2 give "62:03" (all minutes), 1 gives
    /// the seconds.
    /// </summary>
    public static string FormatTime2(int seconds, int fields)
    {
        seconds = Math.Max(0, seconds);
        if (fields >= 3)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
        }
        if (fields == 2)
        {
            return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
        }
        return string.Format("{0:00}", seconds);
    }

    /// <summary>
    /// "2016-03-01 12:30:00" or "2016-03-01" (server clock) as Unix seconds; 0 if unreadable.
    /// </summary>
    public static int getDateIntFromString(string text)
    {
        DateTime time;
        if (!DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
        {
            return 0;
        }
        return DateTimeToInt(time);
    }

    /// <summary>
    /// "HH:mm:ss" or "HH:mm" as seconds after midnight; 0 if unreadable.
    /// </summary>
    public static int GetHMSIntFormString(string text)
    {
        TimeSpan span;
        if (!TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out span))
        {
            return 0;
        }
        return (int)span.TotalSeconds;
    }

    public static string FormatDateTime(int time)
    {
        return IntToDataTime(time).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
    }

    private static DateTime ToServerClock(DateTime utc)
    {
        return new DateTime(utc.AddHours(SERVER_TIMEZONE).Ticks, DateTimeKind.Unspecified);
    }

    private static DateTime GameDay(DateTime time)
    {
        return (time - dayOffest).Date;
    }

    private static DateTime WeekStart(DateTime day)
    {
        int sinceMonday = ((int)day.DayOfWeek + 6) % 7;
        return day.AddDays(-sinceMonday);
    }
}
