using UnityEngine;
using System;
using System.Collections.Generic;

public class stack_manager : MonoBehaviour {
	public delegate void on_place_row();
	public on_place_row m_callback_on_place_row;


	//bool variables checked per row when the blocks are somewhat within the real block (forgivness)
	private const float m_block_forgiveness_space=0.36f;
	private const float m_block_perfection_space=0.035f;


	private const int NUM_ROWS_ABOVE_CAMERA=5;
	private const int NUM_ROW_SPACEE_FROM_CAMERA_TOP=5;

	int m_number_of_bounces_for_rows;

	public int stack_total_perfections {
		get{return m_stack_total_perfections;}
	}
	private int m_stack_total_perfections=0;

	public List<reward_properties> banner_properties_list{
		get{return m_banner_properties_list;}
	}
	private List<reward_properties> m_banner_properties_list=new List<reward_properties>();

	public int stack_height_threshold {
		get{return m_stack_height_threshold;}
	}
	private int m_stack_height_threshold=1;

	public List<row_script> row_trannies{
		get{return m_row_trannies;}
	}
	private List<row_script> m_row_trannies=new List<row_script>();

	public bool is_rewind_used {
		get{return m_is_rewind_used;}
		set{m_is_rewind_used=value;}
	}
	private bool m_is_rewind_used;

	public int number_of_bounces_for_rows{
		get{ return m_number_of_bounces_for_rows;}
		set{m_number_of_bounces_for_rows=value;}
	}

	public bool sticky_gell_enabled{
		get{return m_sticky_gell_enabled;}
		set{
			m_sticky_gell_enabled=value;
			m_row_is_stick_from_continue=value;
		}
	}
	private bool m_sticky_gell_enabled=false;

	public bool is_using_powerup_head_srart {
		get { return m_is_using_powerup_head_start;}
		set{m_is_using_powerup_head_start=value;}
	}
	private bool m_is_using_powerup_head_start=false;

    public GameObject m_row_object;

    private int m_current_row_length = 6;
    private float m_current_move_timer;
    private bool m_starting_game;
    private bool m_is_listening_for_input;

    private Vector3 m_start_position;
    private Vector3 m_ending_position;

    private bool m_is_moving_left = true;

    row_script m_current_row_script;
    camera_controller m_camera_controller_script;

	//how to play variables
	hud_power_up_circle m_power_up_circle_script;
	public how_to_play how_to_play_script;

	//start up continue variables
	private int m_last_row_length;
	private float m_tap_max_top;
	private bool m_is_continue_message_up;
	private bool m_force_allow_camera_movement;

	//how to play variables
	public tutorial_tapper m_tutorial_tap_script;
	GameObject m_tutorial_tap_object;
	public BoxCollider2D m_tap_out_of_range_collider;
	//null checks!
	public continue_message m_continue_message_script;
	public gameplay_countdown m_count_down_script;
	public continue_message_video m_video_continue_message_script;

	//singular row variables
	bool m_row_is_stick_from_continue=false;

	/// <summary>
	/// Used to set rows that did not stack correctly in the head start powerup
	/// </summary>
	public int current_row_length {
		get{return m_current_row_length;}
		set{
			// Lengths above 6 are clamped to 6. The top row is only redrawn when the new length
			// exceeds the blocks it holds, which restores blocks after a continue or a head start.
			if(value<=6){
				if(value>m_row_trannies[m_row_trannies.Count-1].blocks.Count){
					m_current_row_length=value;
					m_row_trannies[m_row_trannies.Count-1].update_blocks_shown_forced(value,true);
				}
				
				else{
					m_current_row_length=value;
				}
			}
			else{
				if(value>m_row_trannies[m_row_trannies.Count-1].blocks.Count){
					m_current_row_length=6;
					m_row_trannies[m_row_trannies.Count-1].update_blocks_shown_forced(6,true);
					Debug.Log("current_row_length tryed seting value to "+ value+ " / "+m_current_row_length+ " ignoring the new value ");
				}
			}
		}
	}

	public float current_move_timer{
		get{return m_current_move_timer;}
		// The row speed value is kept between min and max. For example, a speed of 1.5 is raised
		// to 2.0, and 11 is lowered to 10.2, or to 9.4 when b_build is set.
		set{
			Debug.Log("[ROW SPEED CHANGED]    @  "+m_current_move_timer+" -> "+value);
			float min=2.0f;
			float max=10.2f;
			if(game_manager.game_data_stored.b_build){
				min=2.3f;
				max=9.4f;
			}
			if(value>=min){
				if(value>max){
					m_current_move_timer=max;
				}
				else{
					m_current_move_timer=value;
				}
			}
			else{
				m_current_move_timer=min;

			}
		}
	}

