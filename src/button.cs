/*
 * A tappable 2D button that registers with button_manager, which calls test_for_press and then
 * press_button. When animated, a press scales the button toward a goal scale over BUTTON_GROW_TIME
 * and a release scales it back, firing handle_press_event when the release animation ends in
 * Update. handle_press_event sends m_message to m_target, plays the sound and tells button_manager
 * the event is done, and subclasses override it. Optional masking moves the materials to render
 * queues 3020 and 3021, and undo_maskable restores them.
 */
using UnityEngine;

[RequireComponent (typeof (BoxCollider2D))]
public class button : MonoBehaviour
{
	public bool m_animate_this_button = true;
	public bool m_reverse_animation;
	public bool m_button_auto_subscribe = true;
	public bool m_short_delay_befor_subscribe;
    public bool m_maskable;
	public audio_manager.audio m_audio_type = audio_manager.audio.BUTTON_TAP_1;
	public string m_message;
	public GameObject m_target;
	public TextMesh m_button_text;
	
	public int button_id_in_manager
	{
		get { return m_button_id_in_manager; }
		set { m_button_id_in_manager = value; }
	}
	
	public bool button_press_enabled{
		get{ return m_button_press_enabled; }
		set{ m_button_press_enabled = value; }
	}

	protected Transform m_transform;
	
	protected int m_button_id_in_manager;
	protected bool m_button_press_enabled;

	/// <summary>
	/// The press grows the scale by 1.1, or shrinks it by 0.75 when m_reverse_animation is set,
	/// over 0.04 seconds.
	/// </summary>
	private float BUTTON_GROW_TIME = 0.04f;
	private float BUTTON_GROW_VAL = 1.1f;
	private float BUTTON_SHRINK_VAL = 0.75f;

	protected BoxCollider2D m_box_collider_2d;
	protected bool m_button_is_subscribed;
	
	private float m_animation_timer;
	private bool m_animating_out;
	private Vector3 m_starting_scale;
	private Vector3 m_goal_scale;
	private bool m_unpressing;
	private bool m_has_been_pressed;
	
	private int[] m_original_render_queues;
	
	// Use this for initialization
	protected virtual void Start ()
	{
		if(m_button_auto_subscribe){
			subscribe ();
		}

        if(m_maskable){
            mask_objects();
        }
		
		m_box_collider_2d = GetComponent<BoxCollider2D> ();
		
		m_button_press_enabled = true;
		
		m_transform = transform;
		m_starting_scale = m_transform.localScale;
		m_goal_scale = m_starting_scale * BUTTON_GROW_VAL;
	}
	
	private void mask_objects(){
		Material[] render_objects = renderer.materials;
		if(m_original_render_queues == null){
			m_original_render_queues = new int[render_objects.Length];
		}
		for(int i = 0; i < render_objects.Length; i ++){ // mask the back board
			// Queues already at 3020 are not saved, so a second masking pass keeps the first saved
			// originals.
			if(render_objects[i].renderQueue != 3020){
				m_original_render_queues[i] = render_objects[i].renderQueue;
			}
			render_objects[i].renderQueue = 3020;
		}
		
		if(m_button_text != null){ // mask the button text
			Color oc = m_button_text.color;
			Material tm = (m_button_text.renderer.material);
			// Switching the shader resets the material, so the text colour read beforehand is
			// copied back.
			tm.shader = Shader.Find("Custom/3d_text");
			tm.color = oc;
			
			render_objects = m_button_text.renderer.materials;
			for(int i = 0; i < render_objects.Length; i ++){
				render_objects[i].renderQueue = 3021;
			}
		}
	}

	private void OnDestroy()
	{
		unsubscribe ();
	}

