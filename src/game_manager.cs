/*
 * Keeps one game manager that survives scene loads and owns the shared game data, locale, audio,
 * mission, unlock, purchase and notification helpers, which other code reaches through static
 * properties. The first read of instance finds or creates the manager, keeps its object across
 * scene loads and runs init, so any static accessor can trigger that setup. A round moves from
 * start_game to PLAYING, then end_game sets LOST and pushes an unlock or results menu, and
 * on_level_results_displayed sets IN_MENUS. Pausing goes through Time.timeScale, and the game data
 * is saved on quit, on application pause and on destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class game_manager : MonoBehaviour
{    
	public GameObject m_stack_object;
    public enum game_states { INVALID, PAUSED, PLAYING, LOST, IN_MENUS };
    /// <summary>
    /// Read by end_game: a non-empty list makes it push the unlocked menu instead of the level
    /// results menu.
    /// </summary>
    public List<int> m_blocks_just_unlocked = new List<int>();
    private int m_high_score;
    private int m_stack_height;
    private int m_stack_streak;
    private int m_stack_perfects;
    /// <summary>
    /// Static, so the state is shared by every instance and outlives the manager; the field is
    /// private and the property has no setter, so only methods of this class change it.
    /// </summary>
    private static game_states m_game_state;

    private static bool m_sound_on = true;

    /// <summary>
    /// Filled lazily by the instance getter; every static accessor that reads instance goes through
    /// it.
    /// </summary>
    private static game_manager ms_game_manager;
    private game_data m_game_data;
    private audio_manager m_audio_manager_script;
    private locale_adt m_locale;
    private iap_manager m_iap_manager;
    private mission_manager m_mission_manager_script;
    private blocker_unlocker m_blocker_unlocker_script;
    private achiever m_achiever;
    /// <summary>
    /// When true, the next analytics_purchase call prefixes the item name, and that call sets it
    /// back to false.
    /// </summary>
    public static bool m_came_from_bought_tokens = false;
    private PushNotificationsAndroid push_script;

    public static game_states game_state
    {
        get { return m_game_state; }
    }

    //available from the game manager
    public static game_data game_data_stored
    {
        // Going through instance means this creates and inits the manager if none exists yet.
        get {return instance.m_game_data;}
    }

    public int stack_height
    {
        get {return m_stack_height;}
    }

    public int high_score
    {
        get {return m_high_score;}
    }

    public static achiever achiever
    {
        get { return instance.m_achiever; }
    }

    public static locale_adt locale
    {
        get { return instance.m_locale; }
    } 

    public static audio_manager audio_manager_script
    {
        get { return instance.m_audio_manager_script; }
        // A null assignment is ignored.
        set
        {
            if(value != null)
                instance.m_audio_manager_script = value;
        }
    }

    public static iap_manager iap_manager_script
    {
        get { return instance.m_iap_manager; }
    }

    public static mission_manager mission_manager_script
    {
        get { return instance.m_mission_manager_script; }
    }

    public static blocker_unlocker blocker_unlocker_script
    {
        get { return instance.m_blocker_unlocker_script; }
    }

    public static bool sound_on
    {
        get { return m_sound_on; }
        set { m_sound_on = value; }
    }

    public static game_manager instance
    {
        get
        {
            if (ReferenceEquals(ms_game_manager, null))
            {
                // Looked up before the component search so that, when no component exists, a named
                // object can still be reused.
                GameObject gm_object = GameObject.Find("game_manager");
                // An existing component anywhere in the scene wins; it is kept across scene loads
                // and inited like a created one.
                ms_game_manager = Object.FindObjectOfType(typeof(game_manager)) as game_manager;

                if (!ReferenceEquals(ms_game_manager, null))
                {
                    DontDestroyOnLoad(ms_game_manager.gameObject);
                    ms_game_manager.init();
                    return ms_game_manager;
                }

                // No named object: a fresh object and component are created, kept across loads and
                // inited.
                if (ReferenceEquals(gm_object, null))
                {
                    gm_object = new GameObject("game_manager");
                    ms_game_manager = gm_object.AddComponent<game_manager>();
                    DontDestroyOnLoad(gm_object);
                    ms_game_manager.init();
                }
                else
                {
                    ms_game_manager = gm_object.GetComponent<game_manager>();
                    DontDestroyOnLoad(gm_object);

                    // The named object has no component, so one is added and inited here.
                    if (ReferenceEquals(ms_game_manager, null))
                    {
                        ms_game_manager = gm_object.AddComponent<game_manager>();
                        ms_game_manager.init();
                    }

                    return ms_game_manager;
                }
            }

            return ms_game_manager;
        }
    }

    /// <summary>
    /// Every helper except the achiever is created only while its field is null, so a repeated call
    /// adds no duplicate components, but the achiever is replaced on each call. The game data is
    /// inited last, after the helpers exist.
    /// </summary>
    private void init()
    {
        //Make sure the game keeps running in the background
        //very important for vungle AFAIK
        Application.runInBackground = true;

	//Prevent the screen from going to sleep after 30 secs
	Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if(m_game_data == null)
        {
            m_game_data = new game_data();
        }


        if (m_mission_manager_script == null)
        {
            m_mission_manager_script = gameObject.AddComponent<mission_manager>();
        }

        if (m_blocker_unlocker_script == null)
        {
            m_blocker_unlocker_script = gameObject.AddComponent<blocker_unlocker>();
        }
        // The ad listener is added under the same check as the push component, so it is added only
        // when push_script is null.
        if ( push_script == null ){
            push_script = gameObject.AddComponent<PushNotificationsAndroid>();
            gameObject.AddComponent<VungleAdListener>();
        }
	    m_achiever = new achiever();

        if (m_locale == null)
        {
            m_locale = locale_adt.init_locale();
        }

        if (m_audio_manager_script == null)
        {
            // Found by object name; if none exists the field stays null until the
            // audio_manager_script setter fills it.
            GameObject am_script = GameObject.Find("audio_manager");

            //null safeguard
            if (am_script != null)
            {
                m_audio_manager_script = am_script.GetComponent<audio_manager>();
            }
        }

        m_game_data.init();
    }

    /// <summary>
    /// Kept apart from init, so iap_manager_script returns null until this runs; each call builds a
    /// new iap_manager.
    /// </summary>
    public static void init_iap_manager()
    {
        instance.m_iap_manager = new iap_manager();
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    public void start_game()
    {
        // The reminders are scheduled only while is_frist_run is false; setting it to true
        // afterwards makes later starts skip this block.
        if( push_script != null   && !game_data_stored.is_frist_run){
            Debug.Log("[ONE TIME LOCAL PUSH SETUP] - SETTING UP LOCAL PUSH NOTFICATIN TO REMIND USER IN 12HR AND 24HRS");
           push_script.scheduleLocalNotification(locale.REMINDER_12_HR, 43200);
            push_script.scheduleLocalNotification(locale.REMINDER_24_HR, 86400);
            game_data_stored.is_frist_run = true;
        }
        m_blocker_unlocker_script.setup_for_game_play();

        m_game_state = game_states.PLAYING;

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Only resets the state; unlike start_game it does not set up the blocker unlocker or schedule
    /// reminders.
    /// </summary>
    public void restart_game()
    {
        m_game_state = game_states.PLAYING;
    }

    public void end_game()
    {
        //abort if the game is already done
        if (m_game_state == game_states.LOST || m_game_state == game_states.IN_MENUS)
            return;

        // Set before the menu is pushed, so a second end_game in the same round returns early at
        // the guard.
        m_game_state = game_states.LOST;

        //switch over to level complete menu
        menu_manager mm = GameObject.Find("menu_manager").GetComponent<menu_manager>();

        // Needs an object named menu_manager carrying that component in the loaded scene.
        if (m_blocks_just_unlocked.Count > 0)
            mm.push_new_state(new menu_unlocked_state(), (int)constants.MENU_STATES.UNLOCKED);
        else
            mm.push_new_state(new menu_level_result_state(), (int)constants.MENU_STATES.LEVEL_RESULTS);
    }

    /// <summary>
    /// IN_MENUS is also treated as finished by end_game, so further end_game calls do nothing.
    /// </summary>
    public static void on_level_results_displayed()
    {
        m_game_state = game_states.IN_MENUS;
    }

    /// <summary>
    /// Restarts the current scene. So be very careful on how, when, and where
    /// this function is used
    /// </summary>
    public static void restart_scene()
    {
        // OnLevelWasLoaded sets PLAYING again and resets timeScale to 1 once the reloaded scene is
        // in.
        m_game_state = game_states.PLAYING;
        Application.LoadLevel(Application.loadedLevelName);
    }

    public void OnApplicationQuit()
    {
        m_game_data.save();
    }

    public void OnApplicationPause(bool paused)
    {
        Debug.Log("OnApplicationPause was called!!!!!!!!!!!!!!!!!!!   "+paused);
        
        HoneyTracks.Tracking tracker = HoneyTracks.Tracking.GetInstance();

        // Besides the platform calls, pause_game_play and resume_game_play send this message to
        // every active object, so an in-game pause also records a logout and saves the game data.
        if (paused == true)
        {
            tracker.TrackLogout(); // Track the logout event
            tracker.Commit();

            m_game_data.save();
        }
        else
        {
            tracker.TrackLogin(); // Track the login event
            tracker.Commit(); // This is imortant, it causes the HoneyTracks to send the bufferd events (TrackLogin) to the HoneyTracks Server.
        }
    }

    public void OnLevelWasLoaded()
    {
        // Resets timeScale so a scene loaded while gameplay was paused does not start frozen.
        Time.timeScale = 1;
        m_game_state = game_states.PLAYING;
    }
    private void OnDestroy()
    {
        Debug.Log("Game manager being destroyed");
        m_game_data.save();
    }

    public static bool is_game_paused()
    {
        // Paused is judged only from Time.timeScale, not from the stored game state.
        if (Time.timeScale == 0)
            return true;
        return false;
    }

    public static void pause_game_play()
    {
        Debug.Log("PAUSE_GAME_PLAY");

        Time.timeScale = 0;

        //we need to make sure the app knows that it's paused so things
        //can come to a stop
        Object [] ao = Object.FindObjectsOfType(typeof(GameObject));

        // FindObjectsOfType returns active objects only, and DontRequireReceiver skips objects
        // without the method instead of logging an error.
        foreach (GameObject go in ao)
        {
            go.SendMessage("OnApplicationPause", true, SendMessageOptions.DontRequireReceiver);
        }

    }

    public static void resume_game_play()
    {
        Debug.Log("RESUME_GAME_PLAY");

        Time.timeScale = 1;

        Object[] ao = Object.FindObjectsOfType(typeof(GameObject));

        foreach (GameObject go in ao)
        {
            go.SendMessage("OnApplicationPause", false, SendMessageOptions.DontRequireReceiver);
        }
    }

    public static void analytics_event(string event_to_send)
    {    
        HoneyTracks.Tracking tracker = HoneyTracks.Tracking.GetInstance();
        tracker.TrackFeatureUsage(event_to_send, string.Empty, string.Empty, 0);
        tracker.Commit();
    }

    /// <summary>
    /// Wraps the single name and value in one-element arrays and forwards them to the array
    /// overload.
    /// </summary>
    public static void analytics_event(string event_to_send, string parameter_name, string parameter_value, long game_analytics_parameter = 1)
    {
        string[] parameter_name_as_array = {parameter_name};
        string[] parameter_value_as_array = {parameter_value};

        analytics_event(event_to_send, parameter_name_as_array, parameter_value_as_array, game_analytics_parameter);
    }

    public static void analytics_event(string event_to_send, string[] parameter_names, string[] parameter_values, long game_analytics_parameter = 1)
    {
        // Only the first name and value are sent, so both arrays need at least one element; the
        // long parameter is cast to int.
        HoneyTracks.Tracking tracker = HoneyTracks.Tracking.GetInstance();

        // add a key-value combination
        tracker.TrackFeatureUsage(event_to_send, parameter_names[0], parameter_values[0], (int) game_analytics_parameter);

        // send the events to the HoneyTracks server.
        tracker.Commit(); // This is imortant, it causes the HoneyTracks to send the bufferd events to the HoneyTracks Server.
    }

    public static void analytics_purchase(string item_purchased, string item_value, int token_price, int number_in_bundle = 1)
    {
        //We'll give purchase tokens a special marker
        string item_name;

        // Example: with the flag set, buying "X" is tracked as "PurchasedTokensFor::X".
        if (m_came_from_bought_tokens == true)
            item_name = "PurchasedTokensFor::" + item_purchased;
        else
            item_name = item_purchased;

        HoneyTracks.Tracking tracker = HoneyTracks.Tracking.GetInstance();
        tracker.TrackVirtualGoodsFeaturePurchase(item_name, item_value, (double)token_price, number_in_bundle);
        tracker.Commit(); // Send the events to the Honeytracks platform.

        // Cleared after every call, so the prefix applies to one purchase only.
        m_came_from_bought_tokens = false;
    }

    public static void analytics_menu(string menu, string prev_menu = "")
    {
        // The menu name and the previous menu fill the two detail slots of a "Loaded Menu" event
        // with value 1.
        HoneyTracks.Tracking tracker = HoneyTracks.Tracking.GetInstance();

        // add a key-value combination
        tracker.TrackFeatureUsage("Loaded Menu", menu, prev_menu, 1);

        // send the events to the HoneyTracks server.
        tracker.Commit(); // This is imortant, it causes the HoneyTracks to send the bufferd events to the HoneyTracks Server.
    }

}
