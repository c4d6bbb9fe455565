/*
 * Drives a tutorial pointer that waits for a row or button target to reach its spot, then dims the
 * scene, brings the target and pointer toward the camera, shows the step's dialogue text,
 * unsubscribes the other buttons and loops a tap animation. A caller hands over a target through
 * init_row_tap or init_button_tap, Update calls show once, and a later hide undoes it and advances
 * m_current_state. The state number indexes the dialogue box's text and placement, and values
 * saved in show are restored in hide, so show must come before hide for each target.
 */
using UnityEngine;

public class tutorial_tapper : MonoBehaviour {

	/// <summary>
	/// True means nothing is waiting to be shown. The init methods set it false and show sets it
	/// back, so Update calls show only once per target.
	/// </summary>
	private bool m_stop_called = true;
	private bool m_is_animating_down = true;
	public tutorial_dialogue_box m_tutorial_d_box_script;

	private GameObject m_target_object;
	private float m_target_object_old_z_position; //put to default after hiding
	private row_script m_tutorial_row_script;
	private int m_number_rows_stacked;
	private float m_tutorial_stop_position_min_x;
	private float m_tutorial_stop_position_max_x;
	private float m_hud_old_z_position;
	

	/// <summary>
	/// Tutorial step index, starting at 0 and advanced once by each hide that has a target.
	/// </summary>
	private int m_current_state;
	//Want to unsunscribe and then re-subscribe when person taps on the row that they are suppose to - then hide tapper. 
		//And they cannot tap anything else

	private GameObject[] buttons; 
	private skrim skrim_script;
	private bool m_is_animating;
	private bool m_is_animation_paused;
	private bool m_is_fading;
	private float m_animation_timer;
	private float m_original_y_position;
	private SpriteRenderer m_tapper_sprite;
	private short m_tap_counter;
	private bool m_is_moving_left;

	public bool stop_called
	{
		get { return m_stop_called; }
	}

	public int current_state
	{
		get { return m_current_state; }
	}

	/// <summary>
	/// Named step numbers in the same numbering as m_current_state and the dialogue box cases.
	/// </summary>
	public enum TUTORIAL_TAPPER_STATE { STATE_RESTART = 6, STATE_HEAD = 7 };
	public static class STATES { public const int VIEW_CONTINUE = 8; }
	public static class tut_states { public const int play_mode = 9; }
	public static class current_states { public const int learn_to_tap = 0, learn_gravity = 1, learn_to_place = 2; }

	// Use this for initialization
	void Start () {

		skrim_script = (skrim)GameObject.FindObjectOfType(typeof(skrim));

		// Parenting to the camera keeps the pointer moving with the view.
		this.transform.parent = common_script_camera.instance.transform;

		m_tapper_sprite = this.transform.GetComponent<SpriteRenderer>();

	}
	
