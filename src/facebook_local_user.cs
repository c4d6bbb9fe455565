/*
 * Presents the Facebook user to Unity's social API as a local-user profile. The signed-in user
 * holds the platform and forwards authentication, friend loading and status queries to it. The
 * platform sets the name and id after it reads the profile. Friend profiles are built with a null
 * platform, so on them those forwarding members only log and return null or false.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;


public class facebook_local_user : UnityEngine.SocialPlatforms.IUserProfile, UnityEngine.SocialPlatforms.ILocalUser {		
	
	private facebook_social_platform mPlatform;
	 	
	string m_username;
	string m_id;
	
	internal facebook_local_user( facebook_social_platform plaf, string username = "", string id = "")
	{
		mPlatform = plaf;
		m_username = username;
		m_id = id;
	}
	
	public void Authenticate (System.Action<bool> callback)
	{
		Authenticate (callback, false);
	}
	
	public void Authenticate(System.Action<bool> callback, bool silent)
	{		
		if( mPlatform != null )
		{
			mPlatform.Authenticate(callback, false);
		}
		else
		{
			Debug.Log( "User has a null platform. Nothing to do." );
		}
	}
	
        public void LoadFriends (System.Action<bool> callback)
        {
		if( mPlatform != null ) 
		{
		    mPlatform.LoadFriends( this, callback );
		}
		else
		{
	   		Debug.Log( "User has a null platform. Nothing to do." );
		}
	}
	
        public IUserProfile[] friends
	{
		get 
		{ 
			if( mPlatform != null ) 
			{
	    		return mPlatform.GetFriends();
			}
			else
			{
	    		Debug.Log( "User has a null platform. Nothing to do.");
	    		return null;
			}
	}
	}
	
        public bool authenticated
	{
		get
		{
			if( mPlatform != null )
			{
			    return mPlatform.IsAuthenticated();
			} 
			else
			{
			   	Debug.Log( "User has a null platform. Nothing to do.");
			   	return false;
			}
		}
	}

	/// <summary>
	/// Called by the platform once the /me profile has been read; the id setter below works the
	/// same way.
	/// </summary>
	public void set_username(string name)
	{
		m_username	= name;
	}
	
	public void set_user_id( string id )
	{
		m_id = id;
	}
        /// <summary>
        /// Fixed answers: underage and isFriend are always true, state is always Online, and image
        /// is always null.
        /// </summary>
        public bool underage 
	{ 
		get
		{
			return true;
		}
	}
        public string userName
	{ 
		get
		{ 
			return m_username; 
		}
	}
        public string id
	{ 
		get
		{ 
			return m_id;  
		}
	}
        public bool isFriend
	{ 
		get
		{ 
			return true; 
		}
	}
        public UserState state
	{ 
		get
		{
			return UserState.Online; 
		}
	}
        public Texture2D image
	{ 
		get
		{ 
			return null; 
		}
	}
}
