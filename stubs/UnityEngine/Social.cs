// Stand-in for Unity 4's social API (UnityEngine.Social and UnityEngine.SocialPlatforms): the calls
// are forwarded to the active platform; the default local platform keeps achievements and scores in
// memory for one local user.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    public enum UserState { Online, OnlineAndAway, OnlineAndBusy, Offline, Playing }

    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        UserState state { get; }
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        void LoadFriends(Action<bool> callback);
        IUserProfile[] friends { get; }
        bool authenticated { get; }
        bool underage { get; }
    }

    /// <summary>
    /// Unity's IAchievement also has completed, hidden, lastReportedDate and a ReportProgress
    /// method, but this stub keeps only id and percentCompleted.
    /// </summary>
    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
    }

    public interface IAchievementDescription
    {
        string id { get; set; }
    }

    /// <summary>
    /// Unity's IScore also carries date, formattedValue, rank and a ReportScore method, none of
    /// which exist here.
    /// </summary>
    public interface IScore
    {
        string leaderboardID { get; set; }
        long value { get; set; }
        string userID { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        IAchievement CreateAchievement();
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
        ILeaderboard CreateLeaderboard();
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
        void Authenticate(ILocalUser user, Action<bool> callback);
        void LoadFriends(ILocalUser user, Action<bool> callback);
        void LoadScores(ILeaderboard board, Action<bool> callback);
        bool GetLoading(ILeaderboard board);
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class Achievement : IAchievement
    {
        public string id { get; set; }
        public double percentCompleted { get; set; }
    }

    public class Score : IScore
    {
        public string leaderboardID { get; set; }
        public long value { get; set; }
        public string userID { get; set; }
    }

    public class Leaderboard : ILeaderboard
    {
        public string id { get; set; }
    }

    public class LocalUser : ILocalUser
    {
        private readonly ISocialPlatform m_platform;
        internal bool m_authenticated;

        public LocalUser(ISocialPlatform platform) { m_platform = platform; }

        public void Authenticate(Action<bool> callback) { m_platform.Authenticate(this, callback); }
        public void LoadFriends(Action<bool> callback) { m_platform.LoadFriends(this, callback); }
        public IUserProfile[] friends { get; set; } = new IUserProfile[0];
        public bool authenticated { get { return m_authenticated; } set { m_authenticated = value; } }
        public bool underage { get { return false; } }
        public string userName { get; set; } = "";
        public string id { get; set; } = "";
        public bool isFriend { get { return false; } }
        public UserState state { get { return UserState.Online; } }
        public Texture2D image { get { return null; } }
    }

    /// <summary>The default platform: one local user, achievements and scores kept in memory.</summary>
    public class Local : ISocialPlatform
    {
        private readonly LocalUser m_user;
        public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
        public readonly List<IScore> scores = new List<IScore>();

        public Local() { m_user = new LocalUser(this); }

        public ILocalUser localUser { get { return m_user; } }

        public void Authenticate(ILocalUser user, Action<bool> callback)
        {
            m_user.authenticated = true;
            m_user.userName = Environment.UserName;
            m_user.id = "local-" + SystemInfo.deviceUniqueIdentifier.Substring(0, 8);
            callback?.Invoke(true);
        }

        public void LoadFriends(ILocalUser user, Action<bool> callback) { callback?.Invoke(m_user.authenticated); }
        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) { callback?.Invoke(new IUserProfile[0]); }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (m_user.authenticated)
            {
                achievements.TryGetValue(achievementID, out double old);
                achievements[achievementID] = Math.Max(old, progress);
            }
            callback?.Invoke(m_user.authenticated);
        }

        public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { callback?.Invoke(new IAchievementDescription[0]); }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            List<IAchievement> list = new List<IAchievement>();
            foreach (KeyValuePair<string, double> pair in achievements) list.Add(new Achievement { id = pair.Key, percentCompleted = pair.Value });
            callback?.Invoke(list.ToArray());
        }

        public IAchievement CreateAchievement() { return new Achievement(); }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (m_user.authenticated) scores.Add(new Score { leaderboardID = board, value = score, userID = m_user.id });
            callback?.Invoke(m_user.authenticated);
        }

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback?.Invoke(scores.FindAll(s => s.leaderboardID == leaderboardID).ToArray());
        }

        public ILeaderboard CreateLeaderboard() { return new Leaderboard(); }
        public void ShowAchievementsUI() { Debug.Log("Social: achievements UI"); }
        public void ShowLeaderboardUI() { Debug.Log("Social: leaderboard UI"); }
        public void LoadScores(ILeaderboard board, Action<bool> callback) { callback?.Invoke(true); }
        public bool GetLoading(ILeaderboard board) { return false; }
    }
}

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Social class, this one has no ShowLeaderboardUI, LoadUsers, CreateAchievement
    /// or CreateLeaderboard, so callers reach those through Active.
    /// </summary>
    public static class Social
    {
        private static ISocialPlatform ms_active;

        public static ISocialPlatform Active
        {
            get { return ms_active ?? (ms_active = new SocialPlatforms.Impl.Local()); }
            set { ms_active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }
        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { Active.LoadAchievementDescriptions(callback); }
        public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }
        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { Active.LoadScores(leaderboardID, callback); }
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}
