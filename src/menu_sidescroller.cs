/*
 * Drags and flings this object horizontally with the mouse or a single touch. Content can move
 * left of its start position until the bottom object's limit point reaches the side arrow, and
 * never right of the start. Awake records the start position, then initialize computes the limit
 * offset and may restore a position saved by backup_screen_pos. Each Update reads input and then
 * applies any remaining fling speed, and all moves pass through scroll_screen.
 */
using UnityEngine;

public class menu_sidescroller : MonoBehaviour
{
    public Transform m_side_arrow;
    public Transform m_bottom_object;

    /// <summary>
    /// When nonzero, this amount replaces the sprite-derived value that initialize subtracts from
    /// the bottom object's x.
    /// </summary>
    public float m_scrolling_distance;

    // private vars
    private Transform m_transform;
    /// <summary>
    /// Offset from this transform's x to the limit point on the bottom object; adding it to a
    /// candidate x gives where that point would land.
    /// </summary>
    private float m_bottom_object_offset;
    /// <summary>
    /// Set by initialize when a "tutorial_tap" object exists; input is then ignored for the life of
    /// this component.
    /// </summary>
    private bool m_dont_scroll = false;

    // constants vars
    private float MAX_SCROLL_SPEED = 0.5f;

    // private math class
    private Vector3 m_start_position = Vector3.zero;
    private Vector3 m_side_arrow_position = Vector3.zero;

    /// <summary>
    /// Snapshot taken at touch down; drag offsets are added to it rather than to the current
    /// position.
    /// </summary>
    private Vector3 m_screen_position = Vector3.zero;
    private Vector3 m_touch_start_pos = Vector3.zero;
    private Vector3 m_touch_last_pos = Vector3.zero;
    private Vector3 m_touch_older_pos = Vector3.zero;

    /// <summary>
    /// Fling step in world units per frame; only x is used.
    /// </summary>
    private Vector3 m_acceleration = Vector3.zero;

    // static class property
    private static Vector3 ms_backup_screen_position = Vector3.zero;

    // UNITY MAIN FUNCTIONS
    void Awake()
    {
        m_transform = transform;
        m_start_position = m_transform.position;

        m_side_arrow_position = m_side_arrow.position;

        // Must run after m_transform is set, since initialize reads its position.
        initialize(m_bottom_object);
    }

    void Update()
    {
        update_scroll_inputs();
        update_scroll_flinging();
    }

    // PUBLIC FUNCTIONS
    public void initialize(Transform bottom_object)
    {
        // Calculate the minimun scroller position with the bottom object
        if (bottom_object != null)
        {
            m_bottom_object = bottom_object;
            // Example: with m_scrolling_distance 0 and sprite extents.x of 3, bounds_x is 1.5.
            float bounds_x = m_scrolling_distance != 0 ? m_scrolling_distance : m_bottom_object.GetComponent<SpriteRenderer>().sprite.bounds.extents.x / 2;
            // Example: bottom object at x 12, scroller at x 0 and bounds_x 1.5 give an offset of
            // 10.5.
            m_bottom_object_offset = m_bottom_object.position.x - m_transform.position.x - bounds_x;
        }

        GameObject tutorial_tap = GameObject.Find("tutorial_tap");
        if(tutorial_tap != null)
        {
            m_dont_scroll = true;
        }

        // if static screen_pos is different to zero there was a previous menu so position this new menu to that screen_pos
        // otherwise we will start from the start_position
        if (ms_backup_screen_position != Vector3.zero)
        {
            // Cleared after use so only one later initialize restores it; a saved position of
            // exactly zero counts as none.
            m_transform.position = ms_backup_screen_position;
            ms_backup_screen_position = Vector3.zero;
        }
    }

    public void backup_screen_pos()
    {
        // save current screen position for elements that contain a scrolling object
        ms_backup_screen_position = m_transform.position;
    }

    // PRIVATE FUNCTIONS
    void update_scroll_inputs()
    {
        if (m_dont_scroll)
        {
            return;
        }

        Vector3 current_touch_pos = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            m_touch_start_pos = current_touch_pos;
            m_touch_last_pos = current_touch_pos;
            m_touch_older_pos = current_touch_pos;
            m_screen_position = m_transform.position;
        }
        else if (Input.GetMouseButton(0))
        {
            m_touch_older_pos = m_touch_last_pos;
            m_touch_last_pos = current_touch_pos;

            // Each 100 pixels of horizontal travel since touch down moves the content 1 world
            // unit; dragging left 300 px gives -3 on the snapshot x.
            Vector3 dragging = new Vector3((current_touch_pos.x - m_touch_start_pos.x) / 100.0f, 0.0f, 0.0f);
            Vector3 new_scroll_pos = m_screen_position + dragging;
            scroll_screen(new_scroll_pos);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Release speed is the movement since m_touch_older_pos divided by 100, clamped to
            // ±0.5; -70 px gives -0.7, cut to -0.5.
            m_acceleration = new Vector3((current_touch_pos.x - m_touch_older_pos.x) / 100.0f, 0.0f, 0.0f);
            if (m_acceleration.x > MAX_SCROLL_SPEED)
            {
                m_acceleration.x = MAX_SCROLL_SPEED;
            }
            else if (m_acceleration.x < -MAX_SCROLL_SPEED)
            {
                m_acceleration.x = -MAX_SCROLL_SPEED;
            }

            m_touch_last_pos = Vector3.zero;
            m_touch_older_pos = Vector3.zero;
        }
    }

    void scroll_screen(Vector3 new_scroll_pos)
    {
        // checks for dragging bounds
        float screen_offset = new_scroll_pos.x + m_bottom_object_offset;
        // Left limit: if the limit point would pass left of the side arrow, shift right by the
        // gap; with the arrow at 3 and screen_offset 2, the content moves 1 to the right.
        if (screen_offset < m_side_arrow.position.x)
        {
            float distance = m_side_arrow.position.x - screen_offset;
            m_transform.position = new_scroll_pos + new Vector3(distance, 0.0f, 0.0f);
        }
        else if (new_scroll_pos.x > m_start_position.x)
        {
            // Right limit: x never exceeds the start x; y is kept from the current position and z
            // from the start.
            m_transform.position = new Vector3(m_start_position.x, m_transform.position.y, m_start_position.z);
        }
        else
        {
            m_transform.position = new_scroll_pos;
        }
    }

    void update_scroll_flinging()
    {
        // Speeds within ±0.1 end the fling and are zeroed.
        if (m_acceleration.x < -0.1f || m_acceleration.x > 0.1f)
        {
            // Decay is applied before the move; at 60 fps the factor is about 0.924, so 0.5 drops
            // below 0.1 in about 21 frames.
            m_acceleration *= (1.0f - Time.deltaTime) * 0.94f;
            Vector3 new_scroll_pos = m_transform.position + new Vector3(m_acceleration.x, 0.0f, 0.0f);
            scroll_screen(new_scroll_pos);
        }
        else
        {
            m_acceleration = Vector3.zero;
        }
    }
}
