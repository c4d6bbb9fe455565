using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Linq;
using LitJson;
using System.IO.Compression;

public class backend_magic {
	// <summary>
	// Holds strings that correspond roughly to the web service's URI structure.
	// </summary>
	private class backend_uri {
		public const string players = "players/";
	}
	
	
	// <summary>
	// Holds strings that correspond to both the web service's JSON tags and 
	// the backend_player class. They're nearly 1:1 mappings.
	// </summary>
	private class backend_key {
		public const string player_id = "player_id";
		public const string social_id = "social_id";
		public const string social_platform = "social_platform";
		public const string facebook_id = "facebook_id";
		
		public const string collected_block_pieces = "collected_block_pieces";
		public const string unlocked_blocks = "unlocked_blocks";
		public const string themes_collected = "themes_collected";
		
		public const string best_height = "best_height";
		public const string best_streak = "best_streak";
		public const string tokens = "tokens";
		public const string email = "email";
		public const string full_name = "full_name";
		public const string friends = "friends";
		
		public const string powerup_time_rewind = "powerup_time_rewind";
		public const string powerup_head_start = "powerup_head_start";
		public const string exp_points = "exp_points";
		public const string avatar_level = "avatar_level";
		public const string gauge_level = "gauge_level";
		public const string token_doubler = "token_doubler";
		public const string ads_disabled = "ads_disabled";
		public const string achievements = "achievements";
		public const string gel_restore_level = "gel_restore_level";
		public const string gel_slowmo_level = "gel_slowmo_level";
		public const string gel_rebound_level = "gel_rebound_level";
		public const string gel_sticky_level = "gel_sticky_level";
		public const string avatar_block = "avatar_block";
		
		public const string avatar_color = "color";
		public const string avatar_mouth = "mouth";
		public const string avatar_top = "top";
		public const string avatar_eye = "eye";
		public const string avatar_bottom = "bottom";
		
		public const string success = "success";
		public const string status_code = "status_code";
		public const string avatar_block_timestamp = "avatar_block_timestamp";
	}
	
	
	// <summary>
	// This class serves as a way to deal with HTTP requests
	// piecewise, so that multiple processes don't happen at 
	// once. The HTTP class currently does not support this
	// type of multi-process behavior.
	// </summary>
	private class backend_request {
		public backend_callback callback = null;
		
		// request has its own thread associated with it
		public HTTP.Request request = null;
		
		public operation_type operation = operation_type.UNKNOWN;
	}
	
	
	// <summary>
	// Type of operation specified in an HTTP call.
	// </summary>
	private enum operation_type {
		UNKNOWN = 0,
		BOOTSTRAP_PLAYER = 1,
		GET_PLAYER = 2
	}
	
	
	// <summary>
	// Provide a callback for this to get an HTTP 
	// response back when it is finished.
	// </summary>
	public delegate void backend_callback(backend_player player);
	
	
	// <summary>
	// A callback function to be process once a request finishes.
	// </summary>
	private backend_request m_current_request = null;
	
	
	// <summary>
	// How long should we wait for a response on a request.
	// </summary>
	private int m_response_timeout = 7;	// seconds
	
	
	// <summary>
	// A queue of request that are to be processed.
	// </summary>
	private List<backend_request> m_request_queue = new List<backend_request>();
	
	
	
