/*
 * Fills a label at start with one readout chosen by the inspector flags: the stored gauge count, Y
 * or blank for the token doubler, or a powerup value, greying child sprites when the doubler is
 * off or a countable powerup has none left.
 */
using UnityEngine;

public class set_powerup_amount_text : MonoBehaviour 
{
	public constants.power_ups m_powerup_type;
	public bool m_is_gauge;
	public bool m_is_doubler;
	public TextMesh m_text;
	public TextMesh m_sprite_for_double;

	// Use this for initialization
	void Start () 
	{
		if( m_sprite_for_double != null )
			m_sprite_for_double.gameObject.SetActive( false );
		
		if( m_is_gauge )
		{
			m_text.text = game_manager.game_data_stored.number_of_gauges.ToString();
		}
		else if( m_is_doubler )
		{
			if( game_manager.game_data_stored.token_doubler_enabled )
			{
				m_text.text = "Y";
				m_sprite_for_double.gameObject.SetActive( true );
			}
			else
			{
				m_text.text = " ";
				SpriteRenderer[] renderers = this.GetComponentsInChildren<SpriteRenderer>();
			
				foreach( SpriteRenderer renderer in renderers )
				{
					renderer.color = new Color( 0.5f, 0.5f, 0.5f, 1 );
				}
			}
		}
		else
		{
			// set the level of the powerup, not the amount.
			if( (int)m_powerup_type <= 4 )
			{
				// Types up to 4 show a zero-based stored level, so a stored 2 displays as 3;
				// higher types show the remaining count.
				m_text.text = ( game_manager.game_data_stored.powerup_levels[(int)m_powerup_type] + 1 ).ToString();
			}
			else
			{
				m_text.text = game_manager.game_data_stored.availible_powerups[(int)m_powerup_type ].ToString();
				
				if( game_manager.game_data_stored.availible_powerups[(int)m_powerup_type ] <= 0 )
				{
					SpriteRenderer[] renderers = this.GetComponentsInChildren<SpriteRenderer>();
					
					foreach( SpriteRenderer renderer in renderers )
					{
						renderer.color = new Color( 0.5f, 0.5f, 0.5f, 1 );
					}
				}
			}
		}
	}
}
