using UnityEngine;

/*******************************************
 * Everything needed for one block
 * re-creates the block when bad stuff happens, 
 * like falling off the screen, launching off the side, 
 * being bumped out of bounds.  etcs
 * ****************************************/
public class block_script : MonoBehaviour{
	/// <summary>
	/// Seconds between blinks: menu range 2 to 8, in-game range 3 to 10. Eyes stay closed for 0.16
	/// s.
	/// </summary>
	const float CLOSE_MIN = 2.0f;
	const float CLOSE_MAX = 8.0f;
	const float CLOSE_INGAME_MIN = 3.0f;
	const float CLOSE_INGAME_MAX = 10.0f;
	const float TIME_CLOSED = 0.16f;
	[HideInInspector]
	public block_manager.block_class m_block_class;

    public Sprite coin_sprite;

	public SpriteRenderer m_top;
	public SpriteRenderer m_eyes;
	public SpriteRenderer m_mouth;
	public SpriteRenderer m_bottom;
	SpriteRenderer m_base_sprite; //Blank sprite created from the block manager.
	BoxCollider2D m_box_collider;
	
    // we want the rebounding block to be able to destroy anything it touches.
	bool m_ignore_game_over_trigger = false; 
	/// <summary>
	/// These flags record that a renderer has already been shifted along z. Each shift is then
	/// applied once, however often create_look runs.
	/// </summary>
	bool m_top_went_below = false;
	bool m_eyes_went_above = false;
	bool m_is_large_block = false;

	bool m_blinking_enabled = false;
	Sprite m_eyes_closed; //spript to use when we are blinking..

	float m_timer = 0.0f;
	float m_timer_close = 0.0f;

	bool m_in_game = false; //minor optimization to not blink ingame.
	block_manager.block_class m_avatar_block;
	
	Transform m_transform;
	Transform m_gel_casing;
	ParticleSystem m_sparkle_effect;
    ParticleSystem m_coin_sparkel_ps;

	void Awake(){
		m_transform = transform;
		m_base_sprite = GetComponent<SpriteRenderer>();
		m_box_collider = GetComponent<BoxCollider2D>();
		m_block_class = new block_manager.block_class();
		// The presence of an object named "hud" marks a gameplay scene and selects the in-game
		// blink intervals.
		m_in_game = GameObject.Find ("hud") != null;
		
		// Blocks under a parent whose name contains "base" start without their color layer.
		// create_base_look checks this renderer before applying the avatar look.
		if(m_transform.parent != null && m_transform.parent.name.Contains("base")){
			m_base_sprite.enabled = false;
		}
		
		if(m_coin_sparkel_ps == null){
			// Each block gets its own paused coin sparkle, parented and placed at z -2 so it draws
			// in front of the block. It plays on a game-over drop.
			m_coin_sparkel_ps = ((GameObject)Instantiate(Resources.Load("coin_sparkle"), Vector3.zero, Quaternion.identity)).GetComponent<ParticleSystem>();
			m_coin_sparkel_ps.playOnAwake = false;
			m_coin_sparkel_ps.Pause();
			m_coin_sparkel_ps.transform.parent = this.transform;
			m_coin_sparkel_ps.transform.localPosition = new Vector3(0f, 0f, -2f);
		}
		
		m_avatar_block = game_manager.game_data_stored.avatar_block;
		// May be null if the prefab has no "gel_casing" child. change_to_perfect_color needs it.
		m_gel_casing = m_transform.FindChild("gel_casing");
		
		Transform sparkle = m_transform.FindChild("brickel_sparkle");
		if(sparkle != null){
			m_sparkle_effect = sparkle.GetComponent<ParticleSystem>();
			m_sparkle_effect.playOnAwake = false;
			m_sparkle_effect.Pause();
		}
		
		// The first blink is staggered so blocks created together do not blink in unison. In one
		// case out of four it comes after 2 to 4 s, otherwise after 3 to 10 s.
		float rand = Random.value;
		if(rand < 0.25f){
			m_timer_close = Random.Range(CLOSE_MIN, CLOSE_MIN * 2.0f);
		}else{
			m_timer_close = Random.Range(CLOSE_INGAME_MIN, CLOSE_INGAME_MAX);
		}
	}

	//called whenever we create a row in game
	//and just show the base block instead of the fancy one.
	public void create_base_look(int which_basic_block){
		// The index argument is not used. The avatar block is applied only while the base sprite
		// is still shown.
		if (m_base_sprite.enabled) {
			create_look(m_avatar_block);
		}
	}
	