    void Awake()
    {
		game_manager.game_data_stored.current_streak=0;
		game_manager.game_data_stored.current_height=0;
		game_manager.game_data_stored.current_perfects=0;
        m_row_trannies.Clear();
    }

    void Start()
    {
		m_tutorial_tap_object=GameObject.Find("tutorial_tap");
		if(m_tutorial_tap_object!=null){
			m_tutorial_tap_script=(tutorial_tapper)m_tutorial_tap_object.transform.GetComponent(typeof(tutorial_tapper));
		}
        Transform base_1=transform.FindChild("base_1");
        if(base_1!=null){
			row_script rs=(row_script)base_1.GetComponent(typeof(row_script));
			// The two lower base rows use fixed lengths of 10 and 8. The third takes the current
			// row length (6 at first), so the first dropped row is compared against it.
			rs.init(10, 0, -3.2f, -3.2f, 0f, false, true, -999.0f);
			m_row_trannies.Add(rs);
		}

        Transform base_2 = transform.FindChild("base_2");
        if(base_2!=null){
			row_script rs=(row_script)base_2.GetComponent(typeof(row_script));
			rs.init(8, 0, -3.2f, -3.2f, 0f, false, true, -999.0f);
			m_row_trannies.Add(rs);
		}

		Transform base_3 = transform.FindChild("base_3");
        if(base_3!=null){
			row_script rs=(row_script)base_3.GetComponent(typeof(row_script));
			rs.init(current_row_length, 0, -3.2f, -3.2f, 0f, false, true, -999.0f);
			m_row_trannies.Add(rs);
		}
		float speed = 2.0f;
		if (game_manager.game_data_stored.b_build) {
			speed=2.3f;
			}
		current_move_timer = speed;

		m_camera_controller_script =  (camera_controller)common_script_camera.instance.transform.GetComponent(typeof(camera_controller));

        GameObject row = GameObject.Find("row");
        if (row != null)
        {
            m_row_object = row;
        }

		rewarder.instance.m_stack_script = this;
		rewarder.instance.set_random_power_up(constants.power_ups.RANDOM_POWERUP);

        // This finds the screen height in rows, at 0.64 per row. Ten rows are taken off it, five
        // above the camera and five of top spacing, to give the height threshold.
        float grid_length = (m_camera_controller_script.camera.ViewportToWorldPoint( new Vector3(1,1,0)).y-m_camera_controller_script.camera.ViewportToWorldPoint( new Vector3(0,0,0)).y)/0.64f;
        
		grid_length=(int)grid_length-NUM_ROWS_ABOVE_CAMERA-NUM_ROW_SPACEE_FROM_CAMERA_TOP;
		
		m_stack_height_threshold=(int)grid_length;

		if(!AdmobAd.Instance().IsAdEnabled()){
			AdmobAd.Instance().EnableAd();
		}
		// The banner is loaded only outside the tutorial scene and when no-ads is off.
		if(!game_manager.game_data_stored.no_ads_enabled&&m_tutorial_tap_object==null){
			AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.SmartBanner,AdmobAd.AdLayout.Top);
		}
    }
	public void start_game()
    {
		game_manager.instance.start_game();
		// A head start has already reset and then raised the height, so the counters are cleared
		// only when it was not used.
		if(!m_is_using_powerup_head_start){
			game_manager.game_data_stored.current_streak=0;
			game_manager.game_data_stored.current_height=0;
			game_manager.game_data_stored.current_perfects=0;
			game_manager.instance.m_blocks_just_unlocked.Clear();
		}
        m_power_up_circle_script=(hud_power_up_circle)GameObject.Find("power_up_circle_"+game_manager.game_data_stored.number_of_gauges).transform.GetComponent(typeof(hud_power_up_circle));
        
		
		if(m_tutorial_tap_script!=null){
			if(m_tutorial_tap_script.current_state==tutorial_tapper.current_states.learn_to_tap){
				game_manager.mission_manager_script.assign_new_mission_tutorial_1();
			}
			else if(m_tutorial_tap_script.current_state==tutorial_tapper.current_states.learn_gravity){
				game_manager.mission_manager_script.assign_new_mission_tutorial_2();
			}
		}

		//case 38789 - Unsubscribe from how to play 1 when tap to play is pressed.
		if(how_to_play_script!=null){
			how_to_play_script.unsubscribe();
		}

		rewarder.instance.generate_pink_banner_list();
        create_row();
		rewarder.instance.attempts_to_place_banners(true);
        game_manager.blocker_unlocker_script.update_progress_via_block_placed(1);

		next_zone_hud popup_hud=(next_zone_hud)FindObjectOfType(typeof(next_zone_hud));
		popup_hud.init();


		m_starting_game=true;
    }

