/*
 * Stores a timestamp as tick text in PlayerPrefs under KeyName and tells whether the calendar day
 * has changed since then.
 */
using System;
using UnityEngine;

public class PeriodChecker {
    public string KeyName;

    public PeriodChecker(string keyName = null) {
        KeyName = keyName;
    }


    public void SaveNow() {
        var now = DateTime.Now;
        PlayerPrefs.SetString(KeyName, now.Ticks.ToString());
        PlayerPrefs.Save();
    }

    public void Save(DateTime day) {
        PlayerPrefs.SetString(KeyName, day.Ticks.ToString());
        PlayerPrefs.Save();
    }

    public void DeleteKey() {
        PlayerPrefs.DeleteKey(KeyName);
        PlayerPrefs.Save();
    }

    public bool IsOverTime {
        get {
            var lastTime = PlayerPrefs.GetString(KeyName, "0");
            // A missing key reads as "0" and counts as over time; otherwise only a later local
            // date counts, so saving at 23:59 and checking at 00:01 gives true.
            if (lastTime == "0") return true;
            var lastDay = new DateTime(long.Parse(lastTime));
            return DateTime.Now.Date > lastDay.Date;
        }
    }
}
