using UnityEngine;

/// <summary>
/// Keeps the bounce bar one row above the top of the stack and follows the camera sideways.
/// </summary>
public class gell_bounce_controller : MonoBehaviour
{
    public ParticleSystem m_bounce_ps;

    private bool m_artificial_increase;
    private bool m_has_been_shown = false;
    private Vector3 m_place_bumpers;
    private stack_manager m_stack_script;

    private void Awake()
    {
        // Stays disabled until init gives it a stack, because Update needs the camera setup.
        this.enabled = false;
    }

    public void init(stack_manager stack_mang)
    {
        m_artificial_increase = false;
        m_stack_script = stack_mang;
        m_stack_script.m_callback_on_place_row += row_was_placed;
        

        Vector3 particlePositon = common_script_camera.instance.camera.ViewportToWorldPoint(new Vector3(0.5f, 0.7f, 0));
        particlePositon.z = 30;

        get_placement_position();

        transform.position = m_place_bumpers;
        m_bounce_ps.transform.position = particlePositon;
        m_bounce_ps.transform.parent = common_script_camera.instance.transform;

        // This check comes after m_bounce_ps is already used above, so a missing system throws
        // before it.
        if (m_bounce_ps != null)
        {
            m_bounce_ps.Play();
        }

        this.enabled = true;
    }

    private void Update()
    {
        //Gell ball needs to follow camera even when camera isn't pushing stack
        m_place_bumpers.x = common_script_camera.instance.transform.position.x + 3.84f;

        transform.position = m_place_bumpers;
    }

    /// <summary>
    /// Callback by the stack manager to replace gell bounce bar
    /// when a new object is spanwed
    /// </summary>
    private void row_was_placed()
    {
        //remove the artificial increased counter if we're really alright
        if (m_stack_script.number_of_bounces_for_rows > 0 && game_manager.game_data_stored.number_of_brickelz_unlocked() >= 2 && m_artificial_increase)
        {
            m_stack_script.number_of_bounces_for_rows = 0;
            m_artificial_increase = false;
        }

        //Simple replace if needbe
        if (m_stack_script.number_of_bounces_for_rows > 0 || (m_stack_script.m_tutorial_tap_script != null && game_manager.game_data_stored.number_of_brickelz_unlocked() < 2))
        {
            //The tutorial must always have at least one bounce in order for it to work!
            if (m_stack_script.m_tutorial_tap_script != null && m_stack_script.number_of_bounces_for_rows <= 0)
            {
                m_stack_script.number_of_bounces_for_rows += 1;
                m_artificial_increase = true;
            }

            get_placement_position();

            transform.position = m_place_bumpers;
        }
        //but while normally stashed away for use, must be totally taken away if not used
        else
        {
            //I don't know why gellbounce is reseting to right sptie
            transform.position = new Vector3(999, -999, 0);

            OnDestroy();
        }
    }

    /// <summary>
    /// Gets the placement position of the gell bounce bar
    /// </summary>
    private void get_placement_position()
    {
        // Needs at least one row in row_trannies; with none the index is -1 and this throws.
        m_place_bumpers.y = m_stack_script.row_trannies[m_stack_script.row_trannies.Count - 1].transform.position.y + 0.96f;
        m_place_bumpers.z = -1.0f;
        
    }

    private void OnDestroy()
    {
        this.enabled = false;

        if (m_stack_script != null && m_stack_script.m_callback_on_place_row != null)
            m_stack_script.m_callback_on_place_row -= row_was_placed;
    }
}