//Used to generate 25 rows to replicate the headstart power up.
	public void setup_head_start_rows(){
		// A head start is allowed only once, and only before the first input frame of a game.
		if(!m_is_using_powerup_head_start&&!m_starting_game){
			m_is_using_powerup_head_start=true;

			//Reset the player back to 0 height and 0 streak, again!
			game_manager.game_data_stored.current_streak=0;
			game_manager.game_data_stored.current_height=0;
			game_manager.game_data_stored.current_perfects=0;
			game_manager.instance.m_blocks_just_unlocked.Clear();

			// A stored head-start power-up is used first. Otherwise tokens are charged, and the
			// balance is not checked here.
			if(game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.HEAD_START]>0){
				game_manager.game_data_stored.powerup_used(constants.power_ups.HEAD_START);
			}
			else{
				game_manager.game_data_stored.token_wallet-=constants.HEADSTART_COST;
				game_manager.analytics_purchase("HEAD_START",string.Empty,constants.HEADSTART_COST,1);
			}
			Vector3 position=transform.FindChild("base_3").position;
			// This adds 25 rows that are stopped at once, each placed 0.64 above the last and
			// stacked straight up from base_3. No trimming is done.
			for(int x=0;x<25;x++){
				create_row();
				position+=new Vector3(0,0.64f,0);
				m_current_row_script.stop();
				m_current_row_script.transform.position=position;
				m_current_row_script.transform.parent=transform;
				game_manager.game_data_stored.current_height++;
			}
			// Forcing is needed because move_camera would otherwise wait for the height to reach
			// five rows.
			m_force_allow_camera_movement=true;
			move_camera();
			game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_11,1,false);
			game_manager.achiever.power_up_used(constants.power_ups.HEAD_START);
		}
	}

    void Update()
    {
		if(m_is_listening_for_input)
		{
 			input_checker();
		}

        // Input is turned on one frame after start, so the tap that started the game does not also
        // place a row.
        if(m_starting_game)// input is gotten managed.
        {
            m_is_listening_for_input = true;
			m_starting_game=false;
        }
    }
	/*
	 * Check if the input for clicking is on the game, 
	 * that way the player only clicks on the stack and doesnt do anything with the buttons
	 */

	private void input_checker(){
		if(game_manager.game_state!=game_manager.game_states.PLAYING){return;}
		if (Input.GetMouseButtonDown (0)) {
			//case 41653 - Prevent rows being placed if player is clicking between boundaries (x -7.68 to 7.68) but outside playing area (y 15.04 to -inf)
			Vector2 click_position = common_script_camera.instance.camera.ScreenToWorldPoint(Input.mousePosition);
			// Taps inside this collider are outside the play area and are ignored.
			if(m_tap_out_of_range_collider.OverlapPoint(click_position)){
				return;
			}
			//We make sure that it only allows the player to place when the tutorial has their forcings
			if( m_tutorial_tap_script!=null && m_tutorial_tap_script.current_state<tutorial_tapper.current_states.learn_to_place && !m_tutorial_tap_script.stop_called){return;}
			if(m_current_row_script==null){return;}
			if(m_tutorial_tap_script!=null){
				m_tutorial_tap_script.hide();
			}
			m_current_row_script.stop();
			m_current_row_script.transform.parent=transform;
			compare_and_drop_blocks();
			// When the game is lost, the height, camera, speed and next row are all skipped.
			if(!check_for_lose_condition()){
				game_manager.game_data_stored.current_height++;
				// Child rows added by sticky gel each count as one height and join the tower list,
				// so the comparisons use the topmost child.
				if(m_current_row_script.child_rows!=null){
					for(int x=0;x<m_current_row_script.child_rows.Count;x++){
						game_manager.game_data_stored.current_height++;
						m_row_trannies.Add(m_current_row_script.child_rows[x]);
						m_current_row_script.child_rows[x].transform.parent=transform;
						game_manager.blocker_unlocker_script.update_progress_via_block_placed(game_manager.game_data_stored.current_streak);
					}
				}
				move_camera();
				update_speed();
				if(m_callback_on_place_row!=null){
					m_callback_on_place_row();
				}

				game_manager.achiever.in_game_row_counter(1);
				game_manager.achiever.total_row_counter(1);

				// While the continue message is up, no new row is made. The continue countdown
				// makes it instead.
				if(!m_is_continue_message_up){
					int[,] levels =constants.power_up_level_potency;
					if(game_manager.game_data_stored.b_build){levels=constants_2.power_up_level_potency;}
					create_row(m_sticky_gell_enabled,levels[(int)constants.power_ups.STICKY, game_manager.game_data_stored.gel_power_level_sticky]);
					// The gel applies to a single row creation only.
					m_sticky_gell_enabled=false;
				}

				rewarder.instance.reward_player_if_banner_reach();
				game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_1,1,false);
				game_manager.blocker_unlocker_script.update_progress_via_block_placed(game_manager.game_data_stored.current_streak);
			}

		}
	}


	/*
	 * This is what controlls the dropping of blocks. This is always called upon a click and will check for the overhang and drop that blocks.
	 * */
	private void compare_and_drop_blocks(){
		// Trimming compares the new top row with the one under it, so at least two rows must
		// exist.
		if(m_row_trannies.Count<2){
			return;
		}
		// to avoid that terrible exceprion with nullreferencing blocks
		if(m_row_trannies.Count<1||m_row_trannies.Count<2
		   ||   m_row_trannies[m_row_trannies.Count-1].blocks.Count<1
		   || m_row_trannies[m_row_trannies.Count-1].blocks[0].transform==null
		   ||m_row_trannies[m_row_trannies.Count-2].blocks.Count<1
		   || m_row_trannies[m_row_trannies.Count-2].blocks[0].transform==null){
			Debug.Log("NIGGA SHIT WENT WRONG IN THE STACK MANAGER!!!! SHIT IS WRONG!!!! ABORT ABORT ABORT!!!!");
			return;
		}
		List<int> remove_index=new List<int>();//List of indexs to be removed

		bool block_row_perfect=false;//countif the current row comes into contact with the block in an "Perfect Way" Just a little shine
		bool blocks_dropped=false;

		//bool variables devised on weather the block is within these forgiving bounds. Net effect, allows us to not have false overhangs
		bool block_is_left_of_main_row=m_row_trannies[m_row_trannies.Count-1].blocks[0].transform.position.x<m_row_trannies[m_row_trannies.Count-2].blocks[0].transform.position.x-m_block_forgiveness_space;
		bool block_is_right_of_main_row=m_row_trannies[m_row_trannies.Count-1].blocks[m_row_trannies[m_row_trannies.Count-1].blocks.Count-1].transform.position.x>m_row_trannies[m_row_trannies.Count-2].blocks[m_row_trannies[m_row_trannies.Count-2].blocks.Count-1].transform.position.x+m_block_forgiveness_space;

		// This is true when the new row sticks out to the left but its right end still reaches the
		// lower row's left edge, within the margin. Only in that case can a sticky row keep all
		// its blocks.
		bool block_far_side_is_evenish_left=m_row_trannies[m_row_trannies.Count-1].blocks[m_row_trannies[m_row_trannies.Count-1].blocks.Count-1].transform.position.x>=m_row_trannies[m_row_trannies.Count-2].blocks[0].transform.position.x-m_block_forgiveness_space 
													&& block_is_left_of_main_row;

		bool block_far_side_is_evenish_right=m_row_trannies[m_row_trannies.Count-1].blocks[0].transform.position.x<=m_row_trannies[m_row_trannies.Count-2].blocks[m_row_trannies[m_row_trannies.Count-2].blocks.Count-1].transform.position.x+m_block_forgiveness_space 
													&& block_is_right_of_main_row;

		//in order for an overhang to occur you must have one side completly not touching the previous row
		//then you have to have the other side barely over hang the previous row.




		/*
		 * CHECK TO SEE IF THE BLOCK IS NOT PERFECT AGAIN, THIS IS FOR DROPPING BLOCKS		
		 * */
		if(block_is_left_of_main_row){
			//if the block is not under the sticky wont drop "lock" we can
			//run all this other stuff, but the block is not centered, ...  we will lose blocks
			if(!block_far_side_is_evenish_left || !m_row_trannies[m_row_trannies.Count-1].m_row_is_sticky_wont_drop_blocks || m_row_trannies[m_row_trannies.Count-1].blocks.Count<=1){
				//left side drops to pc
				for(int x=0;x<m_row_trannies[m_row_trannies.Count-1].blocks.Count;x++){
					if(m_row_trannies[m_row_trannies.Count-1].blocks[x].transform.position.x<m_row_trannies[m_row_trannies.Count-2].blocks[0].transform.position.x-m_block_forgiveness_space
					   ||m_row_trannies[m_row_trannies.Count-1].blocks[x].transform.position.x>m_row_trannies[m_row_trannies.Count-2].blocks[m_row_trannies[m_row_trannies.Count-2].blocks.Count-1].transform.position.x+m_block_forgiveness_space){
						remove_index.Add(x);
						game_manager.game_data_stored.total_blocks_lost=1;
					}
					else{break;}
				}
				// Any drop ends the current streak. The streak is folded into the highest and
				// average figures before it is reset to zero.
				if(game_manager.game_data_stored.current_streak>game_manager.game_data_stored.highest_streak){
					game_manager.game_data_stored.highest_streak=game_manager.game_data_stored.current_streak;
				}
				game_manager.game_data_stored.average_streak=game_manager.game_data_stored.current_streak;
				game_manager.game_data_stored.current_streak=0;
				blocks_dropped=true;
			}
		}
		// The right side is checked only when nothing dropped on the left, so a single tap never
		// trims both ends.
		if(!blocks_dropped && block_is_right_of_main_row){
			if(!block_far_side_is_evenish_right || !m_row_trannies[m_row_trannies.Count-1].m_row_is_sticky_wont_drop_blocks || m_row_trannies[m_row_trannies.Count-1].blocks.Count<=1){
				//right side drops to pc
				for(int x=m_row_trannies[m_row_trannies.Count-1].blocks.Count-1;x>=0;x--){
					if(m_row_trannies[m_row_trannies.Count-1].blocks[x].transform.position.x<m_row_trannies[m_row_trannies.Count-2].blocks[0].transform.position.x-m_block_forgiveness_space
					   ||m_row_trannies[m_row_trannies.Count-1].blocks[x].transform.position.x>m_row_trannies[m_row_trannies.Count-2].blocks[m_row_trannies[m_row_trannies.Count-2].blocks.Count-1].transform.position.x+m_block_forgiveness_space){
						remove_index.Add(x);
						game_manager.game_data_stored.total_blocks_lost=1;
					}
					else{break;}
				}	
				if(game_manager.game_data_stored.current_streak>game_manager.game_data_stored.highest_streak){
					game_manager.game_data_stored.highest_streak=game_manager.game_data_stored.current_streak;
				}
				game_manager.game_data_stored.average_streak=game_manager.game_data_stored.current_streak;
				game_manager.game_data_stored.current_streak=0;
				blocks_dropped=true;
			}
		}


		/* 
		 * CHECK TO SEE IF THE BLOCK IS PERFECT, THIS IS FOR STACKING BLOCKS		
		 * */
		if(!blocks_dropped){
			// A perfect placement uses the much tighter 0.035 margin on both ends. A row inside
			// the forgiveness margin but outside this one keeps its blocks and still counts toward
			// the streak, but earns no perfect.
			bool left_side_is_p_c = m_row_trannies[m_row_trannies.Count-1].blocks[0].transform.position.x<m_row_trannies[m_row_trannies.Count-2].blocks[0].transform.position.x-m_block_perfection_space;
			bool right_side_is_p_c = m_row_trannies[m_row_trannies.Count-1].blocks[m_row_trannies[m_row_trannies.Count-1].blocks.Count-1].transform.position.x>m_row_trannies[m_row_trannies.Count-2].blocks[m_row_trannies[m_row_trannies.Count-2].blocks.Count-1].transform.position.x+m_block_perfection_space;
			if(!right_side_is_p_c && !left_side_is_p_c){
				block_row_perfect=true;
				m_stack_total_perfections+=1;
				m_row_trannies[m_row_trannies.Count-1].set_row_as_perfect_row();
				m_power_up_circle_script.increment_power_up_points();
				game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_8,1,false);
				game_manager.achiever.in_game_perfect_streak(true);
			}
			else{
				game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_8,0,true);
				game_manager.achiever.in_game_perfect_streak(false);
			}
			// The streak grows on every placement that dropped nothing, whether or not it was
			// perfect.
			game_manager.game_data_stored.current_streak+=1;
		}

		//remove overhangs and deduct score
		if(block_row_perfect){
			game_manager.audio_manager_script.play(audio_manager.audio.GAUGE_UNIT_FILLED);

		}
		else{
			game_manager.audio_manager_script.play(audio_manager.audio.BLOCK_PLACED);
		}
		
		if(remove_index.Count>0) {

			//case 36320 - Ensure current_row_length stores the length prior to block removal.
			m_last_row_length = current_row_length;
			// The setter only forces the top row's shown blocks when the value grows, so shrinking
			// here just records the new length. drop_blocks below removes the blocks themselves.
			current_row_length -= remove_index.Count;

			// play the block falling sound.
			game_manager.audio_manager_script.play(audio_manager.audio.BLOCK_FALLING);

			//send the indexs of the blocks that will either becomes or be deleted.
			m_current_row_script.drop_blocks(remove_index);
		}
		//Unlocker

		int block_id=game_manager.blocker_unlocker_script.get_block_if_stack_in_discovery_zone();
		if(block_id!=-1){
			block_manager.block_class zone_look= new block_manager.block_class(block_id,block_id,block_id,block_id,block_id);
			m_row_trannies[m_row_trannies.Count-1].change_block_sprites(zone_look,false);
		}
		if(current_row_length==6){
			game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_9,1,false);
		}
		else{
			game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_9,0,true);
		}
		if(current_row_length==1){
			game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_10,1,false);
		}
		else{
			game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_10,0,true);
		}
	}

