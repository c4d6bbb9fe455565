using UnityEngine;

using System;
using System.Collections.Generic;

public class menu_manager : MonoBehaviour
{

//-----------------------------------------------
// public:
//-----------------------------------------------

    public List<GameObject> m_menu_state_prefabs;

//-----------------------------------------------
// private:
//-----------------------------------------------

    // For remembering to clean up after the gameplay menu.
    bool m_is_clean_after_gameplay = true;

    /// <summary>
    /// The top of the stack is the last element; every state below it stays alive but may have been
    /// shut down, and is re-inited when it becomes the top again.
    /// </summary>
    List<menu_base> m_state_stack = new List<menu_base>();

    /// <summary>
    /// Throws if the stack is empty, so Update and every caller rely on Start having pushed a first
    /// state.
    /// </summary>
    public int m_current_state
    {
        get { return m_state_stack[m_state_stack.Count - 1].menu_type; }
    } // m_current_state

    void Start()
    {
        // Coming back from the chooser scene reopens the profile screen with the skrim on, instead
        // of the normal start screen.
        if (button_back_from_chooser.m_just_returned_from_chooser)
        {
            button_back_from_chooser.m_just_returned_from_chooser = false;
            push_new_state(new menu_profile_state(), constants.MENU_PROFILE_STATE);

            FindObjectOfType<skrim>().enable(true);
        }
        else if (game_manager.game_data_stored.first_run && game_manager.game_data_stored.m_auto_tutorial)
        {
            push_new_state(new menu_tutorial_state(), constants.MENU_TUTORIAL_STATE);
            game_manager.audio_manager_script.play(audio_manager.audio.MENU);
        }
        else
        {
            push_new_state(new main_menu_state(), constants.MENU_MAIN_MENU_STATE);
        }

        // load the current theme level additively
        int current_theme = game_manager.game_data_stored.current_theme;
        // The theme scene loads on top of the menu scene, and current_theme indexes
        // THEME_SCENE_NAME directly.
        Application.LoadLevelAdditiveAsync(constants.THEME_SCENE_NAME[current_theme]);
    }
    
