// Stand-in for the Facebook SDK for Unity (FB, FBResult, the delegates, Facebook.HttpMethod).
// No Facebook account exists here: Login signs in one local user, FB.API answers "/me/" and
// "/me/friends" from that user (friends empty unless a test adds some) and records score posts,
// and Feed records the post. Callbacks run at once.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
    public enum HttpMethod
    {
        GET,
        POST,
    }
}

public delegate void InitDelegate();
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }
    public string Error { get; private set; }
}

public static class FB
{
    private static bool s_logged_in;
    private static string s_local_id = "local-user";
    private static string s_local_name = "Local User";
    private static readonly List<KeyValuePair<string, string>> s_friends = new List<KeyValuePair<string, string>>();
    private static readonly List<long> s_posted_scores = new List<long>();
    private static readonly List<TestFeedPost> s_feed_posts = new List<TestFeedPost>();

    public static bool IsLoggedIn
    {
        get { return s_logged_in; }
    }

    public static string UserId
    {
        get { return s_logged_in ? s_local_id : ""; }
    }

    public static void Init(InitDelegate onInitComplete)
    {
        Debug.Log("FB: initialised");
        if (onInitComplete != null)
            onInitComplete();
    }

    public static void PublishInstall(FacebookDelegate callback)
    {
        if (callback != null)
            callback(new FBResult("true"));
    }

    public static void Login(string scope, FacebookDelegate callback)
    {
        // Login succeeds at once for any scope and shows no dialog, whereas the SDK's Login opens
        // a login dialog that the player can cancel or refuse.
        s_logged_in = true;
        Debug.Log("FB: logged in as " + s_local_name + " (" + s_local_id + "), scope " + scope);
        if (callback != null)
            callback(new FBResult("{\"is_logged_in\":true,\"user_id\":" + JsonSerializer.Serialize(s_local_id) + "}"));
    }

    public static void Logout()
    {
        s_logged_in = false;
        Debug.Log("FB: logged out");
    }

    public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData)
    {
        // formData is ignored here, so a POST to "/me/scores" must carry its score in the query
        // string, as in "/me/scores?score=120". The SDK sends formData as the request's fields.
        FBResult result = answer(query, method);
        if (callback != null)
            callback(result);
    }

    private static FBResult answer(string query, Facebook.HttpMethod method)
    {
        if (!s_logged_in)
            return new FBResult(null, "An active access token must be used to query information about the current user.");

        string path = query;
        string parameters = "";
        int q = query.IndexOf('?');
        if (q >= 0)
        {
            path = query.Substring(0, q);
            parameters = query.Substring(q + 1);
        }
        path = path.TrimEnd('/');

        if (method == Facebook.HttpMethod.GET && path == "/me")
            return new FBResult(JsonSerializer.Serialize(new Dictionary<string, string> { { "id", s_local_id }, { "name", s_local_name } }));

        if (method == Facebook.HttpMethod.GET && path == "/me/friends")
        {
            List<Dictionary<string, string>> data = new List<Dictionary<string, string>>();
            foreach (KeyValuePair<string, string> f in s_friends)
                data.Add(new Dictionary<string, string> { { "id", f.Key }, { "name", f.Value } });
            return new FBResult(JsonSerializer.Serialize(new Dictionary<string, object> { { "data", data } }));
        }

        if (method == Facebook.HttpMethod.POST && path == "/me/scores")
        {
            foreach (string pair in parameters.Split('&'))
            {
                long score;
                if (pair.StartsWith("score=") && long.TryParse(pair.Substring(6), NumberStyles.Integer, CultureInfo.InvariantCulture, out score))
                {
                    s_posted_scores.Add(score);
                    Debug.Log("FB: score " + score + " posted");
                    return new FBResult("{\"success\":true}");
                }
            }
            return new FBResult(null, "(#100) The parameter score is required");
        }

        return new FBResult(null, "Unsupported request: " + method + " " + query);
    }

    public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
        string picture, string mediaSource, string actionName, string actionLink, string reference,
        Dictionary<string, string[]> properties, FacebookDelegate callback)
    {
        if (!s_logged_in)
        {
            if (callback != null)
                callback(new FBResult(null, "Not logged in."));
            return;
        }

        // mediaSource, actionName, actionLink and properties are not recorded, and no dialog is
        // shown, whereas the SDK's Feed opens a feed dialog in which the player can still cancel
        // the post.
        TestFeedPost post = new TestFeedPost();
        post.ToId = toId;
        post.Link = link;
        post.LinkName = linkName;
        post.LinkCaption = linkCaption;
        post.LinkDescription = linkDescription;
        post.Picture = picture;
        post.Reference = reference;
        s_feed_posts.Add(post);
        Debug.Log("FB: feed post " + link + " \"" + linkName + "\"");

        if (callback != null)
            callback(new FBResult("{\"post_id\":\"" + s_local_id + "_" + s_feed_posts.Count + "\"}"));
    }

    // ---- Test hooks: not part of the Facebook SDK ----

    /// <summary>A post FB.Feed recorded.</summary>
    public class TestFeedPost
    {
        public string ToId;
        public string Link;
        public string LinkName;
        public string LinkCaption;
        public string LinkDescription;
        public string Picture;
        public string Reference;
    }

    /// <summary>The id and name the local user signs in with (default "local-user", "Local User").</summary>
    public static void TestSetLocalUser(string id, string name)
    {
        s_local_id = id;
        s_local_name = name;
    }

    /// <summary>Adds a friend that "/me/friends" lists.</summary>
    public static void TestAddFriend(string id, string name)
    {
        s_friends.Add(new KeyValuePair<string, string>(id, name));
    }

    /// <summary>Scores posted to "/me/scores", oldest first.</summary>
    public static IList<long> TestPostedScores
    {
        get { return s_posted_scores.AsReadOnly(); }
    }

    /// <summary>Posts made through FB.Feed, oldest first.</summary>
    public static IList<TestFeedPost> TestFeedPosts
    {
        get { return s_feed_posts.AsReadOnly(); }
    }

    /// <summary>Logged out, default local user, no friends, nothing recorded.</summary>
    public static void TestReset()
    {
        s_logged_in = false;
        s_local_id = "local-user";
        s_local_name = "Local User";
        s_friends.Clear();
        s_posted_scores.Clear();
        s_feed_posts.Clear();
    }
}
