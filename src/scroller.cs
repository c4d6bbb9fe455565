/*
 * Shows the stored current height as the score text when update_score is called.
 */
using UnityEngine;

// this class is used for all scrolling stuff. 
public class scroller : MonoBehaviour 
{
	/// <summary>
	/// Caps release velocity in either direction, so a 0.8 flick is cut to 0.5 units per frame.
	/// </summary>
	private const float MAX_SCROLL_SPEED = 0.5f; // the most scrolling speed a user can cause when flinging...
	
	public bool m_use_enable_and_disable_with_touch_start_and_end; // set this to true and regular old enable and disable method calling to turn off scrolling when not enabled.
	public bool m_scroll_horizontally; // if this is set to false we scroll vertically.
	public bool m_scroll_inverted;
	/// <summary>
	/// Signed travel from the start position; inverted mode clamps to the range from start plus
	/// this value up to start, so it expects a negative distance there.
	/// </summary>
	public float m_scroll_distance;
	public GameObject m_target_of_messages;
	public string m_start_message;
	public string m_stop_message;
	
	Transform m_transform;
	Vector3 m_start_position = Vector3.zero;
	/// <summary>
	/// Position at press start; the drag adds the total pointer offset to it instead of adding
	/// per-frame deltas.
	/// </summary>
	Vector3 m_screen_position = Vector3.zero;
	Vector3 m_touch_start_pos = Vector3.zero;
	Vector3 m_touch_last_pos = Vector3.zero;
	/// <summary>
	/// Holds the pointer sample from the frame before the last, so release velocity spans about two
	/// frames of movement.
	/// </summary>
	Vector3 m_touch_older_pos = Vector3.zero;
	bool m_allow_scrolling;
	bool m_scrolling_ended;
	bool m_is_finger_pressed;
	float m_acceleration;

	public bool allow_scrolling { get{ return m_allow_scrolling;} set{ m_allow_scrolling = value;} }

	void Start()
	{
		Debug.Log( "start was called!!!!" );
		
		m_transform = this.transform;
		// Captured once and used both as the near clamp bound and as the position the content
		// snaps back to.
		m_start_position = m_transform.localPosition;
		m_allow_scrolling = true;
		enabled = true;
	}

	void OnEnable()
	{
		if( m_use_enable_and_disable_with_touch_start_and_end )
		{
			m_scrolling_ended = false;
			m_is_finger_pressed = true;
			Vector3 temp_mouse_pos = Input.mousePosition;
			// Assigned here as well because OnEnable can run before Start has cached the
			// transform.
			m_transform = this.transform;
			m_touch_start_pos = temp_mouse_pos;
			m_touch_last_pos = temp_mouse_pos;
			m_touch_older_pos = temp_mouse_pos;
			m_screen_position = m_transform.localPosition;
		}
	}

	void OnDisable()
	{
		if( m_use_enable_and_disable_with_touch_start_and_end )
		{
			// Disabling acts as a release but zeroes velocity, so the content stops where it is.
			m_acceleration = 0;
			m_touch_last_pos = Vector3.zero;
			m_touch_older_pos = Vector3.zero;
			m_is_finger_pressed = false;
		}
	}

	void Update()
	{
		if( m_allow_scrolling )
		{
			if( Input.touches.Length <= 1 ) // this keeps from two finger zooming from causing problems.
			{
				update_scroll_inputs();
				update_scroll_flinging();
			}
		}
	}

	/// <summary>
	/// Pointer offsets are divided by 100: a 250-pixel drag up from the press point moves the
	/// content 2.5 units from m_screen_position.
	/// </summary>
	void update_scroll_inputs()
	{
		Vector3 temp_mouse_pos = Input.mousePosition;
		
		if( Input.GetMouseButtonDown( 0 ) )
		{
			m_scrolling_ended = false;
			m_is_finger_pressed = true;
			m_touch_start_pos = temp_mouse_pos;
			m_touch_last_pos = temp_mouse_pos;
			m_touch_older_pos = temp_mouse_pos;
			m_screen_position = m_transform.localPosition;
			// A touch stops any fling, so the content follows the finger.
			m_acceleration = 0;
		}
		else if( Input.GetMouseButton( 0 ) )
		{
			m_is_finger_pressed = true;
			m_touch_older_pos = m_touch_last_pos;
			m_touch_last_pos = temp_mouse_pos;

			Vector3 new_pos;
			if( !m_scroll_horizontally )
				new_pos = new Vector3( 0, (temp_mouse_pos.y - m_touch_start_pos.y) / 100, 0 );
			else
				new_pos = new Vector3( (temp_mouse_pos.x - m_touch_start_pos.x) / 100, 0, 0 );

			scroll_screen( m_screen_position + new_pos );
		}
		else if( Input.GetMouseButtonUp( 0 ) )
		{
			if( !m_scroll_horizontally )
				m_acceleration = (temp_mouse_pos.y - m_touch_older_pos.y) / 100;
			else
				m_acceleration = (temp_mouse_pos.x - m_touch_older_pos.x) / 100;
			
			if( m_acceleration > MAX_SCROLL_SPEED ) 
				m_acceleration = MAX_SCROLL_SPEED;
			else if( m_acceleration < -MAX_SCROLL_SPEED )
				m_acceleration = -MAX_SCROLL_SPEED;

			m_touch_last_pos = Vector3.zero;
			m_touch_older_pos = Vector3.zero;
			// Clearing this lets scrolling_ended fire once the fling has decayed.
			m_is_finger_pressed = false;
		}
	}