	// <summary>
	// The server we will send requests to; the GAME_BACKEND_URL environment variable overrides it.
	// </summary>
	private string url = System.Environment.GetEnvironmentVariable("GAME_BACKEND_URL") ?? "https://game-backend.example/";
	
	
	// <summary>
	// Initializes a new instance of the <see cref="backend_magic"/> class.
	// </summary>
	public backend_magic() { }
	
	
	// <summary>
	// send the information about this new player to the 
	// back-end server. If the player already exists,
	// we will be updated/returned.
	// </summary>
	public void bootstrap_backend_player (backend_player player, backend_callback callback) {
		// convert gigantic player object into JSON that the server can consume
		String player_json = player_to_json (player);
		
		// ask server if this player already exists
		HTTP.Request request = new HTTP.Request ("POST", url + backend_uri.players);
		
		request.Text = player_json;
		request.headers.Set ("Content-Type", "application/json");
		
		// put this on the pile for asking the web server
		backend_request backend = new backend_request ();
		backend.request = request;
		backend.callback = callback;
		backend.operation = operation_type.BOOTSTRAP_PLAYER;
		
		// processing method will send these in the order they arrive
		m_request_queue.Add (backend);
		
		process_next_request ();
	}
	
	
	// <summary>
	// get an existing player from the server using their player ID.
	// </summary>
	public void get_player(string player_id, backend_callback callback) {
		HTTP.Request request = new HTTP.Request("GET", url + backend_uri.players + player_id);
		
		backend_request backend = new backend_request();
		backend.request = request;
		backend.callback = callback;
		backend.operation = operation_type.GET_PLAYER;
		
		m_request_queue.Add(backend);
		
		process_next_request();
	}
	
	
	// <summary>
	// If we are not actively processing a request, 
	// we can process the next request in the queue.
	// </summary>
	private void process_next_request () {
		// Only one request is ever in flight: a new one is taken from the front of the queue only
		// when m_current_request is null, and process_server_response clears it before calling
		// back in here. This keeps requests in the order they were queued.
		if (m_request_queue.Count > 0 && m_current_request == null) {
			Debug.Log ("Processing next request.");
			
			// dequeue one request at a time from front of pile
			m_current_request = m_request_queue[0];
			// The request is removed from the queue before its coroutines start, so a call that
			// queues more work during the send cannot pick up the same request twice.
			m_request_queue.RemoveAt (0);
			
			// send the real HTTP request
			HTTP.UniWeb.Instance.StartCoroutine(send_server_request ());
			
			// timeout after a number of seconds
			HTTP.UniWeb.Instance.StartCoroutine(start_response_timeout (m_response_timeout));
		}
	}
	
	
	// <summary>
	// send request to server
	// </summary>
	public IEnumerator send_server_request () {
		// Send is yielded until the request reports done. The loop exits early if the current
		// request has been cleared.
		while (m_current_request != null && 
				m_current_request.request.isDone == false) {
			
			yield return m_current_request.request.Send ();
		}
		
		// probably some processing needs to be done on the request that has completed
		if (m_current_request == null) {
			// nothing we can do to save it
			
			// get out of here while there's still time
			yield break;
		}
			
		// Every finished request is processed, so the callback runs and the queue moves on; a
		// null response or null text gives the callback null.
		process_server_response ();
	}
	
	
	// <summary>
	// Specify a threshold in seconds where we consider 
	// the server timed out. Wait this amount of time
	// for a response.
	// </summary>
	public IEnumerator start_response_timeout (float timeout) {
		// Real time is used, so the timeout still counts down while Time.timeScale is zero or
		// slowed during play. With a timeout of 7 and a start at 100.0 seconds, the request times
		// out at 107.0.
		float end_time = Time.realtimeSinceStartup + timeout;
		// Only the request that was current when this timeout started can time out here.
		backend_request timed_request = m_current_request;

		while (Time.realtimeSinceStartup < end_time) {
			yield return null;
		}
		
		// timed out? (ensure we don't call the exception on a blank request)
		if (m_current_request != null && m_current_request == timed_request && !m_current_request.request.isDone) {
			Debug.Log ("Sever has timed out.");
			
			// Setting the exception is the only thing the timeout does. The send coroutine sees
			// the exception once isDone becomes true, and process_server_response throws it, so
			// the callback gets null.
			m_current_request.request.exception = new System.Exception ("Manual server timeout.");
		}
		
		yield break;
	}
	
	
	// <summary>
	// if we made a good request, process that response further.
	// </summary>
	private void process_server_response () {
		Debug.Log ("Processing server's response.");
		
		// process that drama!
		backend_player player;
		
		// Every failure in this block turns into a null player, so callers must treat null as "no
		// data" and not as a crash.
		try {
			// whatcha got, bud?
			if (m_current_request.request != null) {
				if (m_current_request.request.exception != null) {
					// bad news... did not get a good request from our pal
					throw m_current_request.request.exception;
				}
				
				else if (m_current_request.request.response == null) {
					// server didn't complain, necessarily, but this is still bad
					throw new System.Exception ("Request response is null.");
				}
				
				// have some valid response data. time to get serious
				switch (m_current_request.operation) {
					case operation_type.BOOTSTRAP_PLAYER:
						player = bootstrap_player_handler ();
						break;
					// GET_PLAYER uses the same parsing as BOOTSTRAP_PLAYER because both endpoints
					// return one player object.
					case operation_type.GET_PLAYER:
						player = bootstrap_player_handler ();
						break;
					case operation_type.UNKNOWN:default:
						Debug.Log ("Unknown operation type. Nothing to do here.");
						player = null;
						break;
				}
				
			}
			
			else {
				Debug.Log ("Backend response is invalid. Assume the worst.");
				player = null;
			}
		}
		
		catch (Exception e) {
			player = null;
			Debug.LogError (e);
		}
		
		
		// did someone care to listen?
		try {
			if (m_current_request.callback != null) {
				m_current_request.callback (player);
			}
		}
		
		catch (Exception e) {
			Debug.LogError ("Backend callback raised an exception.");
			Debug.LogException (e);
		}
		
		
		// go again if something was queued
		m_current_request = null;
		process_next_request ();
	}
	
	
	// <summary>
	// Response to an HTTP call to the server.
	// </summary>
	private backend_player bootstrap_player_handler () {
		return json_to_player (m_current_request.request.response.Text);
	}
	
	
	#region This region contains source for movement to/from JSON.
	
