/*
 * Purchase popup for power-ups. setup fills the texts, sprite and price, passes the callback
 * target and buy message to the purchase button, and shows the box. hide sends the cancel message
 * to the target. The shop board's x position serves as the open flag. Showing moves the board 20
 * left and the HUD 99 right, stops scrolling and centres the box. Hiding puts the board back at 0,
 * moves the HUD 99 left and allows scrolling again.
 */
using UnityEngine;
using System;

public class power_up_dialogue_box : MonoBehaviour
{
	public scroller m_scrolling_script;
	public Transform m_shop_board;
	public Transform m_hud;
	public TextMesh m_text_title;
	public TextMesh m_text_token_price;
	public TextMesh m_text_description;
	public SpriteRenderer m_powerup_sprite_render;
	public button m_button_on_box_purchase;
    [HideInInspector]
    public GameObject m_target;
    [HideInInspector]
	public String m_target_message_buy;
    [HideInInspector]
	public String m_target_message_cancle;

    private bool m_is_displayed = false;
    public bool is_displayed
    {
        get
        {
            return m_is_displayed;
        }
    }

	/// <summary>
	/// A null argument leaves the matching field as it was; the cost is always written, e.g. 250
	/// becomes "250".
	/// </summary>
	public void setup(String title, String description, Sprite power_up_sprite, int cost, GameObject call_back_target = null, String target_message_buy = null, String target_message_cancle = null)
	{
		if (power_up_sprite != null) 
		{
			m_powerup_sprite_render.sprite = power_up_sprite;
		}

		if(title != null)
		{
			m_text_title.text = title;
		}

		if(description != null)
		{
			m_text_description.text = description;
		}

		m_text_token_price.text = cost+"";

		if (call_back_target != null) 
		{
			m_target = call_back_target;
			m_button_on_box_purchase.m_target = m_target;
		}

		if (target_message_buy != null) 
		{
			m_button_on_box_purchase.m_message = target_message_buy;
		}

		if (target_message_cancle != null) 
		{
			m_target_message_cancle = target_message_cancle;
		}

		show ();
	}
	
	private void show()
	{
        // A board at x 0 counts as closed. If it is already shifted, only the displayed flag is
        // set, so repeated shows don't stack offsets.
        if (m_shop_board.localPosition.x == 0)
		{
			m_scrolling_script.allow_scrolling = false;

			m_shop_board.localPosition = new Vector3 (m_shop_board.localPosition.x - 20, m_shop_board.localPosition.y, m_shop_board.localPosition.z);
            m_hud.localPosition = m_hud.localPosition + new Vector3(99.0f, 0.0f, 0.0f);
			
			Vector3 position = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.5f, 0));
			position.z = transform.position.z;
			transform.position = position;
		}

        m_is_displayed = true;
	}
	
	public void hide()
	{
        if (m_shop_board.localPosition.x != 0)
		{
			m_scrolling_script.allow_scrolling = true;

			m_shop_board.localPosition = new Vector3 (0, m_shop_board.localPosition.y, m_shop_board.localPosition.z);
            m_hud.localPosition = m_hud.localPosition - new Vector3(99.0f, 0.0f, 0.0f);
		}

        // The target gets the cancel message at most once per setup, since it is cleared right
        // after sending.
        if (m_target != null)
        {
        	m_target.SendMessage(m_target_message_cancle);
            m_target = null;
        }

        m_is_displayed = false;
	}
}
