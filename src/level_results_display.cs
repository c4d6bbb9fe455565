/*
 * Drives the results panel that appears after a lost run, and otherwise shows the same panel as a
 * static menu. Start fills the labels, parks the three mission panels off-screen and chooses a
 * mode from the game state. In results mode, setup_as_results pays the run's tokens and enables
 * Update. Update then counts the height and the earned tokens up frame by frame while the mission
 * panels slide in. Invoke-chained helpers then mark completed missions, slide those panels out,
 * assign new missions and slide them back in, with the flag fields and m_timer shared between
 * these steps.
 */
using UnityEngine;
using System;

public class level_results_display : MonoBehaviour
{	

	/// <summary>
	/// Exactly three panels are indexed. Slot i pairs with active_mission_list[i] and with a child
	/// named mission_1, mission_2 or mission_3.
	/// </summary>
	public Transform[] m_missinos;
	public TextMesh m_final_height_text;
	public TextMesh m_final_height_value;
	public TextMesh m_current_woolong_text;
	public GameObject m_hud;
	public GameObject m_lower_buttons;

    public TextMesh m_high_score_text;
    public TextMesh m_high_score_value;
	
	/// <summary>
	/// Update follows these flags as phases: the height count, then the token count, and separately
	/// the mission slide-in, then slide-out, then renewed slide-in.
	/// </summary>
	private bool m_should_count_height;
	private bool m_should_count_woolongs;
	private bool m_being_used_as_level_results;
	private bool m_mission_animation_should_start;
	private bool m_mission_show_check_marks;
	private bool m_mission_completed_should_move_out;
	private bool m_mission_renewed_should_move_in;

    /// <summary>
    /// Each start position shares its row's final y and sits 10 units to the side, so panels slide
    /// horizontally: rows 0 and 2 enter from the right, row 1 from the left.
    /// </summary>
    private Vector3[] m_mission_start_positions = new Vector3[3] { new Vector3(+10.0f, -0.4f, 0.0f), new Vector3(-10.0f, -1.52f, 0.0f), new Vector3(+10.0f, -2.4f, 0.0f) };
    private Vector3[] m_mission_final_positions = new Vector3[3] { new Vector3( 0.0f, -0.4f, 0.0f), new Vector3( 0.0f, -1.52f, 0.0f), new Vector3( 0.0f, -2.4f, 0.0f) };
	
	/// <summary>
	/// Both counters share this value, and it is reset to 0 when the height count hands over to the
	/// token count.
	/// </summary>
	private int m_count_up_value;
	private int m_height_increment;
	private int m_coin_increment;
	private int m_coin_increment_cap;
	/// <summary>
	/// Used as the Lerp fraction. Vector3.Lerp clamps it to 1, so each slide finishes about one
	/// second after the timer was last zeroed.
	/// </summary>
	private float m_timer;
	
	public void Start () 
	{
		// Update stays off unless setup_as_results turns it back on.
		enabled = false;
		game_manager.audio_manager_script.play(audio_manager.audio.MENU);
		
		m_final_height_text.text =  game_manager.locale.RESULTS_FINAL_HEIGHT;
		m_current_woolong_text.text = game_manager.locale.RESULTS_EARNED + " 00";
        // A run that ties the stored best counts as a new high score here.
        if (game_manager.game_data_stored.current_height == game_manager.game_data_stored.highest_height)
        {
            m_high_score_text.text = game_manager.locale.RESULTS_NEW_HIGHSCORE_TEXT + game_manager.game_data_stored.highest_height.ToString();
        }
        else
        {
            m_high_score_text.text = game_manager.locale.RESULTS_HIGHSCORE_TEXT + game_manager.game_data_stored.highest_height.ToString();
        }
        Transform hud_sprite = common_script_camera.instance.transform.FindChild("hud/hud_center/hud_sprite");
        if (hud_sprite != null)
        {
            hud_sprite.gameObject.SetActive(false);
        }
		

		// Results mode slides the panels in from here, while setup_as_main_menu snaps them
		// straight into place.
		m_missinos[0].localPosition = m_mission_start_positions[0];
		m_missinos[1].localPosition = m_mission_start_positions[1];
		m_missinos[2].localPosition = m_mission_start_positions[2];
		
		if(game_manager.game_state == game_manager.game_states.LOST)
		{
			setup_as_results();
		}
		else
		{
			setup_as_main_menu();
		}
	}
	
