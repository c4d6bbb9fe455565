/*
 * Animates the results-screen experience bar. Start reads the stored experience and level and
 * counts how many level thresholds the experience passes. Update then lerps the bar toward a set
 * distance, raising the level label and restarting the bar for each extra level, and turns itself
 * off when done.
 */
using UnityEngine;

public class menu_results_progress_bar : MonoBehaviour {

	public GameObject text_level_counter;
	public GameObject progress_bar_obj;
	int m_prior_exp;
	int m_prior_level;
	int m_cur_exp;
	int m_cur_lev;
	int m_level_diff;
	int m_level_text_conf;
	int m_levels_gained;
	float m_progress_bar_start;
	float m_amount_to_move_bar;
	float m_current_time;
	float m_full_bar_percentage = 2;
	float m_counter;

	// Use this for initialization
	void Start () {
		//initializing fields
		m_progress_bar_start = progress_bar_obj.transform.position.x;
		m_prior_exp = game_manager.game_data_stored.avatar_exp;
		m_prior_level = game_manager.game_data_stored.avatar_level;
		m_cur_exp = game_manager.game_data_stored.avatar_exp;
		m_cur_lev = game_manager.game_data_stored.avatar_level;
		// The label shows the level after the stored one; for example, stored level 4 shows 5.
		m_level_text_conf = m_prior_level+1;
		text_level_counter.GetComponent<TextMesh> ().text = " " + m_level_text_conf;

		//did they gain multiple levels?
		if(m_cur_exp>game_manager.game_data_stored.avatar_level_exp_req[m_prior_level]){
			m_levels_gained++;
			for(int i = m_prior_level+m_levels_gained; i < game_manager.game_data_stored.avatar_level_exp_req.Length; i++){
				if(m_cur_exp>game_manager.game_data_stored.avatar_level_exp_req[i]){
					m_levels_gained++;
					m_prior_level++;
				}else{
					break;
				}
			}
		}

		//assign the amount the bar should move
		m_amount_to_move_bar = Mathf.Abs (game_manager.game_data_stored.avatar_level_exp_req [m_cur_lev] - m_cur_exp);
		// A threshold of 200 with experience 150 gives a 50 gap, halved to 25 units.
		m_amount_to_move_bar = m_amount_to_move_bar / m_full_bar_percentage;

	}
	
	// Update is called once per frame
	void Update () {
		//do they need to level multiple times?
		if(m_levels_gained>1){
			// The counter grows by 0.5 per second, so the bar reaches its end after two seconds.
			// Lerp clamps t at 1, which lets x land exactly on the end so the equality test can
			// pass.
			m_counter += Time.deltaTime*.5f;
			progress_bar_obj.transform.position = new Vector3(Mathf.Lerp(m_progress_bar_start,m_progress_bar_start+m_amount_to_move_bar,m_counter),progress_bar_obj.transform.position.y,0);
			
			// Each level gained fills the bar to the Lerp's end, then the bar starts again.
			if(progress_bar_obj.transform.position.x==m_progress_bar_start+m_amount_to_move_bar){
				m_level_text_conf++;
				text_level_counter.GetComponent<TextMesh> ().text = " " + m_level_text_conf;
				m_levels_gained--;
				progress_bar_obj.transform.position = new Vector3(-3,progress_bar_obj.transform.position.y,0);
				m_counter = 0;
			}

			//level once
		}else if(m_levels_gained==1){
			m_counter += Time.deltaTime*.5f;
			progress_bar_obj.transform.position = new Vector3(Mathf.Lerp(m_progress_bar_start,m_progress_bar_start+m_amount_to_move_bar,m_counter),progress_bar_obj.transform.position.y,0);
			if(progress_bar_obj.transform.position.x==m_progress_bar_start+m_amount_to_move_bar){
				m_level_text_conf++;
				text_level_counter.GetComponent<TextMesh> ().text = " " + m_level_text_conf;
				enabled = false;
			}
			//level no more
		}else{
			m_counter += Time.deltaTime*.5f;
			progress_bar_obj.transform.position = new Vector3(Mathf.Lerp(m_progress_bar_start,m_progress_bar_start+m_amount_to_move_bar,m_counter),progress_bar_obj.transform.position.y,0);
			if(progress_bar_obj.transform.position.x==m_progress_bar_start+m_amount_to_move_bar){
				enabled = false;
			}
		}
	
	}
}
