/*
 * Moves the camera with one-second lerps. Two background layers scroll in parallax with each move,
 * and the background colour fades through three theme colours as the stored height passes two
 * thresholds. move_to starts a move and Update advances it. game_over_triggered enables the
 * trigger collider and builds camera stops from every tenth row. Update then visits those stops
 * from last to first, slides the trigger toward its target and calls end_game. restart_camera
 * resets this state for a new game.
 */
using System.Collections.Generic;
using UnityEngine;

public class camera_controller : MonoBehaviour
{
    public Renderer m_bg_color = null;
    public Renderer m_bg_background = null;
    public Renderer m_bg_foreground = null;

    // movement stuff
    private bool m_is_moving = false;
    private bool m_is_game_over = false;
    /// <summary>
    /// Seconds since the last move_to; used directly as the lerp factor.
    /// </summary>
    private float m_timer = 0;
    /// <summary>
    /// Fade factor that rises by 1 / THEME_COLOR_CHANGE_DURATION per second and is reset to 0 on
    /// any moving frame where no fade applies.
    /// </summary>
    private float m_timer_color = 0;
    private float m_center_timer = 0;
    /// <summary>
    /// Set once the second theme colour is reached; reaching the third colour sets both flags.
    /// </summary>
    private bool color_change_1_completed = false;
    private bool color_change_2_completed = false;
    private Vector3 m_starting_position = new Vector3();
    private Vector3 m_ending_position = new Vector3();
    private BoxCollider2D m_game_over_trigger;
    /// <summary>
    /// Counts game-over moves; end_game is called as the fifth one starts.
    /// </summary>
    private int m_moves_done_after_game_over = 0;
    private Vector3 m_original_trigger_position;
    private Vector2 m_movement_delta = new Vector2();
    private Vector2 texture_offset = new Vector2();
    /// <summary>
    /// Game-over stops, visited from the last index down to 0 through m_current_row_being_dropped,
    /// where -1 means none are left.
    /// </summary>
    private List<Vector3> m_rows_moved_to = new List<Vector3>();
    private int m_current_row_being_dropped = -1;
    private Vector3 m_target_trigger_position = new Vector3(0, 0, 10);

    public bool is_moving
    {
        get
        {
            return m_is_moving;
        }
    }

    public Vector3 ending_position
    {
        get
        {
            return m_ending_position;
        }
    }

    public Vector3 starting_position
    {
        get
        {
            return m_starting_position;
        }
    }

    private void Start()
    {
        m_game_over_trigger = transform.FindChild("game_over_trigger").GetComponent<BoxCollider2D>();
        m_original_trigger_position = m_game_over_trigger.transform.localPosition;
        m_game_over_trigger.enabled = false;
        m_ending_position = transform.position;
        m_bg_color.material.color = constants.THEME_COLORS[game_manager.game_data_stored.current_theme, 0];
    }

    private void Update()
    {
        if (m_is_moving)
        {
            // lerp
            m_timer += Time.deltaTime;

            // Lerp clamps its factor at 1, so after one second the camera sits exactly on
            // m_ending_position, which the equality check below relies on.
            transform.position = Vector3.Lerp(m_starting_position, m_ending_position, m_timer);
            // Offsets grow by delta / 50 per second of moving. Example: a 10-unit move up shifts
            // the foreground texture by about 0.2 and the background by 0.15 (times 0.75), which
            // gives the parallax.
            texture_offset.x += Time.deltaTime * (m_movement_delta.x / 50);
            texture_offset.y += Time.deltaTime * (m_movement_delta.y / 50);
            m_bg_background.material.SetTextureOffset("_MainTex", texture_offset * 0.75f);
            m_bg_foreground.material.SetTextureOffset("_MainTex", texture_offset);

            if (!m_is_game_over)
            {
                if (!color_change_1_completed || !color_change_2_completed)
                {
                    // The third threshold is tested first, so a height already past it fades
                    // straight to the third colour.
                    if (!color_change_2_completed && game_manager.game_data_stored.current_height > constants.THEME_COLOR_3_START_HEIGHT)
                    {
                        m_timer_color += Time.deltaTime / constants.THEME_COLOR_CHANGE_DURATION;
                        // Lerping from the current colour with a rising factor eases the fade out.
                        // When the factor reaches 1, Lerp returns the target itself and the step
                        // is marked done.
                        m_bg_color.material.color = Color.Lerp(m_bg_color.material.color, constants.THEME_COLORS[game_manager.game_data_stored.current_theme, 2], m_timer_color);
                        if (m_bg_color.material.color == constants.THEME_COLORS[game_manager.game_data_stored.current_theme, 2])
                        {
                            color_change_1_completed = true;
                            color_change_2_completed = true;
                        }
                    }
                    else if (!color_change_1_completed && game_manager.game_data_stored.current_height > constants.THEME_COLOR_2_START_HEIGHT)
                    {
                        m_timer_color += Time.deltaTime / constants.THEME_COLOR_CHANGE_DURATION;
                        m_bg_color.material.color = Color.Lerp(m_bg_color.material.color, constants.THEME_COLORS[game_manager.game_data_stored.current_theme, 1], m_timer_color);
                        if (m_bg_color.material.color == constants.THEME_COLORS[game_manager.game_data_stored.current_theme, 1])
                        {
                            color_change_1_completed = true;
                        }
                    }
                    else
                    {
                        m_timer_color = 0;
                    }
                }
            }


            // check to see if we are done moving.  Generally only do if we hit this early and are just moving out of the way for next level row.
            if (transform.position.y == m_ending_position.y)
            {
                // Outside game over, a finished move just stops. During game over, each arrival
                // starts the move to the next stop toward index 0.
                if (!m_is_game_over)
                {
                    m_is_moving = false;
                }
                else
                {
                    if (m_current_row_being_dropped >= 0)
                    {
                        move_to(m_rows_moved_to[m_current_row_being_dropped]);
                        m_current_row_being_dropped--;
                        m_moves_done_after_game_over++;

                        if (m_moves_done_after_game_over == 5)
                        {
                            game_manager.instance.end_game();
                        }
                    }
                    else
                    {
                        game_manager.instance.end_game();
                        m_is_moving = false;
                    }
                }
            }
        }

        // Runs every game-over frame. The trigger slides to its target over one second, and once
        // that time is up, no stops remain and the camera is still, the looping sound stops and
        // end_game is called.
        if (m_is_game_over)
        {
            m_center_timer += Time.deltaTime;
            m_game_over_trigger.transform.localPosition = Vector3.Lerp(m_original_trigger_position, m_target_trigger_position, m_center_timer);
            if (m_center_timer >= 1 && m_current_row_being_dropped < 0 && !m_is_moving)
            {
                game_manager.audio_manager_script.stop_looping_sfx();
                game_manager.instance.end_game();
            }
        }
    }

