/*
 * On start, if the stored last-use date string differs from DateTime.Today.ToString(), the daily
 * gift menu state is pushed through the scene's menu_manager.
 */
using UnityEngine;

public class daily_gift_checker : MonoBehaviour
{

	// Use this for initialization
	void Start () 
    {
        if (game_manager.game_data_stored.daily_gift_last_used_date != System.DateTime.Today.ToString())
        {
            menu_manager menu_script = GameObject.Find("menu_manager").GetComponent<menu_manager>();
            if(menu_script != null)
                menu_script.push_new_state(new menu_daily_gift_state(), (int)constants.MENU_STATES.DAILY_GIFT);
        }
	}
}
