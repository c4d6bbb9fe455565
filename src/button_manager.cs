/*
 * Routes mouse and touch input to buttons that subscribe into a static list. Each frame, a
 * mouse-down press-downs the frontmost hit button. A mouse-up either fully presses that button or
 * releases every listed button. A full press sets a handling flag that blocks input until it is
 * cleared. The pressed index is kept between down and up, so unsubscribe keeps it in step with the
 * list.
 */
using UnityEngine;
using System.Collections.Generic;

public class button_manager : MonoBehaviour
{
	//==========================================================================================================================================================================
	private float MAX_TOUCH_MOVE_DISTANCE = 24.0f;
	/// <summary>
	/// This flag is set when a full press starts and blocks Update until
	/// button_finished_handling_event_call_back or call_button clears it.
	/// </summary>
	private bool m_is_handling_press_event;
	private bool m_is_lisiting_for_buttton_presses;
	/// <summary>
	/// This is the screen position of the last mouse-down, compared with the mouse-up to tell a tap
	/// from a drag.
	/// </summary>
	private Vector2 m_initial_mouse_position = Vector2.zero;
	//==========================================================================================================================================================================
	private int m_last_button_pressed_down_index_value = -1;
	/// <summary>
	/// This holds the z of the frontmost hit button on the last press-down; 9999 means none was
	/// found.
	/// </summary>
	private float m_last_button_pressed_down_z_value = 9999.0f;
	//==========================================================================================================================================================================
	private static List<button> ms_button_subscription_list = new List<button>();
	//==========================================================================================================================================================================
	private static button_manager ms_button_manager = null;
	//==========================================================================================================================================================================
	
