/*
 * Plays the game's music and sound effects from one object that persists across scene loads. Start
 * creates two sources: one on this object for music tracks and one on a child object for a looping
 * effect, so play must not be called before Start has run. play maps each enum value to a music
 * change, a fire-and-forget one-shot, or the looping effect. The component keeps itself disabled,
 * so Update runs only during the countdown, when it waits for a deadline and then switches to a
 * random game track.
 */
using UnityEngine;
using System.Collections.Generic;

public class audio_manager : MonoBehaviour 
{
	private const int MAX_AUDIO_CHANNLES				= 15;
	
	/// <summary>
	/// Values with no case in play, such as INVALID and GAME_OVER, make play do nothing.
	/// </summary>
	public enum audio
	{
		INVALID = 0,
		MENU,
		GAME,
		COUNTDOWN,
		CREDITS,
		BRICKELL_EDITOR,
		GAME_OVER,
		ROLLUP_1,
		ROLLUP_2,
		BUTTON_TAP_1,
		BUTTON_TAP_2,
		BLOCK_PLACED,
		BLOCK_FALLING,
		ITEM_UNLOCKED,
		ITEM_PURCHASED,
		GAUGE_UNIT_FILLED,
		GAUGE_FILLED,
		HIGH_SCORE,
		POWERUP_ACTIVATED,
		GELL_1,
		GELL_2,
		GELL_3,
		GELL_4,
		STACK_COLLAPSE,
		BOUNCE_SFX,
		
	};
	public AudioClip m_sfx_score_rollup     	= null;
	public AudioClip m_sfx_coin_rollup	    	= null;
	public AudioClip m_sfx_button_tap_1     	= null;
	public AudioClip m_sfx_block_placed    		= null;
	public AudioClip m_sfx_block_falling		= null;
	public AudioClip m_sfx_item_unlocked 	    = null;
	public AudioClip m_sfx_item_purchased 	    = null;
	public AudioClip m_sfx_gauge_unit_filled 	= null;
	public AudioClip m_sfx_tower_collapse 		= null;
	public AudioClip m_sfx_gauge_completed 		= null;
	public AudioClip m_sfx_new_high_score 		= null;
	public AudioClip m_sfx_beat_friend_high_score	= null;
	public AudioClip m_sfx_10_m_height			= null;
	public AudioClip m_sfx_powerup_activated	= null;
	public AudioClip m_sfx_active_gel_slow		= null;
	public AudioClip m_sfx_active_gel_replenish	= null;
	public AudioClip m_sfx_active_gel_bounce	= null;
	public AudioClip m_sfx_active_gel_sticky	= null;
	public AudioClip m_sfx_bounce				= null;
	
	public AudioClip m_track_menu     			= null;
	public AudioClip m_track_countdown  		= null;
	public AudioClip m_track_editor	     		= null;
	public AudioClip m_track_credits     		= null;
	public List<AudioClip> m_track_game			= new List<AudioClip>();
	
	/// <summary>
	/// Music source; start_looping_sfx ducks it to half volume, and the next track change restores
	/// it to full.
	/// </summary>
	AudioSource m_audio_source_track			= null;
	AudioSource m_audio_source_sfx				= null;
	
	/// <summary>
	/// Real-time deadline for switching from the countdown to a game track, checked by Update.
	/// </summary>
	float	m_time								= 0f;
	
	void Start()
	{
		// Disabled so Update does not run every frame; only the COUNTDOWN case turns it back on.
		this.enabled = false;
		
		if( m_audio_source_track == null )
		{
			m_audio_source_track 	= gameObject.AddComponent<AudioSource>();
		}	

		
		if( m_audio_source_sfx == null )
		{
			GameObject audio_sfx 	= new GameObject("created_on_fly_for_auio_manager_sfx_loop");
			audio_sfx.transform.parent		= transform;
			audio_sfx.transform.localPosition = Vector3.zero;			
			m_audio_source_sfx 	= audio_sfx.AddComponent<AudioSource>();
		}
		
		// Keeps music playing across scene loads; the sfx child goes along because it is parented
		// to this object.
		DontDestroyOnLoad( gameObject );
	}
	