//For all external sources from this class.
//Check to see wether you lost or not
	public bool check_for_lose_condition(bool row_hit_wall=false){
		// A loss is possible only once there are at least four rows, the three bases plus one
		// placed row.
		if(m_row_trannies.Count>=4){
			if(current_row_length<=0 || row_hit_wall){
				//if this is the first game, dont show the continue message, just continue straight away.
				if(game_manager.game_data_stored.number_of_brickelz_unlocked()==1&&m_tutorial_tap_object!=null){
					is_rewind_used=true;
					m_is_listening_for_input=false;
					m_is_continue_message_up=true;
					continue_playing();
					if(game_manager.game_data_stored.current_height>0){
						game_manager.game_data_stored.current_height--;
					}

					return false;
				}
				//checks to see if your are allowed to use the playing continue points
				if(!is_rewind_used){
					bool show_continue=false;
					//hit if you still have points or a rewind to allow you to get a continue/aka rewind
					if(game_manager.game_data_stored.token_wallet >= constants.REWIND_COST || game_manager.game_data_stored.availible_powerups[(int)constants.power_ups.REWIND]>0){
						show_continue=true;
						is_rewind_used=true;
						m_is_listening_for_input=false;
						m_is_continue_message_up=true;
						m_continue_message_script.init(this,false);

					}
					else{
						m_continue_message_script.init(this,true);
					}

					// The video continue is offered only when an ad is ready and no tutorial is
					// running. If neither offer is possible, the game ends.
					if(VungleAd.Instance().IsVideoAvailable() && m_tutorial_tap_script==null){
						show_continue=true;
						m_is_listening_for_input=false;
						m_is_continue_message_up=true;
						m_video_continue_message_script.init(this,false);
					}
					else{
						m_video_continue_message_script.init(this,true);
					}
					if(!show_continue){
						m_is_continue_message_up=true;
						m_is_listening_for_input = false;
						game_over();
					}
					return true;
				}
				else{
					m_is_continue_message_up=true;
					m_is_listening_for_input = false;
					game_over();
					return true;
				}
			}
		}
		return false;
	}

	public void game_over(){
		if(AdmobAd.Instance().IsAdEnabled()){
			AdmobAd.Instance().DisableAd();
		}
		// Scores are padded to three digits, so a height of 7 becomes "007".
		game_manager.analytics_event("Gameplay Summary","FinalHeight",game_manager.game_data_stored.current_height.ToString("D3"));
		game_manager.analytics_event("Gameplay Summary","Perfect Placements",game_manager.game_data_stored.current_perfects.ToString("D3"));

		rewarder.instance.clean_up_after_game_over();

        m_is_listening_for_input = false;
		m_camera_controller_script.game_over_triggered(m_row_trannies);
		game_manager.audio_manager_script.play(audio_manager.audio.STACK_COLLAPSE);
		game_manager.game_data_stored.average_height=game_manager.game_data_stored.current_height;
		game_manager.game_data_stored.total_rows_stacked=game_manager.game_data_stored.current_height;

		m_continue_message_script.second_chance_pressed();
		m_video_continue_message_script.second_chance_pressed();
		if(game_manager.game_data_stored.current_height>game_manager.game_data_stored.highest_height){
			game_manager.game_data_stored.highest_height=game_manager.game_data_stored.current_height;
		}
        
        game_manager.achiever.in_game_row_counter(0, true);
		//Update the Highest height of the player with their current score.
		game_be.submit_score_and_sync(game_manager.game_data_stored.current_height,"lb_high_score");

		next_zone_hud popup_hud=(next_zone_hud)FindObjectOfType(typeof(next_zone_hud));
		popup_hud.hide();
	}