	void Update(){
		// Large blocks never blink, because m_block_class keeps the small eye sprite and reopening
		// would swap the large eyes for it.
		if(m_blinking_enabled && !m_is_large_block){
			m_timer += Time.deltaTime;
			// Example: with m_timer_close 5.0, the eyes close at 5.0 s, reopen past 5.16 s, and
			// the timer restarts with a new interval.
			if(m_timer > m_timer_close + TIME_CLOSED){
				if(!m_in_game){
					m_timer_close = Random.Range (CLOSE_MIN, CLOSE_MAX);
				}else{
					m_timer_close = Random.Range (CLOSE_INGAME_MIN, CLOSE_INGAME_MAX);
				}
				m_timer = 0.0f;
				m_eyes.sprite = m_block_class.m_eyes;
			}else if(m_timer > m_timer_close){
				m_eyes.sprite = m_eyes_closed;
			}
		}
	}
	
	public void start_blinking(){
		m_blinking_enabled = true;
	}
	
	public void stop_blinking(){
		m_blinking_enabled = false;
	}
	
	//second version that takes a block class
	public void create_look(block_manager.block_class block_stats, bool large = false, bool in_game_large = false){
		// Forwards the stored indexes, so a block_class from another block reproduces its look.
		create_look(block_stats.m_color_index, block_stats.m_top_index, block_stats.m_eyes_index,
		            block_stats.m_mouth_index, block_stats.m_bottom_index, large, in_game_large);
	}
	
	/********************************
	 * this will be called when a prefab is instantiated
	 * to set the image correctly.
	 * ***************************/
	public void create_look(int block_color, int block_top, int block_eyes, int block_mouth, int block_bottom, bool large = false, bool in_game_large = false){
		block_manager block_man;
		if(large){
			// Large blocks take their parts from a separate manager object with its own catalogue.
			// Both objects must exist in the scene by these names.
			block_man = GameObject.Find("block_manager_large").GetComponent<block_manager>();
		}else{
			block_man = GameObject.Find("block_manager").GetComponent<block_manager>();
		}
		
		if(large || in_game_large){
			m_is_large_block = true;
		}
		
		//DONT FORGET WE MUST GIVE THEM THE RIGHT DEPTH!!!!!!
		Sprite bottom = block_man.get_block_part(block_bottom, constants.BLOCK_PARTS.BOTTOM);
		Sprite eyes = block_man.get_block_part(block_eyes, constants.BLOCK_PARTS.EYES);
		Sprite top = block_man.get_block_part(block_top, constants.BLOCK_PARTS.TOP);
		Sprite mouth = block_man.get_block_part(block_mouth, constants.BLOCK_PARTS.MOUTH);
		Sprite color = block_man.get_block_part(block_color, constants.BLOCK_PARTS.COLOR);
		
		// These are the flag values from before this call's z adjustments below.
		m_block_class.m_eyes_above_top = m_eyes_went_above;
		m_block_class.m_top_below_all = m_top_went_below;
		
		m_block_class.m_bottom = bottom;
		m_block_class.m_eyes = eyes;
		m_block_class.m_top = top;
		m_block_class.m_mouth = mouth;
		m_block_class.m_color = color;
		
		m_block_class.m_bottom_index = block_bottom;
		m_block_class.m_eyes_index = block_eyes;
		m_block_class.m_top_index = block_top;
		m_block_class.m_mouth_index = block_mouth;
		m_block_class.m_color_index = block_color;
		
		// The eyes index must also be valid in BLOCK_BLINK_SPRITE_NAMES. The closed-eye sprite is
		// chosen by the eyes index.
		m_eyes_closed = Resources.Load<Sprite>(constants.BLOCK_BLINK_SPRITE_NAMES[block_eyes]);
		start_blinking();
		

		// Only the renderers get the 384 sprites. m_block_class keeps the catalogue sprites and
		// indexes set above.
		if(in_game_large){
			//load the large textures
			bottom = block_man.load_large_block_part(block_bottom, constants.BLOCK_PARTS.BOTTOM);
			eyes = block_man.load_large_block_part(block_eyes, constants.BLOCK_PARTS.EYES);
			top = block_man.load_large_block_part(block_top, constants.BLOCK_PARTS.TOP);
			mouth = block_man.load_large_block_part(block_mouth, constants.BLOCK_PARTS.MOUTH);
			color = block_man.load_large_block_part(block_color, constants.BLOCK_PARTS.COLOR);
		}
		
		//Create it... while changing it back to it at the position it should have.
		//color
		if(color != null){
			//the color and base should be on the same Z value
			m_base_sprite.sprite = color;
			m_base_sprite.enabled = true;
		}else{
			m_base_sprite.enabled = false;
		}

		//top, might not be drawn at all
		if(top != null){
			m_top.sprite = top;
			m_top.enabled = true;
			// Indexed with block_top directly, with no range check, unlike get_block_part.
			if(block_man.m_blocks[block_top].m_top_below_all){
				if(!m_top_went_below){
					//move it back in the z direction
					m_top.transform.position -= new Vector3( 0.0f, 0.0f, -0.02f);
					m_top_went_below = true;
				}
			}else if(m_top_went_below){
				m_top.transform.position += new Vector3( 0.0f, 0.0f, -0.02f);
				m_top_went_below = false;
			}
		}else{
			m_top.enabled = false;
		}
		
		//eyes!
		if(eyes != null){
			m_eyes.sprite = eyes;
			m_eyes.enabled = true; //duh make sure it is visible
			if(block_man.eyes_go_above_top(block_eyes)){
				//make sure we are not already above it.
				if(!m_eyes_went_above){
					//They are at the correct position, but we need to move them forward
					if(m_is_large_block){
						// Large blocks need a bigger step (0.3) to clear the top layer at their
						// scale. Small blocks use 0.02. The return shift must use the same size.
						m_eyes.transform.position -= new Vector3(0.0f, 0.0f, 0.3f);
					}else{
						m_eyes.transform.position -= new Vector3(0.0f, 0.0f, 0.02f);
					}
					//they went over
					m_eyes_went_above = true;
				}
			}else if(m_eyes_went_above){
				//move the eyes back
				if(m_is_large_block){
					m_eyes.transform.position += new Vector3(0.0f, 0.0f, 0.3f);
				}else{
					m_eyes.transform.position += new Vector3(0.0f, 0.0f, 0.02f);
				}
				m_eyes_went_above = false;
			}
		}else{
			m_eyes.enabled = false;
		}
		
		//mouth!
		if(mouth != null){
			m_mouth.sprite = mouth;
			m_mouth.enabled = true;
		}else{
			m_mouth.enabled = false;
		}
		
		//bottom! should we show this?
		if(bottom != null){
			m_bottom.sprite = bottom;
			m_bottom.enabled = true;
		}else{
			m_bottom.enabled = false;
		}
	}
	