	// Update is called once per frame
	void Update () {

	//////updating the position to fit the target object////////////////
	//will continually update position

	if(!m_stop_called)
	{
		// A row is shown once its x lies in the stop range. If it has gone past the far end in its
		// direction of travel, it is first snapped back to that end. A row still short of the
		// range is left alone until it arrives.
		if(m_target_object != null && m_tutorial_row_script != null)
		{
			if(m_target_object.transform.position.x >= m_tutorial_stop_position_min_x && m_target_object.transform.position.x <= m_tutorial_stop_position_max_x)
			{
				show ();
			}
			else if(m_target_object.transform.position.x > m_tutorial_stop_position_max_x && m_is_moving_left == false)
			{
				m_target_object.transform.position = new Vector3(m_tutorial_stop_position_max_x, m_target_object.transform.position.y, m_target_object.transform.position.z);
				show ();
			}
			else if(m_target_object.transform.position.x < m_tutorial_stop_position_min_x && m_is_moving_left == true)
			{
				m_target_object.transform.position = new Vector3(m_tutorial_stop_position_min_x, m_target_object.transform.position.y, m_target_object.transform.position.z);
				show ();
			}

		}
		else if(m_target_object != null && m_tutorial_row_script == null)
		{
			// A target without a row script, such as a button, is shown at once.
			show();
		}
		
	}


	// Tap loop, with the timer running 0 to 1 over each second: one plain press, down 0.2 units
	// and back up, then a press whose alpha fades from 1 to 0 on the way down, a 2 second pause
	// while hidden, and a fade back to 1 on the way up, then it repeats.
	if(m_is_animating)
	{
		m_animation_timer += Time.deltaTime;

		if(m_is_animation_paused)
		{
			if(m_animation_timer > 2)
			{
				m_animation_timer = 0;
				m_is_animation_paused = !m_is_animation_paused;
			}
		}
		else
		{
			if(m_is_animating_down)
			{

				// Mathf.Lerp clamps t, so a frame that overshoots 1 still lands exactly 0.2 below
				// the start.
				this.transform.position = new Vector3(this.transform.position.x,Mathf.Lerp(m_original_y_position, m_original_y_position - 0.2f, m_animation_timer), this.transform.position.z);
				
				if(m_is_fading)
				{
					m_tapper_sprite.color = new Color(m_tapper_sprite.color.r, m_tapper_sprite.color.g, m_tapper_sprite.color.b, Mathf.Lerp (1, 0, m_animation_timer));
				}


				if(m_animation_timer > 1)
				{
					m_animation_timer = 0;
					m_is_animating_down = !m_is_animating_down;

					if(m_is_fading)
					{
						// Only a fading press pauses at the bottom, which keeps the sprite hidden
						// for 2 seconds.
						m_is_animation_paused = !m_is_animation_paused;
					}
				}
			}
			else
			{
				this.transform.position = new Vector3(this.transform.position.x,Mathf.Lerp(m_original_y_position - 0.2f, m_original_y_position, m_animation_timer), this.transform.position.z);

				if(m_is_fading)
				{
					m_tapper_sprite.color = new Color(m_tapper_sprite.color.r, m_tapper_sprite.color.g, m_tapper_sprite.color.b, Mathf.Lerp (0, 1, m_animation_timer));
				}

				if(m_animation_timer > 1)
				{
					m_animation_timer = 0;
					m_is_animating_down = !m_is_animating_down;

					if(m_is_fading)
					{
						m_is_fading = !m_is_fading;
					}
					else
					{
						// With the threshold at 1, each plain press is followed by a fading one.
						// Fading is switched off after the fade-in, so the two kinds alternate.
						m_tap_counter++;

						if(m_tap_counter >= 1)
						{
							m_tap_counter = 0;
							m_is_fading = !m_is_fading;
						}
					}
				}
			}
		}
	}


	}

	/// <summary>
	/// Targets a moving row that should stop between the given x bounds, and is_moving_left picks
	/// which bound it can overshoot and be clamped to. The row's z is saved so hide can restore it.
	/// </summary>
	public void init_row_tap(GameObject tutorial_row, float tutorial_stop_position_min_x, float tutorial_stop_position_max_x, bool is_moving_left)
	{
		m_target_object = tutorial_row;
		m_tutorial_row_script = m_target_object.transform.GetComponent<row_script>();

		m_tutorial_stop_position_min_x = tutorial_stop_position_min_x;
		m_tutorial_stop_position_max_x = tutorial_stop_position_max_x;

		m_target_object_old_z_position = m_target_object.transform.position.z;
		m_stop_called = false;

		m_is_moving_left = is_moving_left;
	
	}

	/// <summary>
	/// Targets a button. With no row script set, the next Update shows it at once.
	/// </summary>
	public void init_button_tap(GameObject tutorial_button)
	{
		m_target_object = tutorial_button;

		m_target_object_old_z_position = m_target_object.transform.position.z;
		
		m_stop_called = false;

	}