//This is the continue from where you lost feature. aka you press, gimme my points, and it rewinds in game dude.
	public void continue_playing(){

		m_count_down_script.init();
		m_row_is_stick_from_continue=true;
		game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_12,game_manager.game_data_stored.current_height,true);
	}


	//Caled when the count downs emits the finish signal.
	public void continue_playing_countdown_finished(){
		m_starting_game=true;
		m_is_continue_message_up=false;
		enabled=true;
		// The row is restored to its length before the loss, with a minimum of 3. The speed is
		// scaled down for the retry.
		current_row_length=m_last_row_length<3?3:m_last_row_length;
		current_move_timer=current_move_timer*constants.REWIND_SLOW_DOWN_AMOUNT;
		// Each child row (in the list only if the loss let them join it) and then the failed row
		// itself are removed. A fresh row replaces them.
		if(m_current_row_script.child_rows!=null){
			for(int x=0;x<m_current_row_script.child_rows.Count;x++){
				row_script child_row= m_current_row_script.child_rows[x];
				m_row_trannies.Remove(child_row);
				Destroy(child_row.gameObject);
			}
		}

		row_script failed_row= m_row_trannies[m_row_trannies.Count-1];
		m_row_trannies.RemoveAt(m_row_trannies.Count-1);
		Destroy(failed_row.gameObject);


		create_row();
	}

    private void move_camera()
    {

        // The camera follows only from the fifth row of height onward, unless movement is forced.
        // Forcing is used up once per call.
        if (game_manager.game_data_stored.current_height >= NUM_ROWS_ABOVE_CAMERA || m_force_allow_camera_movement)
        {

			m_force_allow_camera_movement=false;
            Vector3 middle_position_of_last_row = m_current_row_script.find_middle_position_of_rows();
            // A zero vector means there is nothing left to centre on.
            if (middle_position_of_last_row == Vector3.zero)// this means the blocks are gone or no rows
            {
                return;
            }

            middle_position_of_last_row.x -= 3.84f;
            middle_position_of_last_row.y -= 3.5199997f;
            middle_position_of_last_row.z = m_camera_controller_script.transform.position.z;

            // The camera never moves down.
            if (middle_position_of_last_row.y < m_camera_controller_script.transform.position.y)
            {
                return;
            }
            m_camera_controller_script.move_to(middle_position_of_last_row);

			//Banner attempt
			//This means the camera is being moved do this attempt plz.
			rewarder.instance.attempts_to_place_banners(false);


			// Missions 6 and 7 track how far the camera moved right or left.
			float speed=Mathf.Abs(middle_position_of_last_row.x-common_script_camera.instance.transform.position.x);
			if(middle_position_of_last_row.x>common_script_camera.instance.transform.position.x){
				game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_6,speed,false);
			}
			else if(middle_position_of_last_row.x<common_script_camera.instance.transform.position.x){
				game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_7,speed,false);
			}
        }
    }
	private void update_speed() {
		if (game_manager.game_data_stored.current_height % 1 == 0) {
			float speed=0.15f;
			if(game_manager.game_data_stored.b_build){speed=0.1f;}
			current_move_timer+=speed;
		}

	}

    private void create_row(bool more_then_one_row=false,int amount=2)
    {
        // Each new row starts moving in the opposite direction to the last.
        m_is_moving_left = !m_is_moving_left;
        float y = 0;
        float x_start=0;
        float x_end=0;
		float middle_of_camera_x=m_camera_controller_script.ending_position.x+3.84f;
        if (m_row_trannies.Count > 0)
        {
            y = m_row_trannies[m_row_trannies.Count - 1].transform.position.y + 0.64f;
			// In normal mode, a row travels until its end block reaches 3.84 past the camera
			// centre. In bounce mode, the whole row stays inside that span.
			if(m_number_of_bounces_for_rows==0){
				 x_start = m_is_moving_left ? middle_of_camera_x + 3.84f-0.64f : middle_of_camera_x-3.84f- (current_row_length-1)*0.64f ;
				 x_end = m_is_moving_left ? middle_of_camera_x - 3.84f- (current_row_length-1)*0.64f : middle_of_camera_x + 3.84f-0.64f;
			}
			else{
				 x_start = m_is_moving_left ? middle_of_camera_x + 3.84f-current_row_length*0.64f : middle_of_camera_x-3.84f;
				 x_end = m_is_moving_left ? middle_of_camera_x - 3.84f : middle_of_camera_x+3.84f-current_row_length*0.64f;
			}
        }
        // The row is created off screen and then moved to its start, so it never appears at the
        // prefab's own position.
        GameObject row = (GameObject)Instantiate(m_row_object, new Vector2(-9999, 0), Quaternion.identity);
        m_row_trannies.Add(row.GetComponent<row_script>());
        m_current_row_script = m_row_trannies[m_row_trannies.Count - 1];
        m_current_row_script.enabled = true;
        m_current_row_script.transform.position = new Vector3(x_start, y, 0);


		//sticky gell
		if(m_row_is_stick_from_continue){
			m_current_row_script.m_row_is_sticky_wont_drop_blocks=true;
		}

		//This is the bouncing mode in play that bounces back and forth the camera and alters the row so it looks as if the camera is moving.
		if(number_of_bounces_for_rows>0){
			m_current_row_script.init(current_row_length, -1, x_start, x_end, current_move_timer, m_is_moving_left, false, -999.0f);
			// A bounce is used up each time the previous row hit the wall. The count never goes
			// below zero.
			if(m_row_trannies[m_row_trannies.Count-2].hit_wall){
				number_of_bounces_for_rows-=1;
			}
			if(number_of_bounces_for_rows<0){
				number_of_bounces_for_rows=0;
			}
		}
		else{
        	m_current_row_script.init(current_row_length, 0, x_start, x_end, current_move_timer, m_is_moving_left, false, -999.0f);

		}
        //Show the tap hint when the row lines up with the one below it
		if(m_tutorial_tap_script!=null && m_tutorial_tap_script.current_state<tutorial_tapper.current_states.learn_to_place){
			float min;
			float max;
			// The first tutorial hint appears on the first player row, the fourth row in the list.
			// The hint window is offset to the side the row is moving toward.
			if(m_row_trannies.Count==4){
				if(m_is_moving_left){
					min = m_row_trannies[m_row_trannies.Count-2].transform.position.x+0.26000002f;
					max = m_row_trannies[m_row_trannies.Count-2].transform.position.x+m_block_perfection_space+0.02f;
				}
				else{
					min = m_row_trannies[m_row_trannies.Count-2].transform.position.x-0.26000002f;
					max = m_row_trannies[m_row_trannies.Count-2].transform.position.x-m_block_perfection_space-0.02f;
				}
				m_tutorial_tap_script.init_row_tap(m_current_row_script.gameObject,min,max,m_is_moving_left);
			}
			else if(m_row_trannies.Count==5){
				// On the second player row, the tutorial fills the gauge to four points and sets
				// sticky as the power-up.
				rewarder.instance.set_random_power_up(constants.power_ups.STICKY);
				m_power_up_circle_script.reset_powerup_points();
				for(int x=0;x<4;x++){
					m_power_up_circle_script.increment_power_up_points();
				}
				min = m_row_trannies[m_row_trannies.Count-2].transform.position.x-m_block_perfection_space;
				max = m_row_trannies[m_row_trannies.Count-2].transform.position.x+m_block_perfection_space;
				m_tutorial_tap_script.init_row_tap(m_current_row_script.gameObject,min,max,m_is_moving_left);
			}
		}

		if(more_then_one_row){
			for(int z=0;z<amount;z++){
				GameObject child_row = (GameObject)Instantiate(m_row_object, new Vector2(-9999, 0), Quaternion.identity);
				row_script child=child_row.GetComponent<row_script>();
				child.init(current_row_length, 0, x_start, x_end, current_move_timer, m_is_moving_left, false, -999.0f);
				child.enabled = true;
				child.stop();
				//case - 39360 - Blocks do not correctly update their sprites when deleted/dropped/shortened
				//correct solution - update the child rows whenever their count changes (when they are initialized)
				child.update_blocks_shown_forced(current_row_length,false);



				child.transform.parent = m_current_row_script.transform;
				// Child rows stack 0.64 apart above the parent and move with it.
				child.transform.localPosition = new Vector3(0, 0.64f*(z+1), 0);

				//sticky gell
				if(m_row_is_stick_from_continue){
					child.m_row_is_sticky_wont_drop_blocks=true;
				}
				m_current_row_script.child_rows.Add(child);
			}
		}
		// The sticky flag from a continue or gel applies to one row creation only.
		m_row_is_stick_from_continue=false;
	}
	public void set_power_up_circle_script(hud_power_up_circle power_up_circle_script){
		m_power_up_circle_script=power_up_circle_script;
	}

	public void OnApplicationPause(bool paused){
		if(paused){
		    m_is_listening_for_input=false;
			enabled=false;
		}
		else{
			//Only let it be enabled if they havent closed something down mid way
			if(!m_is_continue_message_up){
				m_is_listening_for_input=true;
				enabled=true;
			}
		}
	}

	public void show_how_to_play_1(){
		if(!game_manager.game_data_stored.b_build || game_manager.game_data_stored.m_has_seen_discovery){
			return;
		}
		how_to_play_script.show_how_to_play_1();
	}
	public void show_how_to_play_2(){
		if(!game_manager.game_data_stored.b_build || game_manager.game_data_stored.m_has_seen_perfect){
			return;
		}
		how_to_play_script.show_how_to_play_2();
	}
	public void show_how_to_play_3(){
		if(!game_manager.game_data_stored.b_build || game_manager.game_data_stored.m_has_seen_powerup){
			return;
		}
		how_to_play_script.show_how_to_play_3();
	}
	void OnDestroy(){
		next_zone_hud popup_hud=(next_zone_hud)FindObjectOfType(typeof(next_zone_hud));
		if(popup_hud!=null){
			popup_hud.hide();
		}

	}
}
