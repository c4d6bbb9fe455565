/*
 * Builds the popup for one brickel in the gallery and handles buying it with tokens. The
 * constructor turns a gallery slot into a block id through BLOCK_ORDER. init instantiates the
 * popup prefab under the camera and uses the saved game data to pick one of three layouts: fully
 * collected, unlocked but short of pieces, or locked. purchase_button spends tokens, saves, and
 * switches the open popup to the collected layout, or opens the coin shop when the wallet is
 * short. shutdown destroys the popup.
 */
using System;
using UnityEngine;

public class menu_brickel_select_state : menu_base
{
    // private variables.
    private GameObject m_apply_button;
    private button_unlock_block m_purchase_button;
    private int m_which_block;
    private int m_gallery_position;

    // constructors.
    public menu_brickel_select_state(int which_block)
    {
        // BLOCK_ORDER maps display order to block ids, so m_which_block indexes every per-block
        // table while m_gallery_position keeps the slot it came from.
        m_which_block = (int)constants.BLOCK_ORDER[which_block];
        m_gallery_position = which_block;
    }

    // interface
    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.BRICKELPEDIA_POPUP;
        m_manager = manager;

        // create the prefab.
        menu_object = MonoBehaviour.Instantiate(
            m_manager.m_menu_state_prefabs[menu_type],
            new Vector3(0.0f, 5.12f, -2.0f),
            Quaternion.identity) as GameObject;

        menu_object.transform.parent = common_script_camera.instance.transform;

        m_apply_button = menu_object.transform.FindChild("button_apply").gameObject;
        // Encodes the block id in the button's name, so block id 4 gives "block_4".
        m_apply_button.name = "block_" + m_which_block;

        m_purchase_button = menu_object.transform.FindChild("purchase_button").GetComponent<button_unlock_block>();
        m_purchase_button.init(this);



        // The piece count that counts as fully collected; it is compared with
        // collected_block_pieces below to choose between the two unlocked layouts.
        int pieces_needed = constants.BLOCK_UNLOCK_PREREQUISITES[m_which_block][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];

        // create the block
        block_script big_block = menu_object.transform.FindChild("big_block").GetComponent<block_script>();