	public void play( audio audio_type )
	{
		switch( audio_type )
		{
			case audio.MENU: 
			{
				stop_looping_sfx();
				play_track( m_track_menu );
			}
			break;
				
			
			case audio.COUNTDOWN:
			{
				// Forced, so the countdown restarts from the beginning even when it is already the
				// current clip, and played once instead of looped. The deadline uses
				// realtimeSinceStartup, so it keeps counting while Time.timeScale is zero: called
				// at t = 20.0 s, the game track is tried at t = 30.5 s.
				play_track( m_track_countdown, false, true );
				m_time = Time.realtimeSinceStartup + 10.5f;
				this.enabled		= true;
				
			}break;
			
			case audio.GAME: 
			{
				play_game_track();
			}break;
			
			case audio.CREDITS: 
			{				
				play_track( m_track_credits );
			}break;
			
			case audio.BRICKELL_EDITOR: 
			{				
				play_track( m_track_editor );
			}break;
			
			// One-shots go through PlayClipAtPoint, which makes a temporary source at the world
			// origin, so they overlap freely and never interrupt music or the looping effect.
			case audio.ROLLUP_1: 
			{				
				AudioSource.PlayClipAtPoint( m_sfx_score_rollup, Vector3.zero );
			}break;
			case audio.ROLLUP_2: 
			{				
				AudioSource.PlayClipAtPoint( m_sfx_coin_rollup, Vector3.zero );
			}break;
			
			case audio.BUTTON_TAP_1: 
			{				
				AudioSource.PlayClipAtPoint( m_sfx_button_tap_1, Vector3.zero );
			}break;
			
			case audio.BUTTON_TAP_2: 
			{				
				AudioSource.PlayClipAtPoint( m_sfx_button_tap_1, Vector3.zero );
			}break;
			
			case audio.BLOCK_PLACED:
			{
				AudioSource.PlayClipAtPoint( m_sfx_block_placed, Vector3.zero );
			}break;
			
			case audio.BLOCK_FALLING:
			{
				AudioSource.PlayClipAtPoint( m_sfx_block_falling, Vector3.zero );
			}break;
			
			case audio.ITEM_UNLOCKED:
			{
				AudioSource.PlayClipAtPoint( m_sfx_item_unlocked, Vector3.zero );
			}break;
			
			case audio.ITEM_PURCHASED:
			{
				AudioSource.PlayClipAtPoint( m_sfx_item_purchased, Vector3.zero );
			}break;
			
			case audio.GAUGE_UNIT_FILLED:
			{
				AudioSource.PlayClipAtPoint( m_sfx_gauge_unit_filled, Vector3.zero );
			}break;
			
			case audio.GAUGE_FILLED:
			{
				AudioSource.PlayClipAtPoint( m_sfx_gauge_completed, Vector3.zero );
			}break;
			
			case audio.HIGH_SCORE:
			{
				AudioSource.PlayClipAtPoint( m_sfx_new_high_score, Vector3.zero );
			}break;
			
			case audio.POWERUP_ACTIVATED:
			{
				AudioSource.PlayClipAtPoint( m_sfx_powerup_activated, Vector3.zero );
			}break;
			
			case audio.GELL_1:
			{
				AudioSource.PlayClipAtPoint( m_sfx_active_gel_slow, Vector3.zero );
			}break;
			
			case audio.GELL_2:
			{
				AudioSource.PlayClipAtPoint( m_sfx_active_gel_replenish, Vector3.zero );
			}break;
			
			case audio.GELL_3:
			{
				AudioSource.PlayClipAtPoint( m_sfx_active_gel_bounce, Vector3.zero );
			}break;
			
			case audio.GELL_4:
			{
				AudioSource.PlayClipAtPoint( m_sfx_active_gel_sticky, Vector3.zero );
			}break;
			
			case audio.STACK_COLLAPSE:
			{
				// The collapse loop keeps playing until stop_looping_sfx; among the cases here,
				// only MENU calls that.
				start_looping_sfx( m_sfx_tower_collapse );
			}break;
			
			case audio.BOUNCE_SFX:
			{
				AudioSource.PlayClipAtPoint( m_sfx_bounce, Vector3.zero );
			}break;
		}
	}
	
	public void stop_looping_sfx()
	{
		m_audio_source_sfx.Stop();
	}
	
	/// <summary>
	/// A request for the clip already loaded is ignored unless force_play is set, so repeated MENU
	/// calls don't restart the menu music. A real change resets pitch and volume to 1, which also
	/// undoes the duck.
	/// </summary>
	void play_track( AudioClip audio_clip, bool should_loop = true, bool force_play = false )
	{		
		if( m_audio_source_track.clip != audio_clip || force_play )
		{
			m_audio_source_track.clip		= audio_clip;
			m_audio_source_track.loop       = should_loop;
			m_audio_source_track.pitch      = 1f;
			m_audio_source_track.volume     = 1f;
			m_audio_source_track.Play();
		}
	}
	
	void start_looping_sfx( AudioClip audio_clip )
	{
		m_audio_source_track.volume = .5f;
		m_audio_source_sfx.clip		= audio_clip;
		m_audio_source_sfx.loop     = true;
		m_audio_source_sfx.pitch    = 1f;
		m_audio_source_sfx.volume   = 1f;
		m_audio_source_sfx.Play();
	}
	
	/// <summary>
	/// Starts only when an object named stack exists and the state is PLAYING; otherwise the
	/// current music is left as it is. Integer Random.Range excludes its upper bound, so with 3
	/// clips the index is 0, 1 or 2, and the list must hold at least one clip.
	/// </summary>
	void play_game_track()
	{		
		if( GameObject.Find("stack") != null &&
			game_manager.game_state == game_manager.game_states.PLAYING )
		{
			m_audio_source_track.clip      = m_track_game[ UnityEngine.Random.Range( 0, m_track_game.Count ) ];
			m_audio_source_track.loop      = true;
			m_audio_source_track.pitch     = 1f;
			m_audio_source_track.volume    = 1f;
			m_audio_source_track.Play();
		}
	}
	
	/// <summary>
	/// Runs only while the countdown has it enabled; it makes one attempt at the game track and
	/// then disables itself, whether or not that attempt started anything.
	/// </summary>
	void Update()
	{
		if( Time.realtimeSinceStartup >= m_time )
		{
			play_game_track();
			
			this.enabled = false;
		}
	}
}