	void Update()
	{
		if(m_being_used_as_level_results)
		{
			// The timer runs from the first frame, so the first slide-in plays at the same time as
			// the counting.
			m_timer += Time.deltaTime;
			
			if(m_should_count_height)
			{

				// The step is clamped to the final height. A step of 2 and a height of 7 show 2,
				// 4, 6, 7. A height of 0 ends the count on the first frame.
				m_count_up_value = Mathf.Min(m_count_up_value + m_height_increment, game_manager.game_data_stored.current_height);
				m_final_height_value.text = m_count_up_value.ToString();
				game_manager.audio_manager_script.play(audio_manager.audio.ROLLUP_1);
				
				if(m_count_up_value == game_manager.game_data_stored.current_height)
				{
					m_count_up_value = 0;
					m_should_count_height = false;
					m_should_count_woolongs = true;
				}
			}
			else if(m_should_count_woolongs)
			{
				// A step of 3 and a cap of 32 end at 30, then 32. A cap of 0 ends the count on the
				// first frame.
				m_count_up_value = Mathf.Min(m_count_up_value + m_coin_increment, m_coin_increment_cap);
				m_current_woolong_text.text = game_manager.locale.RESULTS_EARNED + m_count_up_value;
				if(m_count_up_value == m_coin_increment_cap)
				{					
					game_manager.audio_manager_script.play(audio_manager.audio.ROLLUP_2);
					m_should_count_woolongs = false;	
				}
			}


			// Only one mission phase runs per frame, in this order of priority.
			if(m_mission_animation_should_start)
			{
				for(int i = 0; i < 3; i++)
				{
					m_missinos[i].localPosition = Vector3.Lerp(m_mission_start_positions[i], m_mission_final_positions[i], m_timer);
				}

				// This match is reached once m_timer reaches 1 and the clamped Lerp lands on the
				// targets.
				if( m_missinos[0].localPosition == m_mission_final_positions[0] &&
					m_missinos[1].localPosition == m_mission_final_positions[1] &&
					m_missinos[2].localPosition == m_mission_final_positions[2])
				{
					m_mission_animation_should_start = false;
					Invoke("set_check_marks", 1.5f);
				}
			}

			else if(m_mission_completed_should_move_out && !m_should_count_woolongs)
			{
				// Slide-out waits until the token count has finished, and m_timer has just been
				// zeroed by delay_m_mission_completed_should_move_out.
				for(int i = 0; i < 3; i++)
				{
					if(game_manager.mission_manager_script.active_mission_list[i].is_completed)
						m_missinos[i].localPosition = Vector3.Lerp(m_mission_final_positions[i], m_mission_start_positions[i], m_timer);
				}
				// A slot is done when its mission is not completed or its panel is back at its
				// off-screen start.
				if(  (!game_manager.mission_manager_script.active_mission_list[0].is_completed || m_missinos[0].localPosition == m_mission_start_positions[0]) && 
				     (!game_manager.mission_manager_script.active_mission_list[1].is_completed || m_missinos[1].localPosition == m_mission_start_positions[1]) &&
				     (!game_manager.mission_manager_script.active_mission_list[2].is_completed || m_missinos[2].localPosition == m_mission_start_positions[2]))
				{
					m_mission_completed_should_move_out = false;

					//if the tutorial is active
					stack_manager l_instance = UnityEngine.Object.FindObjectOfType<stack_manager>();
					// Tutorial states 1 through 8 get the tutorial mission set instead of normal
					// assignment.
					if(l_instance != null && l_instance.m_tutorial_tap_script != null && l_instance.m_tutorial_tap_script.current_state <= 8 && l_instance.m_tutorial_tap_script.current_state > 0)
					{
						game_manager.mission_manager_script.assign_new_mission_tutorial_2();
					}
					else
					{
					    game_manager.mission_manager_script.assign_new_mission();
					}
					// Start is called again so each displayer refreshes for its newly assigned
					// mission.
					m_missinos[0].FindChild("mission_1").GetComponent<mission_displayer>().Start();
					m_missinos[1].FindChild("mission_2").GetComponent<mission_displayer>().Start();
					m_missinos[2].FindChild("mission_3").GetComponent<mission_displayer>().Start();
					Invoke("delay_m_mission_renewed_should_move_in", 1.0f);
				}		
			}

			else if(m_mission_renewed_should_move_in)
			{
				for(int i = 0; i < 3; i++)
				{
					// Panels whose missions were not replaced never left, so they are skipped
					// instead of being pulled off-screen and back.
					if(m_missinos[i].localPosition != m_mission_final_positions[i])
						m_missinos[i].localPosition = Vector3.Lerp(m_mission_start_positions[i], m_mission_final_positions[i], m_timer);
				}
				if( m_missinos[0].localPosition == m_mission_final_positions[0] &&
				    m_missinos[1].localPosition == m_mission_final_positions[1] &&
				    m_missinos[2].localPosition == m_mission_final_positions[2])
				{
					m_mission_renewed_should_move_in = false;
					// This brings back the HUD and buttons hidden by setup_as_results when a
					// mission was completed. If none was completed they were never hidden.
					m_hud.SetActive(true);
					m_lower_buttons.SetActive(true);
				}
			}
			
		}
	}
	
