/*
 * Fills and runs the theme purchase dialog. set_up moves the dialog on screen and hides the
 * m_buttons_tranny group. It then shows the theme's picture, localized title and text, its price
 * or PLAY if owned, and up to three of the theme's blocks. buy_theme_button_event either starts
 * play in an owned theme, buys the theme if the wallet covers the price, or opens the buy coins
 * menu. close_dialog_box moves the dialog back off screen, shows the button group again and has
 * the theme button refresh its price.
 */
using UnityEngine;

public class dialog_buy_theme : MonoBehaviour
{
    //There are 3 locked blocks in the theme dialog box
    //The block script references are used to create them
    //Locked block sprites are set to either activuated or 
    //inactivated dependent on whether they are unlocked
    public TextMesh m_title;
    public TextMesh m_description;
    public SpriteRenderer m_theme_sprite;
    public SpriteRenderer m_token_sprite;
    public TextMesh m_token_cost;
    public block_script block_script_1;
    public block_script block_script_2;
    public block_script block_script_3;
    public GameObject m_locked_block_1;
    public GameObject m_locked_block_2;
    public GameObject m_locked_block_3;
	public GameObject m_fade_cover_1;
	public GameObject m_fade_cover_2;
	public GameObject m_fade_cover_3;
    public GameObject m_question_1;
    public GameObject m_question_2;
    public GameObject m_question_3;
    public Transform m_buttons_tranny;

    /// <summary>
    /// Set by set_up and used by close_dialog_box, so set_up must run before a purchase closes the
    /// dialog.
    /// </summary>
    private button_theme_changer m_button_theme_changer_script;
	
	/// <summary>
	/// The theme set_up last showed; every branch of buy_theme_button_event acts on it.
	/// </summary>
	private constants.THEMES m_theme;

	void Start () 
	{
		
	}
    