        if (game_manager.game_data_stored.unlocked_blocks[m_which_block])
        {
            TextMesh block_name = menu_object.transform.FindChild("description_box/text_name").GetComponent<TextMesh>();
            block_name.text = game_manager.locale.BLOCK_NAMES[m_which_block];

            big_block.create_look(m_which_block, m_which_block, m_which_block, m_which_block, m_which_block, false, true);

            // destroy the hint icon -- might have left it in from the last time someone lost this brickel
            GameObject hint = GameObject.Find("hint_icon");
            if (hint != null)
            {
                UnityEngine.Object.Destroy(hint);
            }

            // Fully collected: the real description shows, the unlock button and black overlay are
            // hidden, and the apply button stays. Reaching exactly pieces_needed is enough.
            if (game_manager.game_data_stored.collected_block_pieces[m_which_block] >= pieces_needed)
            {
                TextMesh description = menu_object.transform.FindChild("description_box/text_description").GetComponent<TextMesh>();
                description.text = game_manager.locale.BLOCK_DESCRIPTIONS[m_which_block];

                m_purchase_button.gameObject.SetActive(false);
                menu_object.transform.FindChild("black_overlay").gameObject.SetActive(false);
            }
            else
            {

                // Short of pieces: the apply button hides and the unlock button shows its token
                // price, while the black overlay stays over the block.
                TextMesh description = menu_object.transform.FindChild("description_box/text_description").GetComponent<TextMesh>();
                description.text = game_manager.locale.TOKENS_TO_UNLOCK;

                m_apply_button.SetActive(false);

                TextMesh price = menu_object.transform.FindChild("purchase_button/price").GetComponent<TextMesh> ();
                price.text = constants.BLOCK_UNLOCK_PREREQUISITES[m_which_block][constants.BLOCK_UNLOCK_COST].ToString();
            }
		}
		else
		{
			// Locked: the large block preview is removed, and the name and description become the
			// locale's lost text and this block's hint.
			UnityEngine.Object.Destroy(big_block.gameObject);
			
			TextMesh block_name = menu_object.transform.FindChild ("description_box/text_name").GetComponent<TextMesh> ();
			block_name.text = game_manager.locale.LOST;

			TextMesh description = menu_object.transform.FindChild ("description_box/text_description").GetComponent<TextMesh> ();
            description.text = game_manager.locale.BLOCK_HINTS[m_which_block];

			m_apply_button.SetActive (false);
			m_purchase_button.gameObject.SetActive(false);
            menu_object.transform.FindChild("black_overlay").gameObject.SetActive(false);

            // destroy unneeded icons.
            Transform hint_icon = GameObject.Find("hint_icon").transform;
            
            // Picks which hint icon stays visible: 0 keeps customize, 1 keeps location when
            // the THEME slot is not -1, 2 keeps time when the HEIGHT_START slot is -2. THEME is
            // checked first.
            int sprite_to_keep = 0;

            if (constants.BLOCK_UNLOCK_PREREQUISITES[m_which_block][(int)constants.BLOCK_UNLOCK_INDEX.THEME] != -1)
            {
                sprite_to_keep = 1;
            }
            else if (constants.BLOCK_UNLOCK_PREREQUISITES[m_which_block][(int)constants.BLOCK_UNLOCK_INDEX.HEIGHT_START] == -2)
            {
                sprite_to_keep = 2;
            }

            // Each case deactivates the other two child sprites, so exactly one of customize,
            // location and time stays active; with a THEME slot of 3, for instance, case 1 runs
            // and only location remains.
            switch (sprite_to_keep)
            {
                case 0:
                    hint_icon.FindChild("location").gameObject.SetActive(false);
                    hint_icon.FindChild("time").gameObject.SetActive(false);
                    break;
                case 1:
                    hint_icon.FindChild("customize").gameObject.SetActive(false);
                    hint_icon.FindChild("time").gameObject.SetActive(false);
                    break;
                case 2:
                    hint_icon.FindChild("customize").gameObject.SetActive(false);
                    hint_icon.FindChild("location").gameObject.SetActive(false);
                    break;
            }
		}
	}
	
	override public void input()
	{
		
	}
	
	override public void shutdown()
	{
		if (menu_object != null)
		{
			UnityEngine.Object.Destroy(menu_object);
		}
	}

    public void purchase_button()
    {
        // The token price and the full piece count both come from this block's prerequisite row.
        int price = constants.BLOCK_UNLOCK_PREREQUISITES[m_which_block][constants.BLOCK_UNLOCK_COST];
        int prerequisite_cost = constants.BLOCK_UNLOCK_PREREQUISITES[m_which_block][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];

        // A wallet equal to the price is enough; with 120 tokens and a price of 100, the wallet is
        // left at 20.
        if (game_manager.game_data_stored.token_wallet >= price)
        {
            game_manager.game_data_stored.token_wallet -= price;
            game_manager.game_data_stored.unlocked_blocks[m_which_block] = true;

            // Marking all pieces as collected means a later init for this block takes the fully
            // collected layout.
            game_manager.game_data_stored.collected_block_pieces[m_which_block] = prerequisite_cost;

            // save the results.
            game_manager.game_data_stored.save();
            game_manager.analytics_purchase("BUY_BRICKEL_UNLOCK", ((constants.BLOCKS)m_which_block).ToString(), price, 1);

            // Redraws the open popup to match the fully collected layout that init builds, without
            // reopening the state.
            block_script big_block = menu_object.transform.FindChild("big_block").GetComponent<block_script>();
            big_block.create_look(m_which_block,m_which_block,m_which_block,m_which_block,m_which_block, false, true);

            menu_object.transform.FindChild("black_overlay").gameObject.SetActive(false);

            TextMesh block_name = menu_object.transform.FindChild("description_box/text_name").GetComponent<TextMesh>();
            block_name.text = game_manager.locale.BLOCK_NAMES[m_which_block];

            TextMesh description = menu_object.transform.FindChild("description_box/text_description").GetComponent<TextMesh>();
            description.text = game_manager.locale.BLOCK_DESCRIPTIONS[m_which_block];

            m_purchase_button.gameObject.SetActive(false);
            m_apply_button.SetActive(true);

            game_manager.achiever.brickelz_set_collected();
        }
        else
        {
            // Without enough tokens, the menu manager is found by object name and the coin
            // purchase dialog is pushed as a new state.
            menu_manager control = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
            control.push_new_state(new menu_buy_coins_state(), (int)constants.MENU_STATES.BUY_MORE_COINS);
        }
    }
}
