/*
 * Drags a transform within a bounded area by mouse or a single touch, then lets it coast after
 * release with a decaying fling. Update runs the work only for single-finger input.
 * update_scroll_inputs follows the pointer while it is pressed and turns the last frame's movement
 * into a fling on release. update_scroll_flinging decays that fling and moves the transform, and
 * scroll_screen clamps every move. When the fling has stopped and no finger is down,
 * scrolling_ended sends the stop message once to a target object. With the enable flag set,
 * enabling and disabling the component start and end a drag.
 */
using UnityEngine;

public class panning : MonoBehaviour 
{
	private const float MAX_SCROLL_SPEED			= 0.5f;						// the max fling speed
	
	private Transform m_transform;
	private bool 			m_allow_scrolling 				= false;
	private bool			m_scrolling_ended				= false;
	private bool 			m_is_finger_pressed 			= false;
	private bool			m_is_one_finger					= false;
	
	private Vector3 m_acceleration							= Vector3.zero;
	private Vector3 m_screen_size							= Vector3.zero;
	private Vector3 m_start_position						= Vector3.zero;
	private Vector3 m_screen_position						= Vector3.zero;
	private Vector3 m_touch_start_pos 						= Vector3.zero;
	private Vector3 m_touch_last_pos 						= Vector3.zero;
	private Vector3 m_touch_older_pos 						= Vector3.zero;
	
	public BoxCollider2D m_panning_area_collider;
	
	// For scrolling specific outside stuff
	public bool		m_use_enable_and_disable_with_touch_start_and_end	= false;
	
	// These vals allow setting a target object and messages to send for specific 
	// behaviour upon start and end of a scroll.
	public GameObject 	m_target_of_messages 			= null;
	public string 		m_start_message 				= null;
	public string 		m_stop_message 					= null;
	
	
	// Accessors
	public bool allow_scrolling
	{
		get
		{
			return m_allow_scrolling;
		}
		
		set
		{
			m_allow_scrolling = value;
		}
	}
	
	void Start()
	{
		Debug.Log("start was called!!!!");
		
		m_transform 					= transform;
		m_start_position 				= m_transform.localPosition;
		
		// pixelHeight and pixelWidth are integers, so the division truncates: 1920 pixels gives
		// 19.
		m_screen_size.y					= common_script_camera.instance.camera.pixelHeight / 100;
		m_screen_size.x					= common_script_camera.instance.camera.pixelWidth / 100;
		
		m_allow_scrolling 				= true;
		enabled 						= true;
	}
	
	void OnEnable()
	{
		if(m_use_enable_and_disable_with_touch_start_and_end)
		{
			m_scrolling_ended			= false;
			m_is_finger_pressed 		= true;
			Vector3 input_pos 			= Input.mousePosition;
			// OnEnable runs before Start, so the transform cache is filled here as well.
			m_transform 				= transform;
			m_touch_start_pos			= input_pos;
			m_touch_last_pos			= input_pos;
			m_touch_older_pos			= input_pos;
			m_screen_position 			= m_transform.localPosition;
		}
	}
	
	void OnDisable()
	{
		if(m_use_enable_and_disable_with_touch_start_and_end)
		{
			m_acceleration				= Vector3.zero;
			m_touch_last_pos			= Vector3.zero;
			m_touch_older_pos			= Vector3.zero;
			m_is_finger_pressed 		= false;
		}
	}
	
	void Update () 
	{
		// Once a second finger appears, m_is_one_finger stays false until every touch is lifted,
		// so a multi-touch gesture never scrolls.
		if(	m_allow_scrolling 	== true 	&&
			m_is_one_finger 	== true && 
			Input.touches.Length <= 1 )
		{
			update_scroll_inputs();
			update_scroll_flinging();
		}
		else if(Input.touches.Length == 0)
		{
			m_is_one_finger 			= true;
		}
		else
		{
			m_is_one_finger 			= false;
		}
	}
	
