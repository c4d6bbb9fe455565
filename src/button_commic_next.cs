/*
 * Steps through a two-page intro comic. Once past it, the button hides the comic panels, shows six
 * objects, and deactivates and unsubscribes itself. Start skips to that end in two cases: when the
 * stored tutorial wallet flag is set, it shows how_to_play and enables the skrim instead; when the
 * tutorial tapper is past state 1, it shows the six objects directly.
 */
using UnityEngine;

public class button_commic_next : button
{

	public GameObject comic_1;
	public GameObject comic_2;
	public GameObject comic_3;
	public GameObject comic_top_1;
	public GameObject comic_top_2;
	public GameObject object_to_enable_1;
	public GameObject object_to_enable_2;
	public GameObject object_to_enable_3;
	public GameObject object_to_enable_4;
	public GameObject object_to_enable_5;
	public GameObject object_to_enable_6;
	public GameObject how_to_play;

	tutorial_tapper m_tap_script;
	

	// Use this for initialization
	protected override void Start ()
	{
		base.Start();

		// With the tutorial wallet flag set, neither the comic nor the six objects are shown; only
		// how_to_play and the skrim are turned on.
		if(game_manager.game_data_stored.m_use_tutorial_wallet)
		{
			how_to_play.SetActive(true);

			comic_1.SetActive(false);
			comic_2.SetActive(false);
			comic_top_1.SetActive(false);
			comic_top_2.SetActive(false);
			gameObject.SetActive(false);
			FindObjectOfType<skrim>().enable(true);
			unsubscribe ();
			return;
		}

		GameObject go_tap = GameObject.Find("tutorial_tap");
		
		if (go_tap != null) 
		{
			m_tap_script = go_tap.transform.GetComponent<tutorial_tapper>();
			
			
			if(m_tap_script.current_state > 1) // 1 is end of the comic
			{
				// skip this menu
				comic_1.SetActive(false);
				comic_2.SetActive(false);
				comic_top_1.SetActive(false);
				comic_top_2.SetActive(false);
				object_to_enable_1.SetActive(true);
				object_to_enable_2.SetActive(true);
				object_to_enable_3.SetActive(true);
				object_to_enable_4.SetActive(true);
				object_to_enable_5.SetActive(true);
				object_to_enable_6.SetActive(true);

				gameObject.SetActive(false);
				
				unsubscribe ();
				return;
			}
		}

		// Without a skip, the comic starts on its first page with the second hidden.
		comic_1.SetActive(true);
		comic_2.SetActive(false);
	}

	public override void handle_press_event ()
	{
		
		// A press on page 1 shows page 2, and a press on page 2 ends the comic. If both pages are
		// already hidden, neither branch runs, but the base handler still does.
		if( comic_1.activeSelf == true)
		{	
			comic_1.SetActive(false);
			comic_2.SetActive(true);
		}
		else if( comic_2.activeSelf == true)
		{			
			comic_1.SetActive(false);
			comic_2.SetActive(false);
			comic_top_1.SetActive(false);
			comic_top_2.SetActive(false);
			object_to_enable_1.SetActive(true);
			object_to_enable_2.SetActive(true);
			object_to_enable_3.SetActive(true);
			object_to_enable_4.SetActive(true);
			object_to_enable_5.SetActive(true);
			object_to_enable_6.SetActive(true);

			gameObject.SetActive(false);

			// Unsubscribing takes the button out of the manager's list, so no further touches
			// reach it while it is inactive.
			unsubscribe ();
		}
		
		Debug.Log("button_commic_next BUTTON HAS BEEN PRESSED ~~");
		base.handle_press_event();
	}
}
