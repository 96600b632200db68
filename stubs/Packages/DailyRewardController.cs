// Replacement for the daily-reward package's controller: keeps the next reward time in PlayerPrefs
// and computes the time left from the machine's clock; the reward is due when none is stored.
using System;
using System.Globalization;
using UnityEngine;

namespace SgLib
{
    public class DailyRewardController : MonoBehaviour
    {
        const string NextRewardTimeKey = "SgLib_NextRewardTime";
        public static DailyRewardController Instance { get; private set; }
        public bool disable;
        public int minRewardValue = 20;
        public int maxRewardValue = 50;
        public int rewardIntervalHours = 6;
        public int rewardIntervalMinutes;
        public int rewardIntervalSeconds;

        void Awake() => Instance = this;

        public TimeSpan TimeUntilReward
        {
            get
            {
                string stored = PlayerPrefs.GetString(NextRewardTimeKey);
                if (stored == "") return TimeSpan.Zero;
                TimeSpan left = DateTime.Parse(stored, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind) - DateTime.UtcNow;
                return left < TimeSpan.Zero ? TimeSpan.Zero : left;
            }
        }

        public void SetNextRewardTime(int hours, int minutes, int seconds) =>
            PlayerPrefs.SetString(NextRewardTimeKey, (DateTime.UtcNow + new TimeSpan(hours, minutes, seconds)).ToString("o", CultureInfo.InvariantCulture));
    }
}