    void Update() // Keyboard input
    {
        
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            GameObject tutorial_tap_object = GameObject.Find("tutorial_tap");
            // While a tutorial tap prompt exists, the back key is ignored entirely.
            if (tutorial_tap_object != null)
            {
                return;
            }

            switch(m_current_state)
            {
                // cases that don't have a way to unpause automatically.
            case constants.MENU_MAIN_GAMEPLAY:
            case constants.MENU_PAUSE_STATE:
                {
                    // Gameplay and pause are toggled through the pause button, so its own logic
                    // pushes or pops the pause state.
                    FindObjectOfType<button_ingame_pause>().handle_press_event();
                }
                	break;
                case constants.MENU_GAMEOVER_STATE:
                {
                	return_to_main_menu();   
                }
                  	break;
                case constants.MENU_MAIN_MENU_STATE:
                {
                    // On the chooser scene the main menu's back key leaves the chooser; on any
                    // other scene it quits the application.
                    if (Application.loadedLevelName == "brickel_chooser")
                    {
                    	FindObjectOfType<button_back_from_chooser>().handle_press_event();
                    }
                    else
                    {
                        Application.Quit();
                    }
                }
                    break;
            case constants.MENU_UNLOCKED_STATE:
                {
                    FindObjectOfType<button_unlocked_ok>().handle_press_event();
                }
                    break;
            case constants.MENU_CREDITS_STATE:
                {
                    //Ignored
                }
                    break;
            case constants.MENU_TUTORIAL_STATE:
                {
                    if (game_manager.game_data_stored.m_use_tutorial_wallet)
                    {
                        pop_state();
                    }
                    else
                    {
                        FindObjectOfType<button_ingame_pause>().handle_press_event();
                    }
                }
                    break;
            case constants.MENU_MAP_STATE:
                {
                    // If the dialogue box is moved away from the center, just pop the map;
                    // otherwise press the map's close button.
                    GameObject map_dialog_box = GameObject.Find("dialogue_box");
                    if( map_dialog_box != null)
                    {
                        // An off-center dialogue box means it has been slid away, so the map is
                        // popped directly.
                        if( map_dialog_box.transform.localPosition.x != 0f)
                        {
                            pop_state();
                            break;
                        }
                    }

                    GameObject map_button_close = GameObject.Find("button_close");
                    if( map_button_close != null)
                    {
                        map_button_close.transform.GetComponent<button>().handle_press_event();
                    }
                    break;
                }
            default:
            {
                    pop_state();
            }
                break;
            } // switch
        } // if
    } // Update

    /// <summary>
    /// new_state_type must be a valid index into MENU_NAMES_MAIN, MENU_NAMES_CHOOSER and
    /// m_menu_state_prefabs.
    /// </summary>
    public void push_new_state(menu_base new_state, int new_state_type)
    {
        // Screen event tracking
        string analytics_screen = constants.MENU_NAMES_MAIN[new_state_type];
        if (Application.loadedLevelName == "brickel_chooser")
        {
            analytics_screen = constants.MENU_NAMES_CHOOSER[new_state_type];
        }

        // Analytics is sent before any guard, so a screen event is logged even when the push is
        // later rejected as a duplicate.
        if (m_state_stack.Count >= 1)
        {
            game_manager.analytics_menu(analytics_screen, constants.MENU_NAMES_MAIN[m_state_stack[m_state_stack.Count - 1].menu_type]);
        }
        else
        {
            game_manager.analytics_menu(analytics_screen, String.Empty);
        }

        // Handle stack pop for the unlock menu
        if (m_state_stack.Count >= 1 && m_state_stack[m_state_stack.Count - 1].menu_type == constants.MENU_UNLOCK_POP_STATE)
        {
            // An unlock pop state never stays under another state; it is removed before anything
            // is pushed over it.
            pop_state();
        }

        // Gurd against pushing same state on top of itself.
        if (m_state_stack.Count != 0 && new_state_type == m_state_stack[m_state_stack.Count - 1].menu_type)
        {
            // Pushing the state already on top does nothing, so the top state is not shut down and
            // re-inited.
            return;
        }

        // Take care of FG, skrim, and going out to the main menu
        if (m_state_stack.Count > 0)
        {
            // If we're going back to the main menu, just return ASAP.
            if (new_state_type == constants.MENU_MAIN_MENU_STATE)
            {
                if (Application.loadedLevelName == "brickel_chooser")
                {
                    FindObjectOfType<skrim>().enable(true);
                }
                else
                {
                    FindObjectOfType<skrim>().enable(false);
                }

                // return_to_main_menu handles cleaning up the current stack
                // as well as pushing the main menu
                return_to_main_menu();
                // Pushing the main menu onto a non-empty stack never adds a new entry; the stack
                // is unwound instead.
                return;
            }
            else
            {
                // Do not shutdown the current state when pushing the pause state.
                // Do not shutdown for the GAMEOVER state, it handles its own shutdown.
                if ((new_state_type != constants.MENU_PAUSE_STATE) && (new_state_type != constants.MENU_GAMEOVER_STATE) && new_state_type != constants.MENU_UNLOCKED_STATE)
                {
                    // shut down the menu on top of the stack.
                    m_state_stack[m_state_stack.Count - 1].shutdown();
                    // Any other push resets the camera, because some states move it.
                    common_script_camera.instance.transform.position = constants.CAMERA_DEFAULT_POSITION;
                }

            }
            // Gameplay, credits, tutorial and map states do not show the skrim
            if ((new_state_type != constants.MENU_MAIN_GAMEPLAY) && (new_state_type != constants.MENU_CREDITS_STATE) && (new_state_type != constants.MENU_TUTORIAL_STATE)  && (new_state_type != constants.MENU_MAP_STATE))
            {
                FindObjectOfType<skrim>().enable(true);
            }
            else
            {
                FindObjectOfType<skrim>().enable(false);
            }
        }
        else
        {
            if (Application.loadedLevelName == "brickel_chooser")
            {
                FindObjectOfType<skrim>().enable(true);
            }
        }

        // Guard against a second gameplay state on the stack,
        // an old one gets shut down when starting a new game.
        if (new_state_type == constants.MENU_MAIN_GAMEPLAY)
        {
            // Removing during the loop skips the element that slides into index i. This only
            // matters if two gameplay states are ever present.
            for (int i = 0; i < m_state_stack.Count; ++i)
            {
                if (m_state_stack[i].menu_type == constants.MENU_MAIN_GAMEPLAY)
                {
                    m_state_stack[i].shutdown();
                    m_state_stack.RemoveAt(i);

                    clean_up_after_game_play();
                }
            }
            // A pop that leaves no gameplay state cleans up after it.
            m_is_clean_after_gameplay = false;
        }

        m_state_stack.Add(new_state);
        // init runs after Add, so m_current_state already reports the new state while it
        // initializes.
        m_state_stack[m_state_stack.Count - 1].init(this);
    } // push_new_state

    public void pop_state()
    {
        // The bottom state is never popped, so the stack never becomes empty.
        if (m_state_stack.Count > 1)
        {
            // Do not analytics this shut down, spamming.
            m_state_stack[m_state_stack.Count - 1].shutdown();

            // Screen event tracking
            if (m_state_stack[m_state_stack.Count - 1].menu_type != constants.MENU_PAUSE_STATE)
            {
                int old_screen = m_state_stack[m_state_stack.Count - 2].menu_type;

                string analytics_screen = constants.MENU_NAMES_MAIN[old_screen];
                if (Application.loadedLevelName == "brickel_chooser")
                {
                    analytics_screen = constants.MENU_NAMES_CHOOSER[old_screen];
                }

                game_manager.analytics_menu(analytics_screen, constants.MENU_NAMES_MAIN[m_state_stack[m_state_stack.Count - 1].menu_type]);

                // The unlocked state was pushed without shutting down the state below it, so that
                // state must not be inited a second time.
                if (m_state_stack[m_state_stack.Count - 1].menu_type != constants.MENU_UNLOCKED_STATE)
                {
                    m_state_stack[m_state_stack.Count - 2].init(this);
                }

                // What if current screen is the main menu? Then skrims
                // had had no reason to disappear until this point.
                if (old_screen == constants.MENU_MAIN_MENU_STATE)
                {
                    // Check if we are currently in the selection
                    if (Application.loadedLevelName == "brickel_chooser")
                    {
                        FindObjectOfType<skrim>().enable(true);
                    }
                    else
                    {
                        FindObjectOfType<skrim>().enable(false);
                    }

                }

            }
            else
            {
                FindObjectOfType<skrim>().enable(false);
            }

            m_state_stack.RemoveAt(m_state_stack.Count - 1);

        }
        else
        {
            // Only the base state is left, hide the skrim
            FindObjectOfType<skrim>().enable(false);

            // If there is no main menu object, replace the last state with a new main menu state.
            if (GameObject.Find( "menu_main_menu(Clone)") == null)
            {
                // The single remaining state is swapped for a fresh main menu when no main menu
                // object exists in the scene.
                m_state_stack[m_state_stack.Count - 1].shutdown();
                m_state_stack.RemoveAt(m_state_stack.Count - 1);
                push_new_state(new main_menu_state(), constants.MENU_MAIN_MENU_STATE);
            }

        }

        // Clean up after gameplay state
        if(!m_is_clean_after_gameplay)
        {
            // Cleanup runs only when no gameplay state is left.
            bool no_gameplay_left = true;
            for (int i = 0; i < m_state_stack.Count; ++i)
            {
                if (m_state_stack[i].menu_type == constants.MENU_MAIN_GAMEPLAY)
                {
                    no_gameplay_left = false;
                }
            }

            if (no_gameplay_left)
            {
                clean_up_after_game_play();
            }
        }
    } // pop_state

    public void return_to_main_menu()
    {
        // Screen event tracking
        string analytics_screen = constants.MENU_NAMES_MAIN[constants.MENU_MAIN_MENU_STATE];
        game_manager.analytics_menu(analytics_screen, String.Empty);

        // It's already on the main menu, so let it go.
        if ((m_state_stack.Count <= 1) && (GameObject.Find("menu_main_menu(Clone)") != null))
        {
            return;
        }

        // Restart the game timescale, in case it got stopped
        game_manager.resume_game_play();

        // remove all states except for the main menu state
        while (m_state_stack.Count > 1)
        {
            m_state_stack[m_state_stack.Count - 1].shutdown();
            m_state_stack.RemoveAt(m_state_stack.Count - 1);
        }

        // destroy tutorial tap image, and clean stacks from game over state
        GameObject[] tutorial_taps = GameObject.FindGameObjectsWithTag("tutorial_tap");
        foreach (GameObject tap in tutorial_taps)
            Destroy(tap);

        GameObject[] rows = GameObject.FindGameObjectsWithTag("row");
        foreach (GameObject row in rows)
            Destroy(row);

        // destroy any leftover stack
        GameObject stack = GameObject.Find("stack(Clone)");
        if (stack != null) Destroy(stack);

        
        // Just shut down the last state, since it's not the main menu.
        if (m_state_stack[m_state_stack.Count - 1].menu_type != constants.MENU_MAIN_MENU_STATE)
        {
            m_state_stack[m_state_stack.Count - 1].shutdown();
            m_state_stack.RemoveAt(m_state_stack.Count - 1);
            push_new_state(new main_menu_state(), constants.MENU_MAIN_MENU_STATE);
        }
        else
        {
            // Re-init is needed because the base main menu was shut down when other states were
            // pushed over it.
            m_state_stack[m_state_stack.Count - 1].init(this);
        }

        common_script_camera.instance.transform.position = constants.CAMERA_DEFAULT_POSITION;

        // Check if we are currently in the selection
        if (Application.loadedLevelName == "brickel_chooser")
        {
            FindObjectOfType<skrim>().enable(true);
        }
        else
        {
            FindObjectOfType<skrim>().enable(false);
        }

        // Cleanup and revert to the main menu
        clean_up_after_game_play();

    } // return_to_main_menu

    // Call this function if we die so that we can continue game play from the menu
    public void restart_game_play_state()
    {
        // Restart the game state
        if ((m_state_stack[m_state_stack.Count - 1].menu_type != constants.MENU_MAIN_GAMEPLAY)
          && (m_state_stack[m_state_stack.Count - 1].menu_type != constants.MENU_PAUSE_STATE)
          && (m_state_stack[m_state_stack.Count - 1].menu_type != constants.MENU_GAMEOVER_STATE))
        {
            // Restart the game timescale, in case it got stopped
            game_manager.resume_game_play();
            push_new_state(new gameplay_state(), constants.MENU_MAIN_GAMEPLAY);
            return;
        }

        // For pause and game over, remove that state first so that
        // the gameplay state below it gets restarted
        if ((m_state_stack[m_state_stack.Count - 1].menu_type == constants.MENU_PAUSE_STATE)
          || (m_state_stack[m_state_stack.Count - 1].menu_type == constants.MENU_GAMEOVER_STATE))
        {
            m_state_stack[m_state_stack.Count - 1].shutdown();
            m_state_stack.RemoveAt(m_state_stack.Count - 1);

            // Restart the game timescale, in case it got stopped
            game_manager.resume_game_play();
        }

        // Restarting means a shutdown then an init of the gameplay state, which is now on top.
        m_state_stack[m_state_stack.Count - 1].shutdown();
        m_state_stack[m_state_stack.Count - 1].init(this);
    }

    /// <summary>
    /// Resets the flag and destroys the tagged rows, so it can be called again without harm.
    /// </summary>
    private void clean_up_after_game_play()
    {
        // get bool state back to clean
        m_is_clean_after_gameplay = true;

        // Reset the game data middle tracking and unlocking system
        game_manager.blocker_unlocker_script.cleanup_after_game();

        // Get rewards going again
        rewarder.instance.clean_up_after_game_over();

        // Walk through hierarchy deleting all row game objects
        GameObject[] rows = GameObject.FindGameObjectsWithTag("row");
        foreach (GameObject row in rows)
            Destroy(row);

    } // clean_up_after_game_play

} // class