	/// <summary>
	/// Returns false for null data or an empty key. Otherwise it scans every key, so the cost grows
	/// with the number of keys in the object.
	/// </summary>
	private bool json_contains_key (JsonData data, string key) {
		if (data == null || string.IsNullOrEmpty (key)) {
			return false;
		}
		
		foreach (string key_name in data.Keys) {
			if (key == key_name) {
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// The player, its lists and its avatar_block must not be null. A null list or avatar_block
	/// throws here, before anything is queued.
	/// </summary>
	private string player_to_json (backend_player player)  {
		JsonData json_obj = new JsonData ();
		
		// data point for the most current player-related data
		json_obj [backend_key.player_id] = player.player_id;
		json_obj [backend_key.social_id] = player.social_id;
		json_obj [backend_key.facebook_id] = player.facebook_id;
		json_obj [backend_key.social_platform] = player.social_platform;
		json_obj [backend_key.tokens] = player.tokens;
		json_obj [backend_key.full_name] = player.full_name;
		json_obj [backend_key.best_height] = player.best_height;
		json_obj [backend_key.avatar_level] = player.avatar_level;
		json_obj [backend_key.exp_points] = player.exp_points;
		json_obj [backend_key.gauge_level] = player.gauge_level;
		json_obj [backend_key.token_doubler] = player.token_doubler;
		json_obj [backend_key.ads_disabled] = player.ads_disabled;

		json_obj [backend_key.powerup_time_rewind] = player.powerup_time_rewind;
		json_obj [backend_key.powerup_head_start] = player.powerup_head_start;
		
		json_obj [backend_key.gel_restore_level] = player.gel_restore_level;
		json_obj [backend_key.gel_rebound_level] = player.gel_rebound_level;
		json_obj [backend_key.gel_slowmo_level] = player.gel_slowmo_level;
		json_obj [backend_key.gel_sticky_level] = player.gel_sticky_level;
		
		// block unlocked array
		JsonData array_block_unlocked = new JsonData ();
		// SetJsonType is needed so that an empty list is written as [] and not as null.
		array_block_unlocked.SetJsonType (JsonType.Array);
		
		for (int i = 0; i < player.unlocked_blocks.Count; ++i) {
			array_block_unlocked.Add (player.unlocked_blocks [i]);
		}
		
		json_obj [backend_key.unlocked_blocks] = array_block_unlocked;
		
		// block collected array
		JsonData array_block_collected = new JsonData ();
		array_block_collected.SetJsonType (JsonType.Array);
		
		for (int i = 0; i < player.collected_block_pieces.Count; ++i) {
			array_block_collected.Add (player.collected_block_pieces [i]);
		}
		
		json_obj [backend_key.collected_block_pieces] = array_block_collected;
		
		// themes collected array
		JsonData array_themes_collected = new JsonData ();
		array_themes_collected.SetJsonType (JsonType.Array);
		
		for (int i = 0; i < player.themes_collected.Count; ++i) {
			array_themes_collected.Add (player.themes_collected [i]);
		}
		
		json_obj [backend_key.themes_collected] = array_themes_collected;

		// social friend array
		JsonData json_social_array = new JsonData ();
		// Only social_id and social_platform are sent for each friend. Profile data for friends
		// comes back from the server, not from here.
		json_social_array.SetJsonType (JsonType.Array);
		
		for (int i = 0; i < player.friends.Count; ++i) {
			JsonData social_obj = new JsonData ();
			social_obj [backend_key.social_id] = player.friends [i].social_id;
			social_obj [backend_key.social_platform] = player.friends [i].social_platform;
			json_social_array.Add (social_obj);
		}
		
		json_obj [backend_key.friends] = json_social_array;
		
		// avatar block
		JsonData avatar_obj = new JsonData ();
		avatar_obj [backend_key.avatar_color] = player.avatar_block.m_color_index;
		avatar_obj [backend_key.avatar_mouth] = player.avatar_block.m_mouth_index;
		avatar_obj [backend_key.avatar_top] = player.avatar_block.m_top_index;
		avatar_obj [backend_key.avatar_eye] = player.avatar_block.m_eyes_index;
		avatar_obj [backend_key.avatar_bottom] = player.avatar_block.m_bottom_index;
		
		
		json_obj [backend_key.avatar_block] = avatar_obj;
		
		// block timestamp
		json_obj [backend_key.avatar_block_timestamp] = player.avatar_block_timestamp;
		

		// return us as a JSON formatted string
		return (json_obj.ToJson ());
		
	}
	
	
	// <summary>
	// convert this JSON string back to a player object
	// </summary>
	private backend_player json_to_player (string json_text) {
		// convert "this" JSON string to a player object easier to use in C#
		backend_player backend = new backend_player ();

		
		// Any missing key or type mismatch in the top-level fields throws, and the whole player
		// becomes null. There are no partial results at this level.
		try {
			// try to wrap as much up in here as possible...
			JsonData json_player = LitJson.JsonMapper.ToObject (json_text);
			
			// top-level object pieces
			backend.player_id = (string)json_player [backend_key.player_id];
			backend.social_id = (string)json_player [backend_key.social_id];
			backend.social_platform = (string)json_player [backend_key.social_platform];
			backend.full_name = (string)json_player [backend_key.full_name];
			backend.tokens = (int)json_player [backend_key.tokens];
			backend.powerup_time_rewind = (int)json_player [backend_key.powerup_time_rewind];
			backend.powerup_head_start = (int)json_player [backend_key.powerup_head_start];
			backend.best_height = (int)json_player [backend_key.best_height];
			backend.avatar_level = (int)json_player [backend_key.avatar_level];
			backend.exp_points = (int)json_player [backend_key.exp_points];
			backend.gauge_level = (int)json_player [backend_key.gauge_level];
			backend.token_doubler = (bool)json_player [backend_key.token_doubler];
			backend.ads_disabled = (bool)json_player [backend_key.ads_disabled];
			
			backend.gel_restore_level = (int)json_player [backend_key.gel_restore_level];
			backend.gel_rebound_level = (int)json_player [backend_key.gel_rebound_level];
			backend.gel_slowmo_level = (int)json_player [backend_key.gel_slowmo_level];
			backend.gel_sticky_level = (int)json_player [backend_key.gel_sticky_level];
			
			// avarter block
			backend.avatar_block.m_color_index = (int)json_player [backend_key.avatar_block] [backend_key.avatar_color];
			backend.avatar_block.m_mouth_index = (int)json_player [backend_key.avatar_block] [backend_key.avatar_mouth];
			backend.avatar_block.m_top_index = (int)json_player [backend_key.avatar_block] [backend_key.avatar_top];
			backend.avatar_block.m_eyes_index = (int)json_player [backend_key.avatar_block] [backend_key.avatar_eye];
			backend.avatar_block.m_bottom_index = (int)json_player [backend_key.avatar_block] [backend_key.avatar_bottom];
			
			// blocks unlocked
			JsonData unlocked_array = json_player [backend_key.unlocked_blocks];
			
			for (int i = 0; i < unlocked_array.Count; ++i) {
				backend.unlocked_blocks.Add ((bool)unlocked_array [i]);
			}
			
			// blocks collected
			JsonData collected_array = json_player [backend_key.collected_block_pieces];
			
			for (int i = 0; i < collected_array.Count; ++i) {
				backend.collected_block_pieces.Add ((int)collected_array [i]);
			}

			// achievements
			JsonData achievement_array = json_player [backend_key.achievements];

			for (int i = 0; i < achievement_array.Count; ++i) {
				backend.achievements.Add ((int)achievement_array [i]);
			}

			// themes collected
			JsonData themes_array = json_player [backend_key.themes_collected];
			for (int i = 0; i < themes_array.Count; ++i) {
				backend.themes_collected.Add ((int)themes_array [i]);
			}
			
			// process friends
			IList friends_json = json_player [backend_key.friends];
			
			// Friend parsing reads player_id, full_name, best_height, collected pieces and the
			// avatar. Other friend fields keep their constructor defaults.
			foreach (JsonData json_friend in friends_json) {
				// Each friend is parsed in its own try block, so a malformed friend is logged and
				// skipped while the rest of the player is kept.
				try {
					backend_player friend = new backend_player ();
					
					friend.player_id = (string)json_friend [backend_key.player_id];
					friend.full_name = (string)json_friend [backend_key.full_name];
					friend.best_height = (int)json_friend [backend_key.best_height];
					
					// blocks collected
					JsonData friends_collected_array = json_friend [backend_key.collected_block_pieces];
					
					for (int i = 0; i < friends_collected_array.Count; ++i) {
						friend.collected_block_pieces.Add ((int)friends_collected_array [i]);
					}
					
					// avarter block
					friend.avatar_block.m_color_index = (int)json_friend [backend_key.avatar_block] [backend_key.avatar_color];
					friend.avatar_block.m_mouth_index = (int)json_friend [backend_key.avatar_block] [backend_key.avatar_mouth];
					friend.avatar_block.m_top_index = (int)json_friend [backend_key.avatar_block] [backend_key.avatar_top];
					friend.avatar_block.m_eyes_index = (int)json_friend [backend_key.avatar_block] [backend_key.avatar_eye];
					friend.avatar_block.m_bottom_index = (int)json_friend [backend_key.avatar_block] [backend_key.avatar_bottom];
					
					// add to friends list
					backend.friends.Add (friend);
				}
				
				catch (Exception e) {
					Debug.LogError ("Could not process friend for player: " + backend.player_id);
					Debug.LogException (e);
				}
			}
		}
		
		catch (Exception e) {
			Debug.LogError ("Failed to convert JSON into backend_player.");
			Debug.LogException (e);
			
			// pass it on
			backend = null;
		}
		
		return backend;
	}
	
	#endregion
	
}