	//called by row_script.
	public void row_parent_stopped_moving(){
	}

	//Makes mr. block drop on ground, imparts a left-ish momentum to make
	//him look A BIT more real as it flies off the screen.
	public void drop_left(){
		// Every falling block is moved to the DEAD_BLOCK layer. Physics only acts once the body
		// stops being kinematic.
		gameObject.layer = (int)constants.LAYERS.DEAD_BLOCK;
		rigidbody2D.WakeUp();
		rigidbody2D.isKinematic = false;
		rigidbody2D.AddForce(new Vector2(-10.0f, 0.1f));
		rigidbody2D.AddTorque(20.0f);
	}
	
	//and block fell on the right side, impart force right!
	public void drop_right(){
		gameObject.layer = (int)constants.LAYERS.DEAD_BLOCK;
		rigidbody2D.WakeUp();
		rigidbody2D.isKinematic = false;
		rigidbody2D.AddForce(new Vector2(10.0f, 0.1f));
		rigidbody2D.AddTorque(-20.0f);
	}
	
	//NOT ONLY MAKE IT FALL TO THE GROUND
	//BUT GIVE IT ITS FATAL COLLISION VALUES!
	public void gameover_drop(){
		//STOP BLINKING	
		stop_blinking();
		
		menu_manager menu_man = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();

		// Blocks under a "base" parent never fall. Outside the four gameplay states the drop is
		// skipped too.
		if( (transform.parent != null && transform.parent.name.Contains("base")) ||
			(menu_man.m_current_state != (int)constants.MENU_STATES.GAMEPLAY &&
		    menu_man.m_current_state != (int)constants.MENU_STATES.LEVEL_RESULTS &&
		    menu_man.m_current_state != (int)constants.MENU_STATES.DAILY_GIFT &&
		    menu_man.m_current_state != (int)constants.MENU_STATES.HOW_TO_PLAY ) ){
			return;
		}

		gameObject.layer = (int)constants.LAYERS.DEAD_BLOCK;
		rigidbody2D.WakeUp();
		rigidbody2D.isKinematic = false;

		row_script row_parent = transform.parent != null ? transform.parent.GetComponent<row_script>() : null;
		if(row_parent != null){
			// Blocks right of the stack's middle are pushed right and the others left, so the pile
			// bursts outward. Both cases get 250 upward.
			if(transform.position.x > row_parent.find_middle_position_of_rows().x){
				rigidbody2D.AddForce(new Vector2(Random.Range( 0.0f, 100.0f), 250.0f));
			}else{
				rigidbody2D.AddForce(new Vector2(Random.Range( 0.0f, -100.0f), 250.0f));
			}
		}else{
			// A block with no row parent gets a random sideways push in either direction.
			rigidbody2D.AddForce(new Vector2(Random.Range( -100.0f, 100.0f), 250.0f));
		}
		rigidbody2D.AddTorque(50.0f);
		// Set before the block passes other triggers, so its own fall cannot start a second drop
		// or a second timed destroy.
		m_ignore_game_over_trigger = true;
        m_coin_sparkel_ps.Play();
		// One second for the fall and spin, then force_destroy_self emits the final sparkle.
		Invoke("force_destroy_self", 1.0f);
	}
	
