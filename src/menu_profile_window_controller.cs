/*
 * Drives a three-page horizontal profile window. Update tracks the primary pointer, and once a
 * drag is mostly sideways it hands control to the horizontal scroller by disabling this component.
 * scrolling_stoped restores this component and steps the page index one left or right. It then
 * moves the active dot, enables that page's vertical scroller and starts a lerp of this transform
 * to the page's x.
 */
using UnityEngine;

public class menu_profile_window_controller : MonoBehaviour
{
    /// <summary>
    /// Pixel distance on either axis beyond which a finished drag counts as a long swipe.
    /// </summary>
    private const int LONG_SWIP_DISTANCE    = 300;

    /// <summary>
    /// Bounds on horizontal drag, in hundreds of pixels, for locking a drag as horizontal: between
    /// 50 and 200 px.
    /// </summary>
    private const float SCROLL_MIN_THRESHOLD = 0.5f;
    private const float SCROLL_MAX_THRESHOLD = 2.0f;
    public scroller m_horizontal_scroller_script,
                    m_achievement_scroller_script,
                    m_leaderboard_scroller_script;

    public SpriteRenderer m_active_dot;
    public SpriteRenderer m_dot_1,
                          m_dot_2,
                          m_dot_3;
    // vars
    private Vector3 m_touch_start_pos = Vector3.zero;
    private Vector3 m_mouse_pos       = Vector3.zero;
    private Vector3 m_delta           = Vector3.zero;
    private Vector3 m_scroll_to_position = Vector3.zero;
    private int     m_old_box_in_mid  = 0;
    private bool     m_swip_direction_set;
    private bool     m_swip_direction_h;
    private bool     m_swip_was_long;
    private int      m_box_to_center_onto;


    private bool    m_should_keep_moving_to_center_position = false;
    private float   m_time;


    void Start()
    {
        // This call returns at once while no horizontal swipe is recorded, so in effect Start only
        // disables the three scrollers.
        set_horizontal_scrolling_ability(false);

        m_horizontal_scroller_script.enabled = false;
        m_achievement_scroller_script.enabled = false;
        m_leaderboard_scroller_script.enabled = false;
    }


    void Update()
    {
        calculate_direction();

        if(m_should_keep_moving_to_center_position)
        {
            move_to_center_position();
        }
    }

