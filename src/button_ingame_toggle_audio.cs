/*
 * Toggles game sound. A press flips game_manager.sound_on, swaps the button sprite, sets
 * AudioListener.pause to match and logs a Mute or UnMute settings event. On app suspend or resume,
 * the sprite and listener are set from sound_on again.
 */
using UnityEngine;

public class button_ingame_toggle_audio : button
{
	public Sprite off_button;
	public Sprite on_button;
	
	private SpriteRenderer m_sound_button_render;

	protected override void Start ()
	{
		base.Start();
		m_sound_button_render = gameObject.GetComponent<SpriteRenderer>();
		if (game_manager.sound_on)
		{
			m_sound_button_render.sprite = on_button;
		}
		else
		{
			m_sound_button_render.sprite = off_button;
		}
	}

	public override void handle_press_event ()
	{
		Debug.Log("TOGGLE AUDIO BUTTON HAS BEEN PRESSED");
		
		if (game_manager.sound_on)
		{
			m_sound_button_render.sprite = off_button;

			game_manager.sound_on = false;
			// While AudioListener.pause is true, all audio output is paused.
			AudioListener.pause = true;
		}
		else if (!game_manager.sound_on)
		{
			m_sound_button_render.sprite = on_button;

			game_manager.sound_on = true;
			AudioListener.pause = false;

		}
		
		base.handle_press_event ();

		game_manager.analytics_event("Settings", "Audio", game_manager.sound_on ? "UnMute" : "Mute", 1);
	}
	/// <summary>
	/// Each pause message reapplies the stored setting to the listener; the sprite is skipped when
	/// the renderer or its current sprite is missing.
	/// </summary>
	public void OnApplicationPause(bool paused) 
	{
		if (game_manager.sound_on)
		{
			if(m_sound_button_render != null && m_sound_button_render.sprite != null)
			{
				m_sound_button_render.sprite = on_button;
			}
			AudioListener.pause = false;
		}
		else
		{
			if(m_sound_button_render != null && m_sound_button_render.sprite != null)
			{
				m_sound_button_render.sprite = off_button;
			}
			AudioListener.pause = true;
		}
	}
}