	//==========================================================================================================================================================================
	public bool is_handlgin_a_press_event {
		get {return m_is_handling_press_event;}
	}
	// --------------------------------------------------------------------------------------------------------------------
	public bool is_lisiting_for_buttton_presses {
		get {return m_is_lisiting_for_buttton_presses;} set {m_is_lisiting_for_buttton_presses = value;}
	}
	//==========================================================================================================================================================================
	public static button_manager instance
	{
	   get
	   {
	       // The lookup tries any button_manager in the scene first. Failing that, it creates a
	       // persistent game_manager object with one added, or uses the existing game_manager's
	       // component, adding it if absent.
	       if (ms_button_manager == null)
	       {
	            GameObject go_game_manager = GameObject.Find("game_manager");
	           ms_button_manager = FindObjectOfType(typeof (button_manager)) as button_manager;
			  if (ms_button_manager != null)
	            {
	                return ms_button_manager;
	            }
            
	            if (go_game_manager == null)
	            {
					go_game_manager = new GameObject("game_manager");
	                ms_button_manager = go_game_manager.AddComponent<button_manager>();
	  				DontDestroyOnLoad(go_game_manager);
				    // init calls Awake, which turns listening on and clears the static
				    // subscription list.
				    ms_button_manager.init();
	            }
				else if (go_game_manager != null)
				{
					ms_button_manager = go_game_manager.GetComponent<button_manager>();
					if(ms_button_manager == null )
					{
						ms_button_manager = go_game_manager.AddComponent<button_manager>();
						ms_button_manager.init();
					}
					return ms_button_manager;
				}
	       }
	       return ms_button_manager;
	   }
	}
	//==========================================================================================================================================================================
	private void init ()
	{
		Awake();
	}
	//==========================================================================================================================================================================
	void Awake()
	{
		m_is_lisiting_for_buttton_presses = true;
		// Because the list is static, a new manager's Awake drops every button subscribed before
		// it.
		ms_button_subscription_list.Clear();
	}
	//==========================================================================================================================================================================
	void Update ()
	{
		if((m_is_lisiting_for_buttton_presses == true) && (m_is_handling_press_event == false) )
		{
			if(Input.GetMouseButtonDown(0))
			{
				m_initial_mouse_position = Input.mousePosition;
				button_press_test();
			}
			else
			if(Input.GetMouseButtonUp(0))
			{
				// A release within 24 pixels of the press point counts as a tap and fires the
				// pressed button. A farther release, such as a 30-pixel drag, only releases
				// buttons.
				if(Vector2.Distance(m_initial_mouse_position, Input.mousePosition) < MAX_TOUCH_MOVE_DISTANCE)
				{
					button_call_back_test();
				}
				else
				{
					button_release_test();
				}
			}
		}
	}
	//==========================================================================================================================================================================
	public void button_subscribe_call(button button_script)
	{
		ms_button_subscription_list.Add(button_script);
		// The id is the button's list position at the time it subscribes.
		button_script.button_id_in_manager = ms_button_subscription_list.IndexOf(button_script);
	}
	//==========================================================================================================================================================================
	public void button_unsubscribe_call(button button_script)
	{
		button_script.button_id_in_manager = -1;
		// The pressed index follows the list: a removal before it shifts it down, and removing the
		// pressed button itself forgets the press.
		int index = ms_button_subscription_list.IndexOf(button_script);
		if(index > -1 && index < m_last_button_pressed_down_index_value)
		{
			m_last_button_pressed_down_index_value--;
		}
		else if(index == m_last_button_pressed_down_index_value)
		{
			m_last_button_pressed_down_index_value = -1;
		}
		ms_button_subscription_list.Remove(button_script);
	}
	//==========================================================================================================================================================================
	public void button_finished_handling_event_call_back()
	{
		m_is_handling_press_event = false;
	}
	//==========================================================================================================================================================================
	private void button_press_test()
	{
		// These are reset first, so a touch that hits nothing leaves no button selected.
		m_last_button_pressed_down_z_value = 9999.0f;
		m_last_button_pressed_down_index_value = -1;
		// --------------------------------------------------
		for(int apples = 0; apples < ms_button_subscription_list.Count; apples++)
		{
			// Each subscribed button is hit-tested at the touch's world point. The smallest z
			// wins, and ties keep the earlier list entry.
			if(ms_button_subscription_list[apples].test_for_press(common_script_camera.instance.camera.ScreenToWorldPoint(Input.mousePosition)))
			{
				if(ms_button_subscription_list[apples].transform.position.z < m_last_button_pressed_down_z_value)
				{
					m_last_button_pressed_down_z_value = ms_button_subscription_list[apples].transform.position.z;
					m_last_button_pressed_down_index_value = apples;
				}
			}
		}
		if((m_last_button_pressed_down_z_value != 9999.0f) && (m_last_button_pressed_down_index_value > -1))
		{
			ms_button_subscription_list[m_last_button_pressed_down_index_value].press_button(false);
		}
		
	}
	//==========================================================================================================================================================================
	private void button_call_back_test()
	{
		// Fires only if the last press-down found a button still subscribed; a stale index is
		// guarded in call_button.
		if((m_last_button_pressed_down_z_value != 9999.0f) && (m_last_button_pressed_down_index_value > -1))
		{
			m_is_handling_press_event = true;
			call_button(m_last_button_pressed_down_index_value);
		}
	}
	//==========================================================================================================================================================================
	private void button_release_test()
	{
		// Null entries are removed in place, and stepping the index back keeps the next entry from
		// being skipped; every other entry is released.
		for(int apples = 0; apples < ms_button_subscription_list.Count; apples++)
		{
			if(ms_button_subscription_list[apples] == null)
			{
				ms_button_subscription_list.RemoveAt(apples);
				apples--;
			}
			else 
			{
				ms_button_subscription_list[apples].release_button();
			}
		}
	}
	//==========================================================================================================================================================================
	private void call_button(int index)
	{
		// The list may have shrunk since the press-down, so the stored index is bounds-checked and
		// no press is left handling.
		if(index >= ms_button_subscription_list.Count)
		{
			m_is_handling_press_event = false;
			return;
		}
		
		// The handling flag set before this call stays set until the button reports back.
		ms_button_subscription_list[index].press_button(true);
	}
}
