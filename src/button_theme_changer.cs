/*
 * Shows one theme as a shop button. On start it sets its header from the locale table and then
 * shows one of two looks. An owned theme gets a white tint, a hidden coin icon and centred text. A
 * theme not owned gets a half-grey tint and its price, read from one of two cost tables chosen by
 * b_build. A press passes the theme, its sprite and this button to the buy dialog before base
 * handling runs.
 */
using UnityEngine;

public class button_theme_changer : button
{
	public constants.THEMES m_theme;
	public SpriteRenderer m_coin_image = null;
	public SpriteRenderer m_theme_image = null;
	public TextMesh m_coin_text = null;
	public dialog_buy_theme dialog_buy_theme_script = null;
	
	protected override void Start()
	{
		base.Start();
		
		update_price();
	}
	
	public override void handle_press_event()
	{
		if (dialog_buy_theme_script != null && m_theme_image != null)
		{
			dialog_buy_theme_script.set_up(m_theme, m_theme_image.sprite, this);
		}
		
		base.handle_press_event();
	}
	
	public void update_price()
	{
		// text
		if (m_button_text != null)
		{
			m_button_text.text = game_manager.locale.THEME_TEXT_HEADER_AND_BODY[(int)m_theme, 0];
		}
		
		if (game_manager.game_data_stored.is_theme_owned(m_theme))
		{
			GetComponent<SpriteRenderer>().color = Color.white;
			
			if (m_coin_image != null) m_coin_image.gameObject.SetActive(false);
			if (m_coin_text != null && m_coin_image != null)
			{
				// The copied coin position is overwritten two lines down by a fixed spot at the
				// button's centre, at z -0.01.
				m_coin_text.transform.localPosition = m_coin_image.transform.localPosition;
				m_coin_text.anchor = TextAnchor.MiddleCenter;
				m_coin_text.transform.localPosition = new Vector3(0f, 0f, -0.01f);
			}
		}
		else
		{
			GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
			if (m_coin_text != null)
			{
				if (game_manager.game_data_stored.b_build)
					m_coin_text.text = constants_2.THEME_COSTS[(int)m_theme].ToString();
				else
					m_coin_text.text = constants.THEME_COSTS[(int)m_theme].ToString();
			}
		}
	}
}