    //Sets the text and color of the dialog box
    //Also sets the locked block sprites
	public void set_up(constants.THEMES theme, Sprite theme_sprite, button_theme_changer button_theme_changer_script)
	{
        // Turned back on at each call because the owned branch below hides it, so an earlier owned
        // theme does not leave it hidden.
        m_token_sprite.enabled = true;

        m_button_theme_changer_script = button_theme_changer_script;

        m_buttons_tranny.gameObject.SetActive(false);
		// x 0 puts the dialog in view; close_dialog_box parks it at x 99.
		transform.localPosition = new Vector3(0, 0, transform.localPosition.z);

		m_theme = theme;
		
		m_theme_sprite.sprite = theme_sprite;
		// THEME_TEXT_HEADER_AND_BODY has one row per theme: column 0 is the title and column 1 the
		// body.
		m_title.text = game_manager.locale.THEME_TEXT_HEADER_AND_BODY[(int)theme,0];
		m_description.text = game_manager.locale.THEME_TEXT_HEADER_AND_BODY[(int)theme,1];

        if (game_manager.game_data_stored.is_theme_owned(m_theme))
        {
            m_token_cost.text = "PLAY";
            m_token_sprite.enabled = false;
        }
        else if (game_manager.game_data_stored.b_build)
        {
            // b_build selects the constants_2 price table instead of constants;
            // buy_theme_button_event charges from the same table.
            m_token_cost.text = constants_2.THEME_COSTS[(int)theme].ToString();
        }
        else
        {
            m_token_cost.text = constants.THEME_COSTS[(int)theme].ToString();
        }
		

        // All three slots are first reset to hidden, with the question mark and fade cover on, so
        // nothing from an earlier call carries over; only the slots the theme lists are turned on
        // below.
        m_locked_block_1.SetActive(false);
        m_question_1.SetActive(true);
		m_fade_cover_1.SetActive(true);
        block_script_1.gameObject.SetActive(false);
        m_locked_block_2.SetActive(false);
        m_question_2.SetActive(true);
		m_fade_cover_2.SetActive(true);
        block_script_2.gameObject.SetActive(false);
        m_locked_block_3.SetActive(false);
        m_question_3.SetActive(true);
		m_fade_cover_3.SetActive(true);
        block_script_3.gameObject.SetActive(false);

        int block_id;

        //Render block only if it has been unlocked
        if (constants.THEME_BRICKELZ[(int)theme].Length > 0)
        {
            // A listed block shows a locked slot. The block replaces the question mark once
            // unlocked, and the fade cover lifts only when the collected pieces equal its row's
            // BLOCK_UNLOCK_PREREQUISITES_NEEDED entry, the same target discovery_zone shows.
            block_id = constants.THEME_BRICKELZ[(int)theme][0];
            m_locked_block_1.gameObject.SetActive(true);
            if (game_manager.game_data_stored.unlocked_blocks[block_id])
            {
                m_question_1.SetActive(false);
                block_script_1.gameObject.SetActive(true);
                // block_id is passed for all five look indices, so the block is drawn entirely in
                // its own look.
                block_script_1.create_look(new block_manager.block_class(block_id, block_id, block_id, block_id, block_id), false, false);
				if (game_manager.game_data_stored.collected_block_pieces[block_id] == constants.BLOCK_UNLOCK_PREREQUISITES[block_id][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
				{
					m_fade_cover_1.SetActive(false);
				}
            }
        }

        // The second and third slots follow the same rules; a theme listing more than three blocks
        // shows only the first three.
        if (constants.THEME_BRICKELZ[(int)theme].Length > 1)
        {
            block_id = constants.THEME_BRICKELZ[(int)theme][1];
            m_locked_block_2.gameObject.SetActive(true);
            if (game_manager.game_data_stored.unlocked_blocks[block_id])
            {
                m_question_2.SetActive(false);
                block_script_2.gameObject.SetActive(true);
                block_script_2.create_look(new block_manager.block_class(block_id, block_id, block_id, block_id, block_id), false, false);
				if (game_manager.game_data_stored.collected_block_pieces[block_id] == constants.BLOCK_UNLOCK_PREREQUISITES[block_id][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
				{
					m_fade_cover_2.SetActive(false);
				}
            }
        }

        if (constants.THEME_BRICKELZ[(int)theme].Length > 2)
        {
            block_id = constants.THEME_BRICKELZ[(int)theme][2];
            m_locked_block_3.gameObject.SetActive(true);
            if (game_manager.game_data_stored.unlocked_blocks[block_id])
            {
                m_question_3.SetActive(false);
                block_script_3.gameObject.SetActive(true);
                block_script_3.create_look(new block_manager.block_class(block_id, block_id, block_id, block_id, block_id), false, false);
				if (game_manager.game_data_stored.collected_block_pieces[block_id] == constants.BLOCK_UNLOCK_PREREQUISITES[block_id][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
				{
					m_fade_cover_3.SetActive(false);
				}
            }
        }
	}
    
    //Buy theme if they have enough tokens in their wallet
    //Otherwise set them to the 'buy coins' menu
	private void buy_theme_button_event()
	{
		if (game_manager.game_data_stored.is_theme_owned(m_theme))
		{
            // An owned theme loads its scene additively in the background, becomes the current
            // theme and moves the menu to gameplay, with no tokens spent.
            Application.LoadLevelAdditiveAsync(constants.THEME_SCENE_NAME[(int)m_theme]);
            game_manager.game_data_stored.current_theme = (int)m_theme;
            menu_manager menu_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
            menu_script.push_new_state(new gameplay_state(), (int)constants.MENU_STATES.GAMEPLAY);
            game_manager.analytics_event("Theme Played", "Theme", m_theme.ToString(), 1L);
		}
		else if(game_manager.game_data_stored.token_wallet >= (game_manager.game_data_stored.b_build ? constants_2.THEME_COSTS : constants.THEME_COSTS)[(int)m_theme])
		{
            // The price comes from the same table set_up displayed; with 250 tokens and a price of
            // 200, for example, 50 tokens remain.
            game_manager.game_data_stored.token_wallet -= (game_manager.game_data_stored.b_build ? constants_2.THEME_COSTS : constants.THEME_COSTS)[(int)m_theme];
			game_manager.game_data_stored.purchase_theme(m_theme);
            game_manager.game_data_stored.current_theme = (int)m_theme;

			game_manager.analytics_purchase("BUY_THEME", m_theme.ToString(), constants.THEME_COSTS[(int)m_theme], 1);
            game_manager.analytics_event("Theme Played", "Theme", m_theme.ToString(), 1L);

            Application.LoadLevelAdditiveAsync(constants.THEME_SCENE_NAME[(int)m_theme]);

            menu_manager menu_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
            menu_script.push_new_state(new gameplay_state(), (int)constants.MENU_STATES.GAMEPLAY);
			game_manager.analytics_event("Theme Purchased", "Theme", m_theme.ToString(), 1L);
            // Closing also refreshes the theme button's price through the changer script saved by
            // set_up.
            close_dialog_box();
		}
        else // if they don't have enough coins
        {
            // With too few tokens the dialog stays open and the buy coins menu is pushed on top.
            menu_manager menu_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
            menu_script.push_new_state(new menu_buy_coins_state(), (int)constants.MENU_STATES.BUY_MORE_COINS);
        }
	}

    /// <summary>
    /// Restores the button group, parks the dialog at x 99 and calls update_price on the theme
    /// button saved by set_up.
    /// </summary>
    private void close_dialog_box()
    {
        m_buttons_tranny.gameObject.SetActive(true);
        transform.localPosition = new Vector3(99, 0, transform.localPosition.z);

        //Update theme button price
        m_button_theme_changer_script.update_price();

    }
}