	/// <summary>
	/// Does nothing unless a target is set, so calling it again advances the step only once.
	/// </summary>
	public void hide()
	{
		if(m_target_object != null)
		{

			////// disabling all animations
			m_is_animating = false;
			m_animation_timer = 0;
			m_tap_counter = 0;
			
			m_is_animation_paused = false;
			m_is_animating_down = true;
			m_is_fading = false;

			////////////



			this.gameObject.renderer.enabled = false;

			//turning off the filter
			skrim_script.set_default_z_position();
			skrim_script.enable(false);
			

			//// putting the target object back to default z-position
			m_target_object.transform.position = new Vector3(m_target_object.transform.position.x, m_target_object.transform.position.y, m_target_object_old_z_position);

			if(m_tutorial_row_script != null)
			{
				m_tutorial_row_script = null;
			}

			//putting HUD back to default position nd turning off tapper
			if(m_current_state == 1 || m_current_state == 7 || m_current_state == 8)
			{
				// Restores the HUD depth that show saved for the same states 1, 7 and 8. This
				// check must run before the state is incremented.
				GameObject temp = GameObject.Find("hud_sprite");
				temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y, m_hud_old_z_position);
		
			}
		
			//this is updated so when the method is called again it is for hte next tap
			m_current_state += 1;
		
			// Resubscribes the buttons that show unsubscribed, skipping the target, which must
			// still be set here and is cleared only afterwards.
			if(buttons != null)
			{
				for(int i=0; i<buttons.Length; i++)
				{
					if(buttons[i].gameObject != m_target_object.gameObject)
					{	
						button button = buttons[i].transform.GetComponent<button>();
						if(button != null)
						{
							button.subscribe();
						}
					}
				}
			}

			m_target_object = null;

			// Looked up here as well, since hide can run for a target before show has found the
			// box.
			if(m_tutorial_d_box_script == null)
			{
				m_tutorial_d_box_script = (tutorial_dialogue_box)GameObject.FindObjectOfType(typeof(tutorial_dialogue_box));
			}
			
			m_tutorial_d_box_script.hide();
			
		}
	}

	private void show()
	{
		m_stop_called = true;
		m_is_animating = true;
		m_animation_timer = 0;

		this.gameObject.renderer.enabled = true;

		//turning on the filter
		if(m_current_state != 5)
		{
			// Step 5 skips the dimming filter, and every other step puts it at z -5.
			skrim_script.enable(true);
			skrim_script.set_z_position(-5);
		}

		// Setting z to -5.09 puts the target just past the filter's -5, toward the camera side
		// where the pointer sits at -9.5.
		m_target_object.transform.position = new Vector3(m_target_object.transform.position.x, m_target_object.transform.position.y, -5.09f);

		if(m_tutorial_row_script != null)
		{
			// A row is stopped and the pointer is centred on the rows; otherwise the pointer sits
			// on the target.
			m_tutorial_row_script.stop();
			this.gameObject.transform.position = m_tutorial_row_script.find_middle_position_of_rows();
		}
		else
		{
			this.gameObject.transform.position = m_target_object.transform.position;
		}

		//If person has to tap on the currently falling block, move the HUD to the front so they can see the time bar.
		if(m_current_state == 1 || m_current_state == 7 || m_current_state == 8)
		{
			GameObject temp = GameObject.Find("hud_sprite");
			// Saves the HUD depth before moving it, so hide can put it back.
			m_hud_old_z_position = temp.transform.position.z;
			temp.transform.position = new Vector3(temp.transform.position.x, temp.transform.position.y, -5.09f);
		}

		//moveing the tapper to closer to the camera
		this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, -9.5f);
		
		//Activating the dialogue box with updated text
		if(m_tutorial_d_box_script == null)
		{
			m_tutorial_d_box_script = (tutorial_dialogue_box)GameObject.FindObjectOfType(typeof(tutorial_dialogue_box));
		}
		
		//Updates the teaching text
		m_tutorial_d_box_script.update_tutorial_text(m_current_state);

		//Unsubscribe
		buttons = GameObject.FindGameObjectsWithTag("button");
		// Each button-tagged object except the target is unsubscribed and kept in buttons for
		// hide. After this, the animation's base y is saved, once the pointer has reached its
		// final position.
		for(int i=0; i<buttons.Length; i++)
		{
			if(buttons[i].gameObject != m_target_object.gameObject)
			{
				button button = buttons[i].transform.GetComponent<button>();
				if(button != null)
				{
					button.unsubscribe();
				}
			}
		}

		//Saving this for animation

		m_original_y_position = this.transform.position.y;
	}

}