	/// <summary>
	/// At the far limit only the scrolled axis is clamped, while at the near limit the whole
	/// position, other axes included, snaps back to m_start_position.
	/// </summary>
	void scroll_screen( Vector3 new_scroll_pos )
	{
		// --------------- if scrolling is vertical -----------------------------
		if( !m_scroll_horizontally )
		{
			if( !m_scroll_inverted )
			{
				if( new_scroll_pos.y > m_start_position.y + m_scroll_distance )
				{
					m_transform.localPosition = new Vector3( m_transform.localPosition.x, m_start_position.y + m_scroll_distance, m_transform.localPosition.z );
				}
				else if( new_scroll_pos.y < m_start_position.y )
				{
					m_transform.localPosition = m_start_position;
				}
				else
				{
					m_transform.localPosition = new_scroll_pos;
				}
			}
			else
			{
				if( new_scroll_pos.y < m_start_position.y + m_scroll_distance )
				{
					m_transform.localPosition = new Vector3( m_transform.localPosition.x, m_start_position.y + m_scroll_distance, m_transform.localPosition.z );
				}
				else if( new_scroll_pos.y > m_start_position.y )
				{
					m_transform.localPosition = m_start_position;
				}
				else
				{
					m_transform.localPosition = new_scroll_pos;
				}
			}
		}
		// --------------------- if scrolling is horizontal ------------------------------
		else if( !m_scroll_inverted )
		{
			if( new_scroll_pos.x > m_start_position.x + m_scroll_distance )
			{
				m_transform.localPosition = new Vector3( m_start_position.x + m_scroll_distance, m_transform.localPosition.y, m_transform.localPosition.z );
			}
			else if( new_scroll_pos.x < m_start_position.x )
			{
				m_transform.localPosition = m_start_position;
			}
			else
			{
				m_transform.localPosition = new_scroll_pos;
			}
		}
		else
		{
			if( new_scroll_pos.x < m_start_position.x + m_scroll_distance )
			{
				m_transform.localPosition = new Vector3( m_start_position.x + m_scroll_distance, m_transform.localPosition.y, m_transform.localPosition.z );
			}
			else if( new_scroll_pos.x > m_start_position.x )
			{
				m_transform.localPosition = m_start_position;
			}
			else
			{
				m_transform.localPosition = new_scroll_pos;
			}
		}

		// Called on every drag frame too, but scrolling_ended ignores it while the finger is
		// pressed.
		if( m_acceleration == 0 )
			scrolling_ended();
	}

	void update_scroll_flinging()
	{
		if( m_acceleration < -0.1f || m_acceleration > 0.1f )
		{
			// At 60 fps the factor is about 0.924, so 0.5 becomes about 0.462 after one frame;
			// once within 0.1 of zero it snaps to 0.
			m_acceleration *= ( 1 - Time.deltaTime ) * 0.94f;
		}
		else
		{
			m_acceleration = 0;
		}

		Vector3 new_pos;
		if( !m_scroll_horizontally )
			new_pos = new Vector3( 0, m_acceleration, 0 );
		else
			new_pos = new Vector3( m_acceleration, 0, 0 );

		scroll_screen( m_transform.localPosition + new_pos );
	}

	void scrolling_ended()
	{
		// m_scrolling_ended is reset on the next press or OnEnable, so the stop message goes out
		// once per scroll.
		if( m_scrolling_ended || m_is_finger_pressed )
			return;
		
		m_scrolling_ended = true;

		if( m_target_of_messages != null && m_stop_message != null )
			m_target_of_messages.SendMessage( m_stop_message );
	}
}
