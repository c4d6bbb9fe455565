/*
 * Wraps Unity's static Social API in one object that picks and activates a platform, signs in,
 * reads friends, and forwards score and achievement calls. The constructor only records whether
 * Facebook was asked for. initialize installs the matching platform as Social.Active, and every
 * later call goes through it. The usual order is construct, initialize, authenticate, and then
 * bootstrap_backend_player once the callback reports true, because it reads the friend list that
 * authenticate loads.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class SocialBackend 
{
	/// <summary>
	/// Set while a sign-in request is in flight, so a second authenticate call in that window
	/// returns at once.
	/// </summary>
	bool authenticating										= false;
	bool is_facebook										= false;
	
	/// <summary>
	/// Only the Facebook name is checked here; any other string falls through to the device-based
	/// choice in initialize.
	/// </summary>
	public SocialBackend( string platform )
	{
		if( platform == game_be.social_platform.facebook )
		{
			is_facebook							= true;
		}
	}

	public string platform_name {get; set;}
	public bool authenticated 
	{
		get 
		{
			return UnityEngine.Social.localUser.authenticated;
		}
	}
	
	public UnityEngine.SocialPlatforms.ISocialPlatform social_platform
	{
		get
		{
			return UnityEngine.Social.Active;
		}
	}
	
	/// <summary>
	/// Must run before any other call because it sets Social.Active. The platform_name it assigns
	/// later decides which cast logout and achievement_progress use.
	/// </summary>
	public void initialize()
	{
		if( is_facebook )
		{
			facebook_social_platform.Activate();
			platform_name							= game_be.social_platform.facebook;
		}
		else if( SystemInfo.deviceModel.StartsWith("Amazon") )
		{
			Debug.Log("Have to implement Amazon GameCircle.");
			platform_name							= game_be.social_platform.gamecircle;
		}
		else
		{
			
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			GooglePlayGames.PlayGamesPlatform.Activate();
			platform_name							= game_be.social_platform.googleplay;
		} 
	}
 
	/// <summary>
	/// When already signed in or mid sign-in, this returns without ever invoking callback. On
	/// success the callback is handed to LoadFriends, so the caller hears true only after the
	/// friend load has also finished, and the value it gets is that load's result.
	/// </summary>
	public void authenticate(System.Action<bool> callback)
	{
		if (authenticating || authenticated)
		{
			return;
		}
	    authenticating	= true;
		
	    UnityEngine.Social.localUser.Authenticate((bool success) => { 
   	    	authenticating = false;	 		
			if (success)
			{
				//We are authenticated, load our achievements
				UnityEngine.Social.LoadAchievements(null);
				
			    UnityEngine.Social.localUser.LoadFriends(callback);
			}
			else
			{
			    Debug.Log("Could not authenticate.");
				if (callback != null) callback(false);
			}
		});
	}
	
	/// <summary>
	/// Fills the given player in place and returns the same instance. It appends to player.friends
	/// without clearing it, so a second call on one object adds every friend again.
	/// </summary>
	public backend_player bootstrap_backend_player( backend_player player )
	{
		player.full_name							= UnityEngine.Social.localUser.userName;
		player.social_id							= UnityEngine.Social.localUser.id;
		player.social_platform						= this.platform_name;
		
		//walk friends
		for ( int i = 0; i < UnityEngine.Social.localUser.friends.Length; i++ )
		{
			backend_player friend				= new backend_player();
			friend.full_name					= UnityEngine.Social.localUser.friends[i].userName;
			friend.social_id					= UnityEngine.Social.localUser.friends[i].id;
			friend.social_platform				= this.platform_name;
			
			player.friends.Add(friend);
		}
		
		return player;
	}
	
	public void get_scores( string leaderboard_id, System.Action<IScore[]> callback )
	{
        UnityEngine.Social.LoadScores( leaderboard_id, callback );
	}
	
	public void submit_score( int score, string leaderboard_id, System.Action<bool> callback )
	{
		UnityEngine.Social.ReportScore( score, leaderboard_id, callback );
	}
		
	public void show_native_achievement_ui()
	{
		UnityEngine.Social.ShowAchievementsUI();
	}
	
	public void get_achievements_descriptions( System.Action<IAchievementDescription[]> callback )
	{
		UnityEngine.Social.LoadAchievementDescriptions( callback );
	}
	
	public void get_achievements( System.Action<IAchievement[]> callback )
	{
		UnityEngine.Social.LoadAchievements( callback );
	}
	
	/// <summary>
	/// An unlock is sent as a progress report of 100.0 percent; when not signed in, it returns
	/// without invoking callback.
	/// </summary>
	public void achievement_unlocked(string achievement_id, System.Action<bool> callback )
	{
		if ( authenticated == false) return;                
        UnityEngine.Social.ReportProgress(achievement_id, 100.0, callback);
	}
	
	string ios_ach_achievement_id						= "";
	int ios_ach_steps									= 0;
	System.Action<bool> ios_ach_callback				= null;
	int ios_ach_total_steps								= -1;
	
	void ios_progrss_hack_callback( UnityEngine.SocialPlatforms.IAchievement[] achievements )
	{
		//enum the achievements to see if it exists
		for( int i = 0; i < achievements.Length; i++ )
		{
			if( achievements[i].id == ios_ach_achievement_id )
			{
				//report progress
				UnityEngine.SocialPlatforms.IAchievement ach	= achievements[i];
				double p										= ach.percentCompleted;
				
				p												+= (ios_ach_steps * 100) / ios_ach_total_steps;
				
        		UnityEngine.Social.ReportProgress(ios_ach_achievement_id, p, ios_ach_callback);
				
				break;
			}
		}
	}
	
	/// <summary>
	/// Only Google Play receives the increment, through a cast of Social.Active. On any other
	/// platform, or when not signed in, nothing is sent and callback is not called.
	/// </summary>
	public void achievement_progress(string achievement_id, int steps, System.Action<bool> callback, int total_steps = 0)
	{
		if (authenticated == false) return;
		
		if( platform_name == game_be.social_platform.googleplay )
		{
			((GooglePlayGames.PlayGamesPlatform)UnityEngine.Social.Active).IncrementAchievement(achievement_id, steps, callback);
		}
	}
	
	public void logout()
	{
		if( is_facebook )
		{
			((facebook_social_platform)UnityEngine.Social.Active).SignOut();
		}
		else if( platform_name == game_be.social_platform.googleplay )
		{
			((GooglePlayGames.PlayGamesPlatform)UnityEngine.Social.Active).SignOut();
		}
	}	
}
