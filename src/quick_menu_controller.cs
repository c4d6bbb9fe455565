/*
 * Toggles a menu between its starting position and one 6.69 units higher, flipping its arrow each
 * time. It also swaps which buttons are subscribed: opening subscribes the menu's buttons and
 * unsubscribes the other list, and closing does the reverse.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class quick_menu_controller : MonoBehaviour 
{
	private Vector3 starting_position;
	private Vector3 ending_position;
	
	private bool m_can_move 								= false;
	
	private bool m_is_menu_open								= false;
	
	public SpriteRenderer m_quick_menu_displaybox;
	
	public SpriteRenderer m_quick_menu_arrow;
		
	public List<button>	m_button_list_to_unregister 		= new List<button>();
	public List<button>	m_button_list 						= new List<button>();
	
	void Start () 
	{
		starting_position = transform.localPosition;
		ending_position = starting_position + new Vector3(0, 6.69f, 0);
		m_is_menu_open = false;
	}
	
	void Update()
	{
		// The component disables itself on its first frame, and show_menu and hide_menu enable it
		// again. Coroutines that have already started keep running while it is disabled.
		this.enabled = false;
	}
	
	public void toggle_menu()
	{
		// If the menu is not open, then open it, and vice versa.
		if(m_is_menu_open == false)
		{
			show_menu();
		}
		else
		{
			hide_menu();
		}
		
		m_is_menu_open = !m_is_menu_open;
		
		// The arrow turns half a circle on every toggle, so it points one way when the menu is
		// open and the opposite way when it is closed.
		m_quick_menu_arrow.transform.eulerAngles += new Vector3(0,0,180);
	}

	void show_menu()
	{
		transform.localPosition = ending_position;
		
		StartCoroutine("subscribe_buttons");
		
		enabled = true;
	}
	
	void hide_menu()
	{
		transform.localPosition = starting_position;
		
		StartCoroutine("unsubscribe_buttons");
		
		enabled = true;
	}
	
	public IEnumerator unsubscribe_buttons()
	{
		// The swap is deferred to the next frame, so subscriptions do not change within the frame
		// in which toggle_menu ran.
		yield return null;
		{
			// Turn off buttons.
			for(int i = 0; i < m_button_list.Count; i++)
			{
				m_button_list[i].unsubscribe();
			}
			
			// Turn on buttons.
            for (int i = 0; i < m_button_list_to_unregister.Count; i++)
            {
				m_button_list_to_unregister[i].subscribe();
			}
		}
	}
	
	public IEnumerator subscribe_buttons()
	{
		yield return null;
		{
			// Turn on buttons.
			for(int i = 0; i < m_button_list.Count; i++)
			{
				m_button_list[i].subscribe();
			}
			
			// Turn off buttons.
            for (int i = 0; i < m_button_list_to_unregister.Count; i++)
            {
				m_button_list_to_unregister[i].unsubscribe();
			}
		}
	}
}
