/*
 * Shows the brickel gallery: a header with how many brickelz are unlocked out of the maximum, and
 * a grid of entries cloned from a template, one per BLOCK_ORDER slot. An entry shows a question
 * mark when its block is locked, a piece counter when it is unlocked but not fully collected, and
 * the short name otherwise, with the player's avatar brickel tinted. Once the grid is built, the
 * last clone is handed to the side scroller and the template is hidden. shutdown destroys the
 * whole menu.
 */
using System;
using UnityEngine;

public class menu_brickelpedia_state : menu_base
{
    // private data.
    Transform m_menu_transform;

    // constructors.
    public menu_brickelpedia_state()
    {
    }

    // interface.
    override public void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.BRICKELPEDIA;
        m_manager = manager;

        // create the prefab.
        menu_object = MonoBehaviour.Instantiate(
            m_manager.m_menu_state_prefabs[menu_type],
            new Vector3(0.0f, 5.12f, -2.0f),
            Quaternion.identity) as GameObject;

        m_menu_transform = menu_object.transform;
        m_menu_transform.parent = common_script_camera.instance.transform;


        // update the discover text.
        TextMesh discover_text = m_menu_transform.FindChild("discover_text").GetComponent<TextMesh>();
        // The empty string forces string concatenation, so 7 unlocked out of a maximum of 30 reads
        // "7 / 30".
        discover_text.text = "" + game_manager.game_data_stored.number_of_brickelz_unlocked() + " / " + constants.MAX_BRICKELZ;

        create_scrolling_list();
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

    private void create_scrolling_list()
    {
        // Stays -1 unless the avatar's bottom, color, eyes and mouth indices all match, which is
        // the uniform look that create_look builds from one id; only then does the avatar count as
        // that brickel.
        int avatar_block_id = -1;

        block_manager.block_class avatar_block = game_manager.game_data_stored.avatar_block;
        if (avatar_block.m_bottom_index == avatar_block.m_color_index && avatar_block.m_bottom_index == avatar_block.m_eyes_index && avatar_block.m_bottom_index == avatar_block.m_mouth_index)
        {
            avatar_block_id = avatar_block.m_bottom_index;
        }

        // set up the position and active stuff.
        Transform scroller = m_menu_transform.FindChild("scroller");
        GameObject entry_base = m_menu_transform.FindChild("scroller/entry_0").gameObject;

        GameObject entry = null;

        for (int i = 0; i < constants.MAX_BRICKELZ; i++)
        {
            int id = (int)constants.BLOCK_ORDER[i];

            int pieces_needed = constants.BLOCK_UNLOCK_PREREQUISITES[id][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];

            // create the entry for the discovery list
            entry = UnityEngine.Object.Instantiate(entry_base) as GameObject;
            entry.name = "entry_" + i;

            Transform set_up = entry.transform;
            // Entries are parented to the scroller before positioning, so the localPosition below
            // is relative to it.
            set_up.parent = scroller; // update this at the end.

            //  get the x,y coords from i.
            float y = (i % 3) - 1;
            float x = (i / 3) - 1;            

            set_up.localPosition = new Vector3(x * 2.25f, y * -2.18f - 2.5f, 0.0f);
            set_up.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            block_script block = set_up.GetComponentInChildren<block_script>();

            if (game_manager.game_data_stored.unlocked_blocks[id])
            {
                // hide the question mark.
                set_up.FindChild("question").gameObject.SetActive(false);

                // create block
                block.create_look(id, id, id, id, id, false, false);

                if (game_manager.game_data_stored.newly_discovered_blocks[id])
                {
                    set_up.FindChild("new_effect").GetComponent<ParticleSystem>().Play();
                }

                // Unlocked but short of pieces: the overlay stays and the text shows collected
                // over needed, such as "2/5".
                if (game_manager.game_data_stored.collected_block_pieces[id] < pieces_needed)
                {
                    string progress_text = game_manager.game_data_stored.collected_block_pieces[id] + "/" + pieces_needed.ToString();
                    set_up.FindChild("discover_text").GetComponent<TextMesh>().text = progress_text;
                }
                else
                {
                    // those who have been collected.
                    set_up.FindChild("black_overlay").gameObject.SetActive(false);
                    set_up.FindChild("discover_text/image_little_brickel").gameObject.SetActive(false);

                    TextMesh block_name = set_up.FindChild("discover_text").GetComponent<TextMesh>();
                    block_name.text = game_manager.locale.BLOCK_SHORT_NAMES[id];
                    block_name.anchor = TextAnchor.MiddleCenter;
                    block_name.alignment = TextAlignment.Center;

                    // Centres the name and its bar horizontally, keeping their y and z, now that
                    // the little brickel icon beside them is hidden.
                    block_name.transform.localPosition = new Vector3(0.0f, block_name.transform.localPosition.y, block_name.transform.localPosition.z);

                    Transform bar = set_up.FindChild("discover_text/discover_bar");
                    bar.localPosition = new Vector3(0.0f, bar.localPosition.y, bar.localPosition.z);

                    // check for avatar position
                    if (id == avatar_block_id)
                    {
                        // Only a fully collected entry can get the avatar highlight.
                        SpriteRenderer bg = set_up.FindChild("button_bg").GetComponent<SpriteRenderer>();
                        bg.color = new Color(0.0f, 255.0f, 0.0f);
                    }
                }
            }
            else
            {
                // this is the case when the block is still locked.
                // hide the black overlay, the block and the discover text.
                set_up.FindChild("black_overlay").gameObject.SetActive(false);
                // Locked entries keep only the question mark visible.
                set_up.FindChild("block_1").gameObject.SetActive(false);
                set_up.FindChild("discover_text").gameObject.SetActive(false);
            }
        }

        // now add the script to the scroller and pass the entry for copying.
        scroller.GetComponent<menu_sidescroller>().initialize(entry.transform);
        // The template is deactivated only after the loop, so the clones made from it stay active.
        entry_base.SetActive(false);
    }
}
