/*
 * Implements Unity's social platform interface on top of the Facebook SDK, so that after Activate
 * every UnityEngine.Social call is served by one shared instance. Sign-in chains FB.Login, a /me
 * request and a parse of the returned profile before the stored callback hears the result. Each
 * asynchronous operation (login, friends, score, timeline) keeps its caller's callback in a single
 * field until the SDK answers. A second request of the same kind before the first returns
 * therefore replaces the earlier callback.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;

public class facebook_social_platform : ISocialPlatform {

	private facebook_local_user m_local_user;
	private string m_user_display_name;
	
    private System.Action<bool> m_login_callback;
	private System.Action<bool> m_friend_callback;
	private System.Action<bool> m_score_callback;
	private System.Action<bool> m_timeline_callback;
	
	private List<facebook_local_user> friends_list = new List<facebook_local_user>();
	
	/// <summary>
	/// The only permission asked for at login.
	/// </summary>
	private string m_fb_permissions = "user_friends";
	
    //Public Code
	public facebook_social_platform()
	{
		// The local user points back at this platform, so its Authenticate and friend calls route
		// here.
		m_local_user = new facebook_local_user( this );
	}
	
	/// <summary>
	/// Activate installs this static instance, not any other object built with the public
	/// constructor.
	/// </summary>
	private static facebook_social_platform sInstance = new facebook_social_platform();
	public static facebook_social_platform Instance {
		get {
				return sInstance;
		}
	}
	
	/// <summary>
	/// Must run before any sign-in through UnityEngine.Social, since those static calls go to
	/// Social.Active.
	/// </summary>
	public static void Activate()
	{
		Debug.Log ("Activating facebook_social_platform.");
		Social.Active = Instance;
		Debug.Log ("facebook_social_platform activated: " + Social.Active);
	}
	
    public void Authenticate(System.Action<bool> callback)
    {
        Authenticate(callback, false);
    }
	
    public void Authenticate(System.Action<bool> callback, bool ignored)
    {
    	// With a session already open, the SDK login is skipped and only /me is requested, so the
    	// callback still reports success only after the profile is read.
    	if ( !FB.IsLoggedIn )
    	{
    		m_login_callback = callback;
    		FB.Login( m_fb_permissions, interal_login_callback );
    	}
    	else
		{
		    m_login_callback = callback;
		    FB.API( "/me/", Facebook.HttpMethod.GET, load_user_callback, null );
		}
    }
	
    /// <summary>
    /// The ILocalUser argument is ignored; the platform's own local user is the one that gets
    /// filled in.
    /// </summary>
    public void Authenticate(ILocalUser unused, System.Action<bool> callback) 
	{
	    Authenticate(callback, false);
	}
	
	/// <summary>
	/// A login error ends the chain with false; otherwise the profile is requested, and
	/// load_user_callback makes the final report.
	/// </summary>
	void interal_login_callback( FBResult result )
	{     	
        if( result.Error != null )
        {
           	Debug.Log ("Facebook login error: " + result.Error );
		           	
		    if ( m_login_callback != null ) 
		    {			    
	        	m_login_callback( false );
			}
			return;
        }
		else
		{    
			FB.API( "/me/", Facebook.HttpMethod.GET, load_user_callback, null );          	
        }   
	}
	
	/// <summary>
	/// The name comes from the JSON name field, but the id comes from FB.UserId. A missing name key
	/// or a non-string value throws inside the try, is logged, and leaves success false. A reply
	/// that doesn't parse to an object also gives false.
	/// </summary>
	void load_user_callback( FBResult result )
	{		
		if( result.Error != null ) 
		{
			Debug.Log( "Facebook load users error: " + result.Error );
			if ( m_login_callback != null )
			{
				m_login_callback( false );
			}
			return;
		}		
		else
		{			
			bool success	= false;
			try
			{
				Dictionary<string, object> dict = Facebook.MiniJSON.Json.Deserialize( result.Text ) as Dictionary<string,object>;	
				if( dict != null )
				{ 
					m_local_user.set_username( (string)dict["name"] );
					m_local_user.set_user_id( FB.UserId );
					success = true;
				}		
			}
			catch( System.Exception e )
			{ 
				Debug.LogError ("Unable to read user data from Facebook.");
				Debug.LogException (e);
			}	
		
			
			if ( m_login_callback != null )
			{
				m_login_callback( success );
			}
		}
	}

    public bool IsAuthenticated()
    {
		return FB.IsLoggedIn;
    }

    public void SignOut()
    {
		FB.Logout();
    }
	
    public void LoadUsers(string[] userIDs, System.Action<IUserProfile[]> callback)
    {
        Debug.LogWarning ("facebook_social_platform.LoadUsers is not implemented.");
		if (callback != null) callback (new IUserProfile[0]);
    }
	
    public string GetUserId()
    {
        if (!IsAuthenticated())
		{
	    	Debug.LogError( "GetUserId() can only be called after authentication." );
            return "";
		} 
        else 
		{
            return m_local_user.id;
        }
    }

    public string GetUserDisplayName()
    {
        if (!IsAuthenticated())
		{
		   	Debug.LogError ("GetUserDisplayName can only be called after authentication.");
            return "";
		} 
        else 
		{
            return m_local_user.userName;
        }
    }
	
    public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
    {
        Debug.LogWarning("ReportProgress is not implemented. Ignoring.");
		if (callback != null) callback(false);
    }
	
    public void IncrementAchievement(string achievementID, int steps, System.Action<bool> callback)
    {
        Debug.LogWarning ("IncrementAchievement is not implemented. Ignoring.");
		if (callback != null) callback (false);
    }
	
    public void LoadAchievementDescriptions( System.Action<IAchievementDescription[]> callback)
    {
        Debug.LogWarning("IncrementAchievement is not implemented. Ignoring.");
		if (callback != null) callback( new IAchievementDescription[0] );
    }
	
    public void LoadAchievements(System.Action<IAchievement[]> callback)
    {
        Debug.LogWarning("facebook_social_platform.LoadAchievements is not implemented.");
		if (callback != null) callback (new IAchievement[0]);
    }
	
    public IAchievement CreateAchievement()
    {
		Debug.LogWarning("facebook_social_platform.LoadAchievements is not implemented.");
        return null;
    }

    /// <summary>
    /// The board id is ignored and the score is posted as a query value, so a score of 1500 becomes
    /// /me/scores?score=1500. When not signed in, the callback hears false at once.
    /// </summary>
    public void ReportScore(long score, string board_id_ignored, System.Action<bool> callback)
    {
		if( IsAuthenticated() == false )
		{
			Debug.LogError( "ReportScore can only be called after authentication." );
			if (callback != null) callback(false);
			return;
		}
		
		m_score_callback = callback;
		FB.API("/me/scores?score=" + score, Facebook.HttpMethod.POST, 
			report_score_callback, null );
    }

	/// <summary>
	/// Success is assumed unless the SDK reports an error.
	/// </summary>
	public void report_score_callback( FBResult result )
	{		
		bool success = true;		
		if( result.Error != null )
		{
			Debug.Log("Unable to repost Facebook score.");
		    Debug.Log (result.Error);
		    success = false;
		} 
		
		if (m_score_callback != null) 
		{
			m_score_callback( success );			
		}
	}

	 
    public void LoadScores(string leaderboardID, System.Action<IScore[]> callback)
    {
    }

    public ILeaderboard CreateLeaderboard() 
	{
		Debug.LogWarning("facebook_social_platform.CreateLeaderboard not implemented. Returning null.");
		return null;
	}

    public void ShowAchievementsUI()
    {
		Debug.LogWarning( "ShowAchievementsUI is not implemented." );
    }

    public void ShowLeaderboardUI()
    {
        Debug.LogWarning ("ShowLeaderboardUI is not implemented.");
    }
	
	public void ShowLeaderboardUI(string lbId)
	{
		Debug.LogWarning ("ShowLeaderboardUI is not implemented.");
	}
	
    /// <summary>
    /// The reply's data array is read as entries that each carry name and id strings.
    /// </summary>
    public void LoadFriends(ILocalUser user_ignored, System.Action<bool> callback)
    {
		if ( IsAuthenticated() == false)
		{
		    Debug.LogError( "LoadFriends can only be called after authentication.");
		    return;
		}
		
		m_friend_callback = callback;
		FB.API( "/me/friends", Facebook.HttpMethod.GET, load_friends_callback, null );
    }
	
    void load_friends_callback( FBResult result )
    {
        if ( result.Error != null )
		{
	    	Debug.Log( "Facebook error loading friends data: " + result.Error );
            if ( m_friend_callback != null ) 
			{
                m_friend_callback ( false );
			}
			return;
		}
		
		bool success	= false;
		try 
		{
			Dictionary <string, object> dict 	= Facebook.MiniJSON.Json.Deserialize( result.Text ) as Dictionary <string, object>;			
            if ( dict != null )
			{
				List <object> friends 	= (List<object>) dict["data"];
				// Every friend list read replaces the previous one, an empty one too.
				if( friends != null )
				{
					friends_list = new List<facebook_local_user>();
				}
				
                for (int i=0; i < friends.Count; ++i) 
				{	
					Dictionary <string, object> friend 	= (Dictionary<string,object>) friends[i];
						
					//user_facebook is a fully initialised object					
					facebook_local_user user_facebook = new facebook_local_user( null, (string)friend["name"], (string)friend["id"] );
					
					// Friends lacking either an id or a name are logged and left out of the cache.
					if (string.IsNullOrEmpty(user_facebook.id) == false && string.IsNullOrEmpty(user_facebook.userName) == false)
					{
					    //Add to our list of friends
					    friends_list.Add( user_facebook );
					}
					else
					{
						Debug.Log("A friend was missing the username and/or facebook ID. Ignoring");
					}
				}
			}
			
			success = true;
		}
		catch( System.Exception e )
		{
			Debug.LogError( "Unable to read friend data from Facebook." );
			Debug.LogException( e );
		}
		
		// The caller's callback runs in its own try, so an exception thrown there is logged here
		// instead of propagating back into the SDK's result handler.
		try 
		{
			if( m_friend_callback != null )
			{
				m_friend_callback( success );
			}
		}
		catch ( System.Exception e )
		{
			Debug.LogError( "Friends callback raised an exception." );
			Debug.LogException( e );
		}
    }
	
    /// <summary>
    /// Returns a fresh array on each call, so resizing it doesn't touch the cache, though its
    /// elements are the cached objects themselves. Before sign-in it returns null.
    /// </summary>
    public IUserProfile[] GetFriends()
    {
		if ( IsAuthenticated() == false) 
		{
	    	Debug.LogError( "GetFriends can only be called after authentication." );
			return null;
		}
	
		IUserProfile[] friends = new IUserProfile[friends_list.Count];
		for (int i=0; i<friends_list.Count; ++i)
		{
		    friends[i] = friends_list[i];
		}
		return friends;     
    }
	
	/// <summary>
	/// The callback is stored before the sign-in check, so both the failure path and
	/// timeline_callback report through it. FB.Feed gets the link and its text and picture fields
	/// from td, with empty strings for the remaining text arguments.
	/// </summary>
	public void post_to_timeline( game_be.timeline_data td, System.Action<bool> callback )
	{
		m_timeline_callback = callback;
		
		if ( IsAuthenticated() == false) 
		{
			Debug.LogError( "post_to_timeline can only be called after authentication." );
			if( m_timeline_callback != null )
			{
				m_timeline_callback( false );
			}
			return;
		}

		FB.Feed(string.Empty, td.link, td.link_name, td.link_caption, td.link_description, td.picture_url, string.Empty, string.Empty, string.Empty, string.Empty, null, timeline_callback);
	}
	
	public void timeline_callback( FBResult result )
	{		
		bool success = true; 
		if( result.Error != null )
		{
			Debug.Log("Unable to post to the Facebook timeline.");
		    Debug.Log (result.Error);
		    success = false;
		}
		
		if (m_timeline_callback != null) 
		{
			m_timeline_callback( success );
		}
	}

    public void LoadScores(ILeaderboard board, System.Action<bool> callback)
    {
		Debug.LogWarning ("facebook_social_platform.LoadScores not implemented.");
		if (callback != null) callback (false);
    }
   
    public bool GetLoading(ILeaderboard board)
    {
		return false;
    }

    /// <summary>
    /// Always the object created in the constructor; sign-in updates its name and id in place.
    /// </summary>
    public ILocalUser localUser
	{
		get 
		{
			return m_local_user;
		}
	}
	
}
