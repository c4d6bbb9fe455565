/*
 * Unlock notice state: init shows the first block id in the game manager's just-unlocked list on
 * the prefab's block, then removes that id, so each init uses up one entry. The list must hold at
 * least one id when init runs. The prefab is parented to the camera at (0, 5.12, -2), and shutdown
 * destroys it.
 */
using UnityEngine;

public class menu_unlocked_state : menu_base
{
    public override void init(menu_manager manager)
    {
        menu_type = (int)constants.MENU_STATES.UNLOCKED;
        m_manager = manager;

        menu_object = Object.Instantiate(m_manager.m_menu_state_prefabs[menu_type], new Vector3(0.0f, 5.12f, -2.0f), Quaternion.identity) as GameObject;
        menu_object.transform.parent = common_script_camera.instance.transform;

        // With two ids waiting, this state shows the first; the next init shows the second.
        int new_block_id = game_manager.instance.m_blocks_just_unlocked[0];
        block_script block = menu_object.GetComponentInChildren<block_script>();
        // The same id is passed for all five parts, so the block is drawn in one look.
        block.create_look(new_block_id, new_block_id, new_block_id, new_block_id, new_block_id, false);

        game_manager.instance.m_blocks_just_unlocked.RemoveAt(0);
    }

    public override void input()
    {
    }

    public override void shutdown()
    {
        if (menu_object != null)
        {
            Object.Destroy(menu_object);
        }
    }
}