	private void update_scroll_inputs()
	{
		Vector3 input_pos 			= Input.mousePosition;

		if(Input.GetMouseButtonDown(0))
		{
			m_scrolling_ended		= false;
			m_is_finger_pressed 	= true;
			m_touch_start_pos		= input_pos;
			m_touch_last_pos 		= input_pos;
			m_touch_older_pos		= input_pos;
			m_screen_position 		= m_transform.localPosition;
			// A touch stops any fling, so the view follows the finger.
			m_acceleration			= Vector3.zero;
		}
		else if(Input.GetMouseButton(0))
		{
			m_is_finger_pressed = true;
			m_touch_older_pos 	= m_touch_last_pos;
			m_touch_last_pos 	= input_pos;
			
			// The offset is measured from the press point, not added up frame by frame: 250 pixels
			// right of the start places the view 2.5 units from where it was at the press.
			Vector3 force_accum = new Vector3((input_pos.x - m_touch_start_pos.x) / 100, 
												(input_pos.y - m_touch_start_pos.y) / 100, 
												0);
			
			scroll_screen( m_screen_position + force_accum );
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// m_acceleration is the current fling strength
			m_acceleration 		= (input_pos - m_touch_older_pos) / 100;
			
			if(m_acceleration.x > MAX_SCROLL_SPEED)
			{
				m_acceleration.x = MAX_SCROLL_SPEED;
			}
			else if(m_acceleration.x < -MAX_SCROLL_SPEED)
			{
				m_acceleration.x = -MAX_SCROLL_SPEED;
			}
			
			if(m_acceleration.y > MAX_SCROLL_SPEED)
			{
				m_acceleration.y = MAX_SCROLL_SPEED;
			}
			else if(m_acceleration.y < -MAX_SCROLL_SPEED)
			{
				m_acceleration.y = -MAX_SCROLL_SPEED;
			}
			
			// Clear the pos.
			m_touch_last_pos 	= Vector3.zero;
			m_touch_older_pos 	= Vector3.zero;
			m_is_finger_pressed = false;
		}	
	}
	
	private void scroll_screen(Vector3 new_scroll_pos)
	{		
		// Scroll beyond X axis break condition
		if(new_scroll_pos.x >= m_panning_area_collider.size.x / 4)
		{
			new_scroll_pos.x = (m_panning_area_collider.size.x / 4);
		}
		else if(new_scroll_pos.x <= -m_panning_area_collider.size.x / 4)
		{
			new_scroll_pos.x = -(m_panning_area_collider.size.x / 4);
		}
		
		// Scroll beyond Y axis break condition
		if(new_scroll_pos.y >= m_panning_area_collider.size.y / 4)
		{
			new_scroll_pos.y = m_panning_area_collider.size.y / 4;
		}
		else if(new_scroll_pos.y <= -m_panning_area_collider.size.y / 4)
		{
			new_scroll_pos.y = -(m_panning_area_collider.size.y / 4);
		}
		
		m_transform.localPosition = new_scroll_pos;
		
		// During a drag the fling is zero, but scrolling_ended returns early while the finger is
		// pressed.
		if(m_acceleration == Vector3.zero)
		{
			scrolling_ended();
		}
	}

	private void update_scroll_flinging()
	{
		if(m_acceleration.x < -0.1f || m_acceleration.x > 0.1f)
		{
			// At 60 frames per second a fling of 0.5 becomes about 0.46 after one frame. Below 0.1
			// in magnitude it snaps to zero, which lets scroll_screen report the end.
			m_acceleration.x *= (1 - Time.deltaTime) * 0.94f;
		}
		else
		{
			m_acceleration.x = 0.0f;
		}
		
		if(m_acceleration.y < -0.1f || m_acceleration.y > 0.1f)
		{
			m_acceleration.y *= (1 - Time.deltaTime) * 0.94f;
		}
		else
		{
			m_acceleration.y = 0.0f;
		}
		
		Vector3 target_position 			= m_transform.localPosition + m_acceleration;
			
		scroll_screen(target_position);
	}
	
	private void scrolling_ended()
	{
		// m_scrolling_ended is cleared only on a new press or enable, so the stop message goes out
		// once per drag.
		if(m_scrolling_ended == true || m_is_finger_pressed == true)
			return;
		
		m_scrolling_ended		= true;
		
		if( m_target_of_messages 	!= null &&
			m_stop_message 			!= null)
		{
			m_target_of_messages.SendMessage(m_stop_message);
		}
	}
}
