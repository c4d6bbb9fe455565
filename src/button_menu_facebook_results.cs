/*
 * Posts the player's height to the Facebook timeline, signing in first when needed. A press either
 * starts fb_authenticate with auth_callback or calls auth_callback directly. The callback posts
 * only if the backend reports a login, whatever success says, and then records the post with the
 * achiever.
 */
using UnityEngine;

public class button_menu_facebook_results : button
{
	
	bool isInit;
	
	protected override void Start ()
	{
		button_press_enabled = true;
		if(m_button_text)
		{
			m_button_text.text = game_manager.locale.FACEBOOK;
		
		}
		base.Start();
		
		if (GameObject.Find("tutorial_tap") != null) 
		{
			undo_maskable();
		}
	}
	
	
	public override void handle_press_event ()
	{
		
		
		if(game_be.is_fb_logged_in() == false)
		{
			game_be.fb_authenticate(new System.Action<bool>(auth_callback), null);
		}
		else
		{
			auth_callback(true);
		}
		
		base.handle_press_event ();
		button_manager.instance.button_finished_handling_event_call_back ();
	}

	public void auth_callback(bool success)
	{
		if (game_be.is_fb_logged_in())
		{
			game_be.timeline_data data = new game_be.timeline_data();
			
			data.link = game_manager.locale.FB_LINK_URL;
			data.link_name = game_manager.locale.FB_LINK_NAME;
			data.link_caption = game_manager.locale.FB_LINK_CAPTION;
			data.picture_url = game_manager.locale.FB_LINK_IMAGE;
			
			// A current height at or above the stored best uses the high-score text with
			// highest_height. For example, current 40 against best 50 uses the plain text with 40.
			if (game_manager.game_data_stored.current_height >= game_manager.game_data_stored.highest_height)
			{
				data.link_description = string.Format(game_manager.locale.FB_LEVEL_RESULT_HIGHSCORE_DESC, 
	                                                        game_manager.game_data_stored.highest_height);
			}
			else
			{
				data.link_description = string.Format(game_manager.locale.FB_LEVEL_RESULT_POST_DESC, 
	                                                            game_manager.game_data_stored.current_height);
			}
				        		                
								
			game_be.post_to_timeline(data, null);
			game_manager.achiever.facebook_post();
		}
	}
}
