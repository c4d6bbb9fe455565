/*
 * Draws a column that shows one block's unlock progress. init stacks hight_in_rows segments
 * between a bottom and a top piece and dresses the block in its own look. Update keeps the column
 * a fixed distance right of the camera and refreshes the collected / needed count.
 */
using UnityEngine;

public class discovery_zone : MonoBehaviour
{
    public GameObject           m_stackable_sprite;
    public GameObject           m_stackable_sprite_top;
    public GameObject           m_stackable_sprite_bottom;
    public TextMesh             m_amount_text;
    public block_script         m_block_script;

    private int                 m_block_id;

    public void init(int block_id, int hight_in_rows)
    {
        // Segment i sits at i * 0.64 + 0.32, and the top moves to i * 0.64 + 0.64 on each pass.
        // For 3 rows, segments land at 0.96, 1.60 and 2.24 and the top at 2.56. With 0 rows no
        // segment is made and the top keeps its place.
        for (int i = 1; i < hight_in_rows + 1; i++)
        {
            var segment = Instantiate(m_stackable_sprite, Vector3.zero, Quaternion.identity) as GameObject;
            segment.transform.parent = transform;
            segment.transform.localPosition = new Vector3(0, i * 0.64f + 0.32f, 0);

            m_stackable_sprite_top.transform.localPosition = new Vector3(0, i * 0.64f + 0.64f, 0);

        }


        m_stackable_sprite_bottom.transform.localPosition = new Vector3(0, 0, 0);

        m_block_id = block_id;

       block_manager.block_class block_wrapper = new block_manager.block_class();
       block_wrapper.m_bottom_index = block_wrapper.m_color_index = block_wrapper.m_eyes_index = block_wrapper.m_mouth_index = block_wrapper.m_top_index  = m_block_id;

       m_block_script.create_look(block_wrapper, false, false);

       m_amount_text.transform.localPosition = new Vector3(m_amount_text.transform.localPosition.x, m_stackable_sprite_top.transform.localPosition.y, m_amount_text.transform.localPosition.z);
    }


    void Update()
    {
        // Follows the camera on x only, 3.84 units to its right.
        transform.position = new Vector3(common_script_camera.instance.transform.position.x + 3.84f, transform.position.y, transform.position.z);

        // Same target that dialog_buy_theme checks before lifting a fade cover, refreshed every
        // frame.
        m_amount_text.text = game_manager.game_data_stored.collected_block_pieces[m_block_id] + " / "+ constants.BLOCK_UNLOCK_PREREQUISITES[m_block_id][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
    }
}
