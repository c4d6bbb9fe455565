/*
 * Sells gauge reductions for tokens; each purchase lowers the stored number_of_gauges by one, from
 * 5 down to 3. A press opens a confirmation box priced by the current gauge count, or the
 * buy-coins menu when the wallet is short. The box then calls player_purchase_poweup or
 * player_canceled_purchase_poweup on this object by name. m_price_used carries the price chosen at
 * press time through to the confirmation.
 */
using UnityEngine;

public class button_gauge_reduction_purchase : button
{

	public power_up_dialogue_box m_confirmation_box_script;
	public TextMesh m_text_amount;
	public SpriteRenderer m_sprite_rend;

	int m_price_used;
	/// <summary>
	/// These are only defaults; Start replaces both with row 7 of constants.power_up_level_costs.
	/// </summary>
	int PRICE_1 = 1000;
	int PRICE_2 = 2000;

	protected override void Start ()
	{
		base.Start();

		PRICE_1 = constants.power_up_level_costs[7, 0];
		PRICE_2 = constants.power_up_level_costs[7, 1];

		if(m_button_text != null)
		{
			// The button shows PRICE_1 at 5 gauges and PRICE_2 at 4 or fewer, which includes 3,
			// where nothing more can be bought.
			if(game_manager.game_data_stored.number_of_gauges == 5)
			{
				m_button_text.text = PRICE_1.ToString();
			}
			else if(game_manager.game_data_stored.number_of_gauges <= 4)
			{
				m_button_text.text = PRICE_2.ToString();
			}
		}

		// At 3 gauges the amount label reads MAX; otherwise it shows gauges minus one, so 5 gauges
		// shows 4.
		if(game_manager.game_data_stored.number_of_gauges == 3)
		{
			m_text_amount.text = game_manager.locale.MAX;
		}
		else
		{
			m_text_amount.text = (game_manager.game_data_stored.number_of_gauges - 1).ToString();
		}

	}

	public override void handle_press_event ()
	{
		if(game_manager.game_data_stored.number_of_gauges == 5 && game_manager.game_data_stored.token_wallet >= PRICE_1)
		{
			m_price_used = PRICE_1;
			m_confirmation_box_script.setup("Gauge Reduction", game_manager.locale.GAUGE_REDUCTION_DESCRIPTION, m_sprite_rend.sprite, PRICE_1, gameObject, "player_purchase_poweup", "player_canceled_purchase_poweup");
		}
		else if(game_manager.game_data_stored.number_of_gauges == 4 && game_manager.game_data_stored.token_wallet >= PRICE_2)
		{
			m_price_used = PRICE_2;
			m_confirmation_box_script.setup("Gauge Reduction", game_manager.locale.GAUGE_REDUCTION_DESCRIPTION, m_sprite_rend.sprite, PRICE_2, gameObject, "player_purchase_poweup", "player_canceled_purchase_poweup");
		}
		else if(game_manager.game_data_stored.number_of_gauges == 5 || game_manager.game_data_stored.number_of_gauges == 4)
		{
			menu_manager mm_script = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();
			mm_script.push_new_state(new menu_buy_coins_state(), (int)constants.MENU_STATES.BUY_MORE_COINS);
		}

		base.handle_press_event ();

		button_manager.instance.button_finished_handling_event_call_back ();
	}

	public void player_canceled_purchase_poweup()
	{
	}

	public void player_purchase_poweup()
	{
		// The wallet is checked again at confirmation, so a short balance spends nothing while
		// labels are still refreshed, data saved and the box hidden. For example, at 5 gauges one
		// purchase takes PRICE_1 and leaves 4, so the label shows 3 and the button shows PRICE_2.
		if (game_manager.game_data_stored.token_wallet >= m_price_used)
		{
			game_manager.game_data_stored.token_wallet -= m_price_used;
			game_manager.game_data_stored.number_of_gauges--;
			
			game_manager.analytics_purchase("GaugeReduction", game_manager.game_data_stored.number_of_gauges.ToString(), m_price_used, 1);
		}

		if(game_manager.game_data_stored.number_of_gauges == 3)
		{
			m_text_amount.text = game_manager.locale.MAX;
		}
		else
		{
			m_text_amount.text = (game_manager.game_data_stored.number_of_gauges - 1).ToString();
		}

		if(m_button_text != null)
		{
			if(game_manager.game_data_stored.number_of_gauges == 5)
			{
				m_button_text.text = PRICE_1.ToString();
			}
			else if(game_manager.game_data_stored.number_of_gauges <= 4)
			{
				m_button_text.text = PRICE_2.ToString();
			}
		}
		
		game_manager.game_data_stored.save();
		
		m_confirmation_box_script.hide();

		game_be.sync(null);
	}
}
