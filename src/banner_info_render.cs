/*
 * Fills a leaderboard-style banner with a name, a height in metres and an optional block avatar,
 * and keeps the banner following the camera. The three public setters can be called in any order.
 */
using System;

using UnityEngine;

public class banner_info_render : MonoBehaviour
{
	public block_script m_sprite_render;
	
	public TextMesh m_player_hieght_banner_text;

	public TextMesh m_player_user_text;

	public void player_user_text(String player_user_string)
	{
	    m_player_user_text.text = player_user_string;
	
	    // The high-score text gets a red backing sprite and any other non-empty name a gold one. A
	    // null or empty string leaves the backing color as it was.
	    if (player_user_string == game_manager.locale.HIGHSCORE_TEXT)
	    {
	        m_player_user_text.transform.parent.GetComponent<SpriteRenderer>().color = new Color(255, 0, 0);
	    }
	    else if (!String.IsNullOrEmpty(player_user_string))
	    {
	        m_player_user_text.transform.parent.GetComponent<SpriteRenderer>().color = new Color(1f, 216f / 255f, 0f);
	    }
	}
	
	public void banner_score_text(int banner_height)
	{
	    m_player_hieght_banner_text.text = banner_height + "m";
	}

    public void banner_sprite(block_manager.block_class player_sprite)
	{
	    if (player_sprite != null)
	    {
	        m_sprite_render.create_look(player_sprite, false);
	    }
		else
		{
		    m_sprite_render.gameObject.SetActive(false);
		}
	}
		
	// Update is called once per frame
	void Update ()
	{
	    // Tracks the camera's x plus 3.84 while keeping its own y, and fixes z at 5.
	    transform.position = new Vector3(common_script_camera.instance.transform.position.x + 3.84f, transform.position.y, 5);
	}
}
