/*
 * Shop button that either levels up a power-up gel (m_is_power_up_gell) or buys a pack of m_amount
 * power-ups (m_is_power_up), both priced from constants.power_up_level_costs. A press reads the
 * player's level for m_powerup_type and works out the price. If the wallet covers it,
 * player_purchase_poweup charges it; if not, the buy-coins menu is pushed.
 * refresh_sprites_and_texts redraws the level sprite, cost and amount texts from the stored
 * levels. It runs at Start, after each press and after a purchase or cancel.
 */
using System.Collections.Generic;
using UnityEngine;

public class button_shop_acquire_or_level_powerups : button
{
    public constants.power_ups m_powerup_type;
    public bool m_is_power_up_gell;
    public bool m_is_power_up;
    public int m_amount = 1;
    public TextMesh m_text_amount;
    public TextMesh m_text_cost;
    public power_up_dialogue_box m_confirmation_box_script;
    public List<SpriteRenderer> m_powerup_sprites;
    private bool m_is_in_confirmation_box;
    /// <summary>
    /// Locale title chosen by power-up type in Start; a type without a case leaves it null.
    /// </summary>
    private string m_title_text;

    protected override void Start()
    {
        m_is_in_confirmation_box = false;
        refresh_sprites_and_texts();

        switch (m_powerup_type)
        {
            case constants.power_ups.HEAD_START: m_title_text = game_manager.locale.HEAD_START; break;
            case constants.power_ups.REBOUND: m_title_text = game_manager.locale.BOUNCE_GEL; break;
            case constants.power_ups.RESTORE: m_title_text = game_manager.locale.RESTORE_GEL; break;
            case constants.power_ups.REWIND: m_title_text = game_manager.locale.REWIND; break;
            case constants.power_ups.SLOW_DOWN: m_title_text = game_manager.locale.SLOW_GEL; break;
            case constants.power_ups.STICKY: m_title_text = game_manager.locale.STICKY_GEL; break;
        }

        if (m_button_text != null)
        {
            m_button_text.text = m_title_text;
        }

        base.Start();
    }

    public override void handle_press_event()
    {
        // The level indexes the gel cost table, so it must stay within 0 to 3.
        int powerup_level = game_manager.game_data_stored.powerup_levels[(int)m_powerup_type];
        // At level 3 or an out of range level no gel level is bought; packs do not go by the level.
        if (m_is_power_up_gell && (powerup_level + 1 >= 4 || powerup_level + 1 < 0))
        {
            base.handle_press_event();
            return;
        }

        // Stays at this value when neither flag is set, so any wallet below 9999999 tokens goes to
        // the buy-coins menu.
        int price = 9999999;
        if (m_is_power_up_gell)
        {
            // A gel costs the entry in the type's row at the current level's column; for example,
            // level 1 reads column 1.
            price = constants.power_up_level_costs[(int)m_powerup_type, powerup_level];
        }
        else if (m_is_power_up)
        {
            // Pack size picks the column: 5 gives 0, 10 gives 1, 15 gives 2, and 20 or more is
            // capped at 3. m_amount must be at least 5, since smaller sizes give -1.
            int factor = (m_amount / 5) - 1;
            if (factor > 3)
            {
                factor = 3;
            }
            price = constants.power_up_level_costs[(int)m_powerup_type, factor];
        }

        // The wallet is charged only when it covers the full price; otherwise no tokens move.
        if (game_manager.game_data_stored.token_wallet >= price)
        {
            player_purchase_poweup(price);
        }
        else if (game_manager.game_data_stored.token_wallet < price)
        {
            menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
            menu_manager_script.push_new_state(new menu_buy_coins_state(), (int)constants.MENU_STATES.BUY_MORE_COINS);
        }

        // Runs after either branch so the sprite and cost match any new level.
        refresh_sprites_and_texts();
        base.handle_press_event();
    }

    public void player_canceled_purchase_poweup()
    {
        m_is_in_confirmation_box = false;
        refresh_sprites_and_texts();
    }

    /// <summary>
    /// Deducts the cost once. A gel then rises one level, and the new level is reported to
    /// achievements and analytics. A pack adds the power-up m_amount times and reports the count.
    /// Both flags are checked separately, so if both are set both apply for one charge. It then
    /// saves, refreshes, hides the confirmation box and syncs.
    /// </summary>
    public void player_purchase_poweup(int cost)
    {

        m_is_in_confirmation_box = false;
        game_manager.game_data_stored.token_wallet -= cost;

        if (m_is_power_up_gell)
        {
            game_manager.game_data_stored.level_up_powerup(m_powerup_type);
            game_manager.achiever.gel_upgrade(m_powerup_type);
            game_manager.analytics_purchase("Power Up Gel::" + m_powerup_type.ToString(), game_manager.game_data_stored.powerup_levels[(int)m_powerup_type].ToString(), cost, 1);
        }
        if (m_is_power_up)
        {
            for (int ii = 0; ii < m_amount; ii++)
            {
                game_manager.game_data_stored.powerup_purchased(m_powerup_type);
            }
            game_manager.analytics_purchase(m_powerup_type.ToString(), string.Empty, cost, m_amount);
        }

        game_manager.game_data_stored.save();

        refresh_sprites_and_texts();
        m_confirmation_box_script.hide();
        game_be.sync();
    }

    /// <summary>
    /// With more than one sprite, every entry but the last is hidden and the one at the current
    /// level index is shown, so the list is indexed by level. A single non-null sprite is simply
    /// shown.
    /// </summary>
    private void refresh_sprites_and_texts()
    {
        if(m_powerup_sprites.Count > 1)
        {
            for(int ii = 0 ; ii < m_powerup_sprites.Count - 1 ; ++ii)
            {
                m_powerup_sprites[ii].gameObject.SetActive(false);
            }
            m_powerup_sprites[game_manager.game_data_stored.powerup_levels[(int)m_powerup_type]].gameObject.SetActive(true);
        }
        else if(m_powerup_sprites.Count > 0 && m_powerup_sprites[0] != null)
        {
            m_powerup_sprites[0].gameObject.SetActive(true);
        }

        if (m_is_power_up_gell)
        {
            // The cost shown is read from the current level's column, the same value a press would
            // charge.
            m_text_cost.text = constants.power_up_level_costs[(int)m_powerup_type, game_manager.game_data_stored.powerup_levels[(int)m_powerup_type]].ToString();
        }
        else if (m_is_power_up)
        {
            int price;
            int factor = (m_amount / 5) - 1;
            if (factor > 3)
            {
                factor = 3;
            }
            price = constants.power_up_level_costs[(int)m_powerup_type, factor];

            m_text_cost.text = price.ToString();
        }

        if(m_text_amount != null)
        {
            if(m_is_power_up_gell)
            {
                // The level is shown one-based out of 4; for example, stored level 2 shows 3/4.
                m_text_amount.text = (game_manager.game_data_stored.powerup_levels[(int)m_powerup_type] + 1).ToString() + "/4";
                // At MAX_GEL_LEVEL the cost reads Maxed and every child sprite is greyed to half
                // brightness. This only happens when m_text_amount is set.
                if(game_manager.game_data_stored.powerup_levels[(int)m_powerup_type] == constants.MAX_GEL_LEVEL)
                {
                    m_text_cost.text = "Maxed";
                    SpriteRenderer[] sprs = GetComponentsInChildren<SpriteRenderer>();
                    foreach (SpriteRenderer spr in sprs)
                    {
                        spr.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
                    }
                }
            }
            else if (m_is_power_up)
            {
                m_text_amount.text = "x" + m_amount;
            }
        }
    }
}