	// Update is called once per frame
	protected virtual void Update ()
	{
		// The timer counts down from BUTTON_GROW_TIME, with Lerp progress 1 - timer/0.04; 0.01
		// left gives 0.75. A release that ends fires the press event unless it came from
		// release_button.
		if(m_animation_timer > 0){
			m_animation_timer -= Time.deltaTime;
			if(m_animation_timer <= 0){
				if(m_animating_out) {
					m_transform.localScale = m_starting_scale;
					if(!m_unpressing){
						handle_press_event ();
					}else{
						m_unpressing = false;
					}
				}else{
					m_transform.localScale = m_goal_scale;
				}
			}else{ 
				if(m_animating_out){
					m_transform.localScale = Vector3.Lerp(m_goal_scale, m_starting_scale, 1 - (m_animation_timer/BUTTON_GROW_TIME));
				}else{
					m_transform.localScale = Vector3.Lerp(m_starting_scale, m_goal_scale, 1 - (m_animation_timer/BUTTON_GROW_TIME));
				}
			}
		}
	}
	
	public void press_button (bool releasing)
	{
		// At timeScale 0 Time.deltaTime stays 0 and the timer would never run out, so the event
		// fires directly on release.
		if(m_animate_this_button && Time.timeScale > 0.0f){
			animate_button (releasing);
		}else if(releasing){
			handle_press_event ();
		}
	}

    public void release_button(){
        // Cancels a press by scaling back without firing the event, but only if the scale has
        // moved.
        if(m_transform.localScale != m_starting_scale){
            m_unpressing = true;
            animate_button(true);
            m_has_been_pressed = false;
        }
    }
	
	public void subscribe()
	{
		if(!m_button_is_subscribed){
			if(m_short_delay_befor_subscribe){
				Invoke("late_subscribe", 0.3f);
			}else{
				button_manager.instance.button_subscribe_call (this);
			}
			// The flag is set at once even when subscribing is delayed, so late_subscribe can see
			// a later unsubscribe.
			m_button_is_subscribed = true;
		}
	}
	
	private void late_subscribe(){
		// An unsubscribe during the delay cancels it.
		if(m_button_is_subscribed){
			button_manager.instance.button_subscribe_call (this);
		}
	}
	
	public void unsubscribe()
	{
		if(m_button_is_subscribed){
			button_manager.instance.button_unsubscribe_call (this);
			m_button_is_subscribed = false;
		}
	}
	
	public virtual void handle_press_event ()
	{	
		if(m_message != null && m_target != null){
			m_target.SendMessage(m_message);
		}
		
		game_manager.audio_manager_script.play (m_audio_type);

		button_manager.instance.button_finished_handling_event_call_back ();
	}
	
	public bool test_for_press(Vector2 press_point)
	{
		if(m_button_press_enabled && m_box_collider_2d != null && m_box_collider_2d.OverlapPoint (press_point)){
			return true;
		}
		// A miss reports the event as finished here, while a hit is finished later by
		// handle_press_event.
		button_manager.instance.button_finished_handling_event_call_back ();
		return false;
	}
	
	protected void animate_button(bool releasing)
	{
		// Scales are captured only while m_has_been_pressed is false, and only release_button
		// clears it. Later presses therefore reuse the captured start and goal scales instead of a
		// mid-animation scale.
		if(!releasing && !m_has_been_pressed){
			m_unpressing = false;
			m_starting_scale = m_transform.localScale;
			if(!m_reverse_animation){
				m_goal_scale = m_starting_scale * BUTTON_GROW_VAL;
			}else{
				m_goal_scale = m_starting_scale * BUTTON_SHRINK_VAL;
			}
			m_has_been_pressed = true;
		}
		m_animating_out = releasing;
		m_animation_timer = BUTTON_GROW_TIME;
	}

	public void set_button_text(string text)
	{
		if(m_button_text == null){
			return;
		}
		
		m_button_text.text = text;
	}
	
	protected void undo_maskable(){
		if(m_original_render_queues == null){
			return;
		}
		// Restores by index, so the material count must match the one at masking time.
		Material[] materials_array = renderer.materials;
		for(int i = 0; i < materials_array.Length; i ++){
			materials_array[i].renderQueue = m_original_render_queues[i];
		}
	}
}
