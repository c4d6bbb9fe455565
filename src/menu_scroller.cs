/*
 * Drags and flings this object vertically with the mouse or a single touch, keeping it between its
 * starting height and a limit set by the bottom object and the bottom arrow. Awake records the
 * start position and the positions of the bar and arrow, then calls initialize to compute the
 * bottom limit and possibly restore a position saved by backup_screen_pos. Each Update reads
 * input, applies any remaining fling speed, then puts the top bar and bottom arrow back at their
 * recorded world positions. Every move goes through scroll_screen, which applies both limits.
 */
using UnityEngine;

public class menu_scroller : MonoBehaviour
{
    /// <summary>
    /// Optional: every use is guarded by a null check.
    /// </summary>
    public Transform m_top_bar;
    /// <summary>
    /// Required: Awake and update_nonscrolling_elements use it without a null check.
    /// </summary>
    public Transform m_bottom_arrow;
    public Transform m_bottom_object;

    /// <summary>
    /// When nonzero, this amount replaces the sprite-derived value that initialize subtracts from
    /// the bottom object's y.
    /// </summary>
    public float m_scrolling_distance;

    // private vars
    private Transform m_transform;
    /// <summary>
    /// Offset from this transform's y to the bottom limit point; adding it to a candidate scroll y
    /// gives where that point would end up.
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
    private Vector3 m_top_bar_position = Vector3.zero;
    private Vector3 m_bottom_arrow_position = Vector3.zero;

    /// <summary>
    /// Transform position captured at touch down; drag offsets are added to this snapshot, not to
    /// the current position, so the content follows the total finger travel.
    /// </summary>
    private Vector3 m_screen_position = Vector3.zero;
    private Vector3 m_touch_start_pos = Vector3.zero;
    private Vector3 m_touch_last_pos = Vector3.zero;
    /// <summary>
    /// Position recorded one held frame before the last; the release speed is measured from it.
    /// </summary>
    private Vector3 m_touch_older_pos = Vector3.zero;

    /// <summary>
    /// Fling step in world units per frame; only y is used.
    /// </summary>
    private Vector3 m_acceleration = Vector3.zero;

    // static class property
    private static Vector3 ms_backup_screen_position = Vector3.zero;

    // UNITY MAIN FUNCTIONS
    void Awake()
    {
        m_transform = transform;
        m_start_position = m_transform.position;
        
        m_bottom_arrow_position = m_bottom_arrow.position;
        if(m_top_bar != null) {
            m_top_bar_position = m_top_bar.position;
        }

        // Must run after m_transform is assigned, because initialize reads its position.
        initialize(m_bottom_object);
    }
	
	void Update ()
    {
        update_scroll_inputs();
        update_scroll_flinging();
        update_nonscrolling_elements();
	}

    // PUBLIC FUNCTIONS
    public void initialize(Transform bottom_object)
    {
        // Calculate the minimun scroller position with the bottom object
        if (bottom_object != null)
        {
            m_bottom_object = bottom_object;
            // Example: with m_scrolling_distance 0 and a sprite whose extents.y is 2, bounds_y is
            // 1.
            float bounds_y = m_scrolling_distance != 0 ? m_scrolling_distance : m_bottom_object.GetComponent<SpriteRenderer>().sprite.bounds.extents.y / 2;
            // Example: bottom object at y -20, scroller at y 0 and bounds_y 1 give an offset of
            // -21.
            m_bottom_object_offset = m_bottom_object.position.y - m_transform.position.y - bounds_y;
        }
        GameObject tutorial_tap = GameObject.Find("tutorial_tap");
        if(tutorial_tap != null)
        {
            m_dont_scroll = true;
        }

        // if static screen_pos is different to zero there was a previous menu so position this new menu to that screen_pos
        // otherwise we will start from the start_position
        if(ms_backup_screen_position != Vector3.zero)
        {
            // The saved position is cleared after use, so only the next initialize on any instance
            // picks it up; a saved position of exactly zero counts as none.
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
            // Resetting the three touch positions to the same point makes the first drag frame
            // move nothing.
            m_screen_position = m_transform.position;
            // A touch stops any fling, so the content follows the finger.
            m_acceleration = Vector3.zero;
        }
        else if (Input.GetMouseButton(0))
        {
            m_touch_older_pos = m_touch_last_pos;
            m_touch_last_pos = current_touch_pos;

            // Each 100 pixels of vertical travel since touch down moves the content 1 world unit;
            // dragging up 250 px gives +2.5 on the snapshot y.
            Vector3 dragging = new Vector3(0.0f, (current_touch_pos.y - m_touch_start_pos.y) / 100f, 0.0f);
            Vector3 new_scroll_pos = m_screen_position + dragging;
            scroll_screen(new_scroll_pos);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // The release speed is the pointer movement since m_touch_older_pos divided by 100,
            // clamped to ±0.5; a 80 px movement gives 0.8, which is cut to 0.5.
            m_acceleration = new Vector3(0.0f, (current_touch_pos.y - m_touch_older_pos.y) / 100f, 0.0f);
            if (m_acceleration.y > MAX_SCROLL_SPEED)
            {
                m_acceleration.y = MAX_SCROLL_SPEED;
            }
            else if (m_acceleration.y < -MAX_SCROLL_SPEED)
            {
                m_acceleration.y = -MAX_SCROLL_SPEED;
            }

            m_touch_last_pos = Vector3.zero;
            m_touch_older_pos = Vector3.zero;
        }
    }

    void scroll_screen(Vector3 new_scroll_pos)
    {
        // checks for dragging bounds
        float screen_offset = new_scroll_pos.y + m_bottom_object_offset;
        // Upper limit: if the bottom point would rise above the arrow, shift down by the
        // overshoot; with the arrow at -4 and screen_offset -3, distance is -1 and the point lands
        // on -4.
        if (screen_offset > m_bottom_arrow.position.y)
        {
            float distance = m_bottom_arrow.position.y - screen_offset;
            m_transform.position = new_scroll_pos + new Vector3(0.0f, distance, 0.0f);
        }
        else if (new_scroll_pos.y < m_start_position.y)
        {
            // Lower limit: the content never goes below its start y; x is kept from the current
            // position and z from the start position.
            m_transform.position = new Vector3(m_transform.position.x, m_start_position.y, m_start_position.z);
        }
        else
        {
            m_transform.position = new_scroll_pos;
        }
    }

    void update_scroll_flinging()
    {
        // Speeds within ±0.1 end the fling and are zeroed, so a small release speed never scrolls.
        if (m_acceleration.y < -0.1f || m_acceleration.y > 0.1f)
        {
            // Decay is applied before the move; at 60 fps the factor is about 0.924, so a 0.5
            // fling drops below 0.1 after about 21 frames.
            m_acceleration *= (1.0f - Time.deltaTime) * 0.94f;
            Vector3 new_scroll_pos = m_transform.position + new Vector3(0.0f, m_acceleration.y, 0.0f);
            scroll_screen(new_scroll_pos);
        }
        else
        {
            m_acceleration = Vector3.zero;
        }
    }

    void update_nonscrolling_elements()
    {
        if(m_top_bar != null)
        {
            // Runs after the scroll steps each frame, so any movement the scroll gives these
            // objects is undone before rendering.
            m_top_bar.position = m_top_bar_position; 
        }
        m_bottom_arrow.position = m_bottom_arrow_position;
    }

    
}