    private void calculate_direction()
    {
        m_mouse_pos = Input.mousePosition;

        if (Input.GetMouseButtonDown(0))
        {
            m_touch_start_pos = m_mouse_pos;
            m_swip_direction_set = false;
            m_swip_direction_h = false;
            m_swip_was_long = false;
        }

        else if (Input.GetMouseButton(0))
        {
            // Dividing by 100 makes the thresholds act on hundreds of pixels; a 120 px sideways
            // drag gives delta.x 1.2.
            m_delta = new Vector3((m_mouse_pos.x - m_touch_start_pos.x)/100f,
                                  (m_mouse_pos.y - m_touch_start_pos.y)/100f, 
                                  (m_mouse_pos.z - m_touch_start_pos.z)/100f);


            if (m_swip_direction_set == false && m_swip_direction_h == false)
            {
                // Example: delta (1.2, 0.4) is within 0.5 to 2.0 and wider than tall, so the drag
                // locks as horizontal. A flick whose first held frame already exceeds 2.0 never
                // locks.
                if (Mathf.Abs(m_delta.x) > SCROLL_MIN_THRESHOLD && Mathf.Abs(m_delta.x) < SCROLL_MAX_THRESHOLD)
                {
                    if (Mathf.Abs(m_delta.x) > Mathf.Abs(m_delta.y))
                    {
                        m_swip_direction_h = true;
                        m_swip_direction_set = true;
                        if (m_horizontal_scroller_script.enabled == false)
                        {
                            set_horizontal_scrolling_ability(true);
                        }
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
        }

    }
    private void set_horizontal_scrolling_ability(bool enable_scrolling)
    {
        // Until a drag has locked as horizontal, requests to enable or disable scrolling are both
        // ignored.
        if (m_swip_direction_h == false)
        {
            return;
        }
        if(enable_scrolling)
        {
            Debug.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
            Debug.Log("######   ~~~   HORIZONTAL = ON");
        }
        else
        {
            Debug.Log("######   ~~~   HORIZONTAL = OFF");
        }

        // Turning this component off while horizontal scrolling runs pauses its own drag tracking
        // and centering until scrolling_stoped turns it back on.
        this.enabled = !enable_scrolling;
        m_horizontal_scroller_script.enabled = enable_scrolling;
        m_achievement_scroller_script.enabled = false;
        m_leaderboard_scroller_script.enabled = false;
    }

    public void scrolling_stoped()
    {

        set_horizontal_scrolling_ability(false);

        // A swipe counts as long when the pointer now lies more than 300 px from the press point
        // on either axis, comparing absolute coordinates.
        if (Mathf.Abs(Mathf.Abs(Input.mousePosition.x) - Mathf.Abs(m_touch_start_pos.x)) > LONG_SWIP_DISTANCE
            || Mathf.Abs(Mathf.Abs(Input.mousePosition.y) - Mathf.Abs(m_touch_start_pos.y)) > LONG_SWIP_DISTANCE)
        {
            m_swip_was_long = true;
        }


        Debug.Log("######   ~~~  WAS A LONG SWIPE = " + m_swip_was_long);
        // Because this component is disabled during scrolling, m_mouse_pos still holds the pointer
        // from the frame the drag locked. For example, a press at x 500 that locked at x 400 moves
        // one page forward.
        if(m_touch_start_pos.x < m_mouse_pos.x)
        {
            m_old_box_in_mid--;
            m_old_box_in_mid = m_old_box_in_mid < 0 ? 0 : m_old_box_in_mid;
        }
        else if(m_touch_start_pos.x > m_mouse_pos.x)
        {
            m_old_box_in_mid++;
            m_old_box_in_mid = m_old_box_in_mid > 2 ? 2 : m_old_box_in_mid;
        }
        // Pages sit 8 units apart, at local x 0, -8 and -16. Pages 1 and 2 also re-enable their
        // vertical scroller, which set_horizontal_scrolling_ability turned off.
        switch (m_old_box_in_mid)
        {
            case 0:
                m_box_to_center_onto = 0;
                m_scroll_to_position = new Vector3(0, this.transform.localPosition.y, this.transform.localPosition.z);
                // Reparenting the active dot and zeroing its local position snaps it onto the
                // chosen page's dot.
                m_active_dot.transform.parent = m_dot_1.transform;
                m_active_dot.transform.localPosition = Vector3.zero;
                break;
            case 1:
                m_box_to_center_onto = 1;
                m_scroll_to_position = new Vector3(-8, this.transform.localPosition.y, this.transform.localPosition.z);
                m_active_dot.transform.parent = m_dot_2.transform;
                m_active_dot.transform.localPosition = Vector3.zero;
                m_achievement_scroller_script.enabled = true;
                break;
            case 2:
                m_box_to_center_onto = 2;
                m_scroll_to_position = new Vector3(-16, this.transform.localPosition.y, this.transform.localPosition.z);
                m_active_dot.transform.parent = m_dot_3.transform;
                m_active_dot.transform.localPosition = Vector3.zero;
                m_leaderboard_scroller_script.enabled = true;
                break;
        }
        m_time = 0;
        m_should_keep_moving_to_center_position = true;
    }
    void move_to_center_position()
    {
        m_time += Time.deltaTime;


        // Lerping from the current position with a growing t eases the motion out. Once t reaches
        // 1, after about a second of frames, the clamped result equals the target exactly, which
        // ends the movement.
        this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, m_scroll_to_position, m_time);
        if(this.transform.localPosition == m_scroll_to_position)
        {
            m_should_keep_moving_to_center_position = false;
        }
    }
    private int  get_box_in_middle()
    {
        if(this.transform.localPosition.x > -6)
        {
            m_old_box_in_mid = 1;
            return 0;
        }
        else if(transform.localPosition.x <= -6 && transform.localPosition.x > -15)
        {
            m_old_box_in_mid = 2;
            return 1;
        }
        else if(transform.localPosition.x <= -15)
        {
            m_old_box_in_mid = 3;
            return 2;
        }

        m_old_box_in_mid = 0;
        return 0;
    }
}