    /// <summary>
    /// Starts a move from wherever the camera is now, so calling it mid-move restarts from that
    /// point. The end-minus-start delta drives the texture scroll in Update.
    /// </summary>
    public void move_to(Vector3 new_position)
    {
        m_starting_position = transform.position;
        m_ending_position = new_position;
        m_movement_delta.x = (-1.0f) * (m_starting_position.x - m_ending_position.x);
        m_movement_delta.y = (-1.0f) * (m_starting_position.y - m_ending_position.y);
        m_timer = 0;
        m_is_moving = true;
    }

  /// <summary>
  /// Unsubscribes the pause button if one exists, enables and wakes the trigger, and resets the
  /// game-over counters before building the camera stops.
  /// </summary>
  public void game_over_triggered(List<row_script> row_trannies)
  {
      button_ingame_pause pause_button = GameObject.FindObjectOfType<button_ingame_pause>();
      if (pause_button != null)
        pause_button.unsubscribe();

    m_game_over_trigger.enabled = true;
    m_game_over_trigger.rigidbody2D.WakeUp();
    m_is_game_over = true;
    m_center_timer = 0;
    m_moves_done_after_game_over = 0;
    List<Vector3> y_positions = new List<Vector3>();

    Vector3 y_position;
    if((row_trannies[2] != null))
    {
        y_position = new Vector3(row_trannies[2].find_middle_position_of_rows().x - 3.84f, row_trannies[2].find_middle_position_of_rows().y, common_script_camera.instance.transform.position.z);

    }

    // Takes rows 0, 10, 20 and so on while they are in range and not null. Each stop is the row's
    // middle moved 3.84 units left, at the camera's z. At the first missing index, the last
    // collected stop is dropped and the loop ends. Example: with 25 rows, the stops come from rows
    // 0, 10 and 20; at i = 3, index 30 is out of range, so row 20's stop is removed and two stops
    // remain.
    for (int i = 0; i < row_trannies.Count; ++i)
    {
        if(i * 10 < row_trannies.Count && (row_trannies[i * 10] != null))
        {
            y_position = new Vector3(row_trannies[i * 10].find_middle_position_of_rows().x - 3.84f, row_trannies[i * 10].find_middle_position_of_rows().y, common_script_camera.instance.transform.position.z);
            
            y_positions.Add(y_position);
        }
        else
        {
            y_positions.RemoveAt(y_positions.Count - 1);
            break;
        }
    }

    m_rows_moved_to = y_positions;
    // The first move goes to the last stop. With no stops, the index stays as it was and Update
    // ends the game once the trigger slide is over and the camera is still.
    if (m_rows_moved_to.Count > 0)
    {
        m_current_row_being_dropped = m_rows_moved_to.Count - 1;
        move_to(m_rows_moved_to[m_current_row_being_dropped]);
        m_current_row_being_dropped--;
    }
  }
  /// <summary>
  /// Sets the first colour of the current theme, as Start does, and leaves the fade flags
  /// unchanged.
  /// </summary>
  public void prepare_newly_loaded_theme_color()
  {
      m_bg_color.material.color = constants.THEME_COLORS[game_manager.game_data_stored.current_theme, 0];
  }

    /// <summary>
    /// Clears the game-over and fade state and puts the trigger back, disabled. Camera position and
    /// texture offsets are kept. m_center_timer is zeroed when the next game over starts.
    /// </summary>
    public void restart_camera()
    {
        m_timer_color = 0;
        color_change_1_completed = false;
        color_change_2_completed = false;
        m_current_row_being_dropped = -1;
        m_bg_color.material.color = constants.THEME_COLORS[game_manager.game_data_stored.current_theme, 0];
        m_rows_moved_to.Clear();
        m_is_moving = false;
        m_is_game_over = false;
        m_game_over_trigger.transform.localPosition = m_original_trigger_position;
        m_game_over_trigger.enabled = false;
    }
}
