// Stand-in for the Google Play Games plug-in for Unity (GooglePlayGames.PlayGamesPlatform, an
// ISocialPlatform). No Google account exists here: the local user authenticates as one local
// player with no friends; achievements, increments and scores are kept in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        private static PlayGamesPlatform s_instance;

        private readonly PlayGamesLocalUser m_local_user;
        private readonly Dictionary<string, double> m_progress = new Dictionary<string, double>();
        private readonly Dictionary<string, int> m_steps = new Dictionary<string, int>();
        private readonly Dictionary<string, long> m_scores = new Dictionary<string, long>();

        private PlayGamesPlatform()
        {
            m_local_user = new PlayGamesLocalUser(this);
        }

        public static bool DebugLogEnabled { get; set; }

        private static PlayGamesPlatform Instance
        {
            get
            {
                if (s_instance == null)
                    s_instance = new PlayGamesPlatform();
                return s_instance;
            }
        }

        public static PlayGamesPlatform Activate()
        {
            log("Activating PlayGamesPlatform.");
            Social.Active = Instance;
            return Instance;
        }

        private static void log(string message)
        {
            if (DebugLogEnabled)
                Debug.Log(" *** [Play Games Plugin] " + message);
        }

        public ILocalUser localUser
        {
            get { return m_local_user; }
        }

        public void Authenticate(ILocalUser unused, Action<bool> callback)
        {
            m_local_user.Authenticate(callback);
        }

        internal void authenticate(Action<bool> callback)
        {
            m_local_user.m_authenticated = true;
            log("Authenticated as " + m_local_user.userName + " (" + m_local_user.id + ").");
            if (callback != null)
                callback(true);
        }

        public void SignOut()
        {
            m_local_user.m_authenticated = false;
            log("Signed out.");
        }

        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            List<IUserProfile> users = new List<IUserProfile>();
            // Only the local player's own id finds a profile here, whereas the plug-in also loads
            // other players' profiles from Google's servers.
            if (m_local_user.authenticated && userIDs != null)
                foreach (string id in userIDs)
                    if (id == m_local_user.id)
                        users.Add(m_local_user);
            if (callback != null)
                callback(users.ToArray());
        }

        public void LoadFriends(ILocalUser user, Action<bool> callback)
        {
            if (callback != null)
                callback(m_local_user.authenticated);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!m_local_user.authenticated)
            {
                log("ReportProgress can only be called after authentication.");
                if (callback != null)
                    callback(false);
                return;
            }
            double old;
            if (!m_progress.TryGetValue(achievementID, out old) || progress > old)
                m_progress[achievementID] = progress;
            log("ReportProgress " + achievementID + " " + progress);
            if (callback != null)
                callback(true);
        }

        public void IncrementAchievement(string achievementID, int steps, Action<bool> callback)
        {
            if (!m_local_user.authenticated)
            {
                log("IncrementAchievement can only be called after authentication.");
                if (callback != null)
                    callback(false);
                return;
            }
            int old;
            m_steps.TryGetValue(achievementID, out old);
            m_steps[achievementID] = old + steps;
            // The steps are only added up, and percentCompleted stays as it was (0 for a new id),
            // so increments never unlock anything here. Play Games unlocks an incremental
            // achievement once its steps reach the total.
            if (!m_progress.ContainsKey(achievementID))
                m_progress[achievementID] = 0.0;
            log("IncrementAchievement " + achievementID + " by " + steps);
            if (callback != null)
                callback(true);
        }

        public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
        {
            // No achievement is defined here, so there is nothing to describe.
            if (callback != null)
                callback(new IAchievementDescription[0]);
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            List<IAchievement> list = new List<IAchievement>();
            foreach (KeyValuePair<string, double> p in m_progress)
            {
                Achievement a = new Achievement();
                a.id = p.Key;
                a.percentCompleted = p.Value;
                list.Add(a);
            }
            if (callback != null)
                callback(list.ToArray());
        }

        public IAchievement CreateAchievement()
        {
            return new Achievement();
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!m_local_user.authenticated)
            {
                log("ReportScore can only be called after authentication.");
                if (callback != null)
                    callback(false);
                return;
            }
            long old;
            // A higher score always replaces the kept one, as on a board where more is better,
            // whereas Play Games leaderboards can also be set so that lower scores rank first.
            if (!m_scores.TryGetValue(board, out old) || score > old)
                m_scores[board] = score;
            log("ReportScore " + score + " to " + board);
            if (callback != null)
                callback(true);
        }

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            List<IScore> list = new List<IScore>();
            long score;
            // At most one score comes back here, the local player's best, whereas the plug-in
            // loads a page of scores from many players.
            if (m_local_user.authenticated && m_scores.TryGetValue(leaderboardID, out score))
            {
                Score s = new Score();
                s.leaderboardID = leaderboardID;
                s.value = score;
                s.userID = m_local_user.id;
                list.Add(s);
            }
            if (callback != null)
                callback(list.ToArray());
        }

        public ILeaderboard CreateLeaderboard()
        {
            log("CreateLeaderboard is not supported. Returning null.");
            return null;
        }

        public void LoadScores(ILeaderboard board, Action<bool> callback)
        {
            log("LoadScores(ILeaderboard) is not supported.");
            if (callback != null)
                callback(false);
        }

        public bool GetLoading(ILeaderboard board)
        {
            return false;
        }

        public void ShowAchievementsUI()
        {
            // No achievements screen opens here, and the line is logged only when DebugLogEnabled
            // is set, whereas the plug-in shows Google's achievements UI. ShowLeaderboardUI below
            // behaves the same way.
            log("ShowAchievementsUI: " + m_progress.Count + " achievements.");
        }

        public void ShowLeaderboardUI()
        {
            log("ShowLeaderboardUI: " + m_scores.Count + " leaderboards.");
        }

        // ---- Test hooks: not part of the Google Play Games plug-in ----

        /// <summary>The steps IncrementAchievement added up for this achievement (0 if none).</summary>
        public static int TestGetIncrementSteps(string achievementID)
        {
            int steps;
            Instance.m_steps.TryGetValue(achievementID, out steps);
            return steps;
        }

        /// <summary>Signed out, no achievements, increments or scores kept.</summary>
        public static void TestReset()
        {
            Instance.m_local_user.m_authenticated = false;
            Instance.m_progress.Clear();
            Instance.m_steps.Clear();
            Instance.m_scores.Clear();
        }
    }

    internal class PlayGamesLocalUser : ILocalUser
    {
        private readonly PlayGamesPlatform m_platform;
        internal bool m_authenticated;

        internal PlayGamesLocalUser(PlayGamesPlatform platform)
        {
            m_platform = platform;
        }

        public void Authenticate(Action<bool> callback)
        {
            m_platform.authenticate(callback);
        }

        public void LoadFriends(Action<bool> callback)
        {
            m_platform.LoadFriends(this, callback);
        }

        public IUserProfile[] friends
        {
            get { return new IUserProfile[0]; }
        }

        public bool authenticated
        {
            get { return m_authenticated; }
        }

        public bool underage
        {
            get { return false; }
        }

        public string userName
        {
            get { return m_authenticated ? "Local Player" : ""; }
        }

        public string id
        {
            get { return m_authenticated ? "local-player" : ""; }
        }

        public bool isFriend
        {
            get { return false; }
        }

        public UserState state
        {
            get { return m_authenticated ? UserState.Online : UserState.Offline; }
        }

        public Texture2D image
        {
            get { return null; }
        }
    }
}