	/// <summary>
	/// Runs 1.5 s after the first slide-in. If nothing is completed, the chain stops here and the
	/// panels stay put.
	/// </summary>
	void set_check_marks()
	{
		bool has_completed = false;
		if(game_manager.mission_manager_script.active_mission_list[0].is_completed)
		{
			m_missinos[0].FindChild("mission_1").GetComponent<mission_displayer>().show_check_mark(true, 5);
			has_completed = true;
		}
		if(game_manager.mission_manager_script.active_mission_list[1].is_completed)
		{
			m_missinos[1].FindChild("mission_2").GetComponent<mission_displayer>().show_check_mark(true, 10);
			has_completed = true;
		}
		if(game_manager.mission_manager_script.active_mission_list[2].is_completed)
		{
			m_missinos[2].FindChild("mission_3").GetComponent<mission_displayer>().show_check_mark(true, 50);
			has_completed = true;
		}
		if(has_completed)
		{
			int tokens_awarded = game_manager.mission_manager_script.get_mission_completed_reward_token_amount();
			game_manager.game_data_stored.token_wallet += tokens_awarded;
			// The label shows the run's paid tokens plus the mission reward, replacing the
			// count-up text.
			m_current_woolong_text.text = game_manager.locale.RESULTS_EARNED + (m_coin_increment_cap + tokens_awarded);
			game_manager.audio_manager_script.play(audio_manager.audio.ROLLUP_2);
			// The check marks stay visible for 1.8 s before the completed panels slide out.
			Invoke("delay_m_mission_completed_should_move_out",1.8f);
		}
	}

	void delay_m_mission_completed_should_move_out()
	{
		m_mission_completed_should_move_out = true;
		m_timer = 0.0f;
	}

	void delay_m_mission_renewed_should_move_in()
	{
		m_mission_renewed_should_move_in = true;
		m_timer = 0.0f;
	}