	//this is to increase the "review value" of the game.
	//when it is perfect color, we change what it sorta looks like.
	//super important for reviews.
	public void change_to_perfect_color(){
		// Needs the "brickel_sparkle" and "gel_casing" children. The four casing children must be
		// named bounce, slowmo, replenish and sticky.
		m_sparkle_effect.Play();
		Transform bounce = m_gel_casing.FindChild("bounce");
		Transform slow_mo = m_gel_casing.FindChild("slowmo");
		Transform restore = m_gel_casing.FindChild("replenish");
		Transform sticky = m_gel_casing.FindChild("sticky");

		// z -0.1 brings the casing in front of the block's layers.
		m_gel_casing.localPosition = new Vector3(m_gel_casing.localPosition.x, m_gel_casing.localPosition.y, -0.1f);

		// Each case hides three casings and leaves only the one for the next power-up. Any other
		// value shows the replenish casing.
		switch(rewarder.instance.next_random_powerup){
		case constants.power_ups.REBOUND:
			slow_mo.gameObject.SetActive(false);
			restore.gameObject.SetActive(false);
			sticky.gameObject.SetActive(false);
			break;
		case constants.power_ups.SLOW_DOWN:
			bounce.gameObject.SetActive(false);
			restore.gameObject.SetActive(false);
			sticky.gameObject.SetActive(false);
			break;
		case constants.power_ups.RESTORE:
			slow_mo.gameObject.SetActive(false);
			bounce.gameObject.SetActive(false);
			sticky.gameObject.SetActive(false);
			break;
		case constants.power_ups.STICKY:
			slow_mo.gameObject.SetActive(false);
			restore.gameObject.SetActive(false);
			bounce.gameObject.SetActive(false);
			break;
		default:
			slow_mo.gameObject.SetActive(false);
			bounce.gameObject.SetActive(false);
			sticky.gameObject.SetActive(false);
			break;
		}
	}

	//called after the block is dropped and has time to hit the ground
	void force_destroy_self(){
		// The sparkle is a child of this object, so it goes with it in the Destroy below.
		m_coin_sparkel_ps.Emit(1);
		Destroy(this.gameObject);
	}
	
	//CONVERTED TO UNITY3D event, why.fornow.
	void OnTriggerEnter2D(Collider2D trigger){
		if(trigger.tag == "game_over_trigger"){
			//duh
			if(m_ignore_game_over_trigger){
				return;
			}else{
				gameover_drop();
			}
		}
	}
	
	//CONVERTED TO UNITY3D event
	void OnBecameInvisible(){
		//STOP BLINKING	
		stop_blinking();
		
		// After a loss, blocks that leave the screen are removed. Otherwise they stay, only no
		// longer blinking.
		if(game_manager.game_state == game_manager.game_states.LOST){
			Destroy(gameObject);		
		}
	}
	
	//CONVERTED TO UNITY3D event
	void OnBecameVisible(){
		// In game, blinking resumes only through start_blinking, called from create_look.
		if(!m_in_game){
			start_blinking();		
		}
	}
}