	/// <summary>
	/// Pays the run's tokens into the wallet and prepares the counters. It runs only while the
	/// results flag is unset, so repeated calls do not pay twice.
	/// </summary>
	void setup_as_results()
	{
		if(!m_being_used_as_level_results)
		{
			game_manager.on_level_results_displayed();
			// Truncated: a height of 23 gives 32.2, so 32 tokens, or 64 with the doubler.
			int token_increment = (int)(game_manager.game_data_stored.current_height * 1.4f);
			if (game_manager.game_data_stored.token_doubler_enabled)
			{
				token_increment *= 2;
			}
			game_manager.game_data_stored.token_wallet += token_increment;
			m_being_used_as_level_results = true;
			m_mission_animation_should_start = true;

			// When slot 0 holds T_1 or T_4, all three tiers are force-completed and a flat bonus
			// is added. This bonus is not shown in the counted label.
			if( game_manager.mission_manager_script.active_mission_list[0].id == mission_manager.mission_ids.T_1 ||
			    game_manager.mission_manager_script.active_mission_list[0].id == mission_manager.mission_ids.T_4)
			{
				game_manager.mission_manager_script.force_complete_mission(mission_manager.mission_tier.E);
				game_manager.mission_manager_script.force_complete_mission(mission_manager.mission_tier.M);
				game_manager.mission_manager_script.force_complete_mission(mission_manager.mission_tier.H);

				if(game_manager.mission_manager_script.active_mission_list[0].id == mission_manager.mission_ids.T_1)
				{
					game_manager.game_data_stored.token_wallet += 500;
				}
				else if(game_manager.game_data_stored.b_build)
				{
					game_manager.game_data_stored.token_wallet += 500;
				}
				else
				{
					game_manager.game_data_stored.token_wallet += 250;
				}
			}

			// Any completed mission hides the HUD and buttons until the renewed panels have slid
			// back in.
			if(game_manager.mission_manager_script.active_mission_list[0].is_completed ||
				game_manager.mission_manager_script.active_mission_list[1].is_completed ||
				game_manager.mission_manager_script.active_mission_list[2].is_completed )
			{
				m_hud.SetActive(false);
				m_lower_buttons.SetActive(false);
			}
			

			// This rounds the height up to the next ten and gives 5 per ten. Height 23 gives
			// 3 * 5 = 15, height 30 gives 15, and height 5 or less gives 1. The count-up does not
			// stop at it but at the tokens paid above.
			m_height_increment = game_manager.game_data_stored.current_height;
			if (m_height_increment <= 5)
			{
				m_coin_increment = 1;
			}
			else if(m_height_increment % 10 == 0)
			{
				m_coin_increment = (m_height_increment/10) * 5;
			}
			else
			{
				m_coin_increment = ((m_height_increment/10) + 1) * 5;
			}
			if (game_manager.game_data_stored.token_doubler_enabled)
			{
				m_coin_increment *= 2;
			}
			
			// The counter stops at the tokens paid, so the label shows what the wallet got. The
			// two fields are then reused as per-frame step sizes.
			m_coin_increment_cap = token_increment;
			
			
			// Both steps use the same value from stack_height, with a floor of 1. A stack_height
			// of 300 steps 5 per frame, and under 60 steps 1.
			m_height_increment = game_manager.instance.stack_height / 60;
			m_coin_increment = game_manager.instance.stack_height / 60;
			
			if (m_height_increment == 0)
			{
				m_height_increment = 1;
			}
			if (m_coin_increment == 0)
			{
				m_coin_increment = 1;
			}
			
			m_should_count_height = true;
			m_count_up_value = 0;
			
			enabled = true;
			// Only the height-based tokens are reported here, not mission or tutorial bonuses.
			game_manager.analytics_event("Gameplay Summary", "Tokens Earned", token_increment.ToString(), 1);
		}
	}
	
	
	void setup_as_main_menu()
	{
		// Menu mode shows stored values at once, with no animation.
		m_missinos[0].localPosition = m_mission_final_positions[0];
		m_missinos[1].localPosition = m_mission_final_positions[1];
		m_missinos[2].localPosition = m_mission_final_positions[2];
		
		m_being_used_as_level_results = false;
		m_final_height_value.text = game_manager.game_data_stored.current_height.ToString();
		// The wallet total is shown without the RESULTS_EARNED prefix.
		m_current_woolong_text.text = game_manager.game_data_stored.token_wallet.ToString();

		enabled = false;
	}
}
