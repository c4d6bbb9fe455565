/*
 * Fills a ring of sprite segments one point at a time. When all segments are lit, it credits
 * missions, plays particles for the upcoming random power-up, grants that power-up through the
 * rewarder and empties the ring. The ring's colour follows rewarder.instance.next_random_powerup,
 * which is read again on every reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class hud_power_up_circle : MonoBehaviour
{
    public List<SpriteRenderer> m_circle_object_parts = new List<SpriteRenderer>();
    public List<Sprite> m_circle_colors = new List<Sprite>();
    private int m_current_color;
    private int m_power_point_counter;
    private int m_power_points_needed;
    public ParticleSystem m_brickel_particles;
    public ParticleSystem m_gel_bounce_particles;
    public ParticleSystem m_gel_replenish_particles;
    public ParticleSystem m_gel_slomo_particles;
    public ParticleSystem m_gel_sticky_particles;

    // Use this for initialization
    void Start()
    {
        reset_powerup_points();
        // Points needed equal the segment count; for example, 5 segments need 5 increments.
        m_power_points_needed = m_circle_object_parts.Count;
    }

    private void LateUpdate()
    {
        // Disables itself after the first frame, but its public methods still work when other code
        // calls them.
        this.enabled = false;
    }

    public void increment_power_up_points()
    {
        // Guards the index. Trace with 5 segments: the fifth call lights index 4, the counter
        // becomes 5 and the reward branch runs.
        if (m_power_point_counter <= m_circle_object_parts.Count - 1)
        {
            m_circle_object_parts[m_power_point_counter].renderer.enabled = true;
        }

        //did we reach max points for this power up?
        m_power_point_counter++;

        if (m_power_point_counter == m_power_points_needed)
        {
            //Ahhh combo breaker!!!!!!
            game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_2, 1.0f);

#region hud_power_ups

            // Read before give_reward_power_up, so the missions and particles match the colour the
            // ring was showing.
            switch (rewarder.instance.next_random_powerup)
			{
                case constants.power_ups.REBOUND:
                    game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_5, 1.0f); //Gel Bounce Bar Power Up
                        m_gel_bounce_particles.Play();
                        break;
                case constants.power_ups.SLOW_DOWN:
                    game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_3, 1.0f); //Slomo Power Up Missions
                    m_gel_slomo_particles.Play();
                    break;
                case constants.power_ups.RESTORE:
                    game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_4, 1.0f); //Gel Replenish Power Up Missions
                    m_gel_replenish_particles.Play();
                    break;
                case constants.power_ups.STICKY:
                    game_manager.mission_manager_script.update_mission_objectives(mission_manager.mission_ids.M_13, 1.0f); //Sticky Sloppy Power Up Missions
                    m_gel_sticky_particles.Play();
                    break;
                // Any other power-up plays the sticky particles without a type-specific mission
                // update.
                default:
                    m_gel_sticky_particles.Play();
                    break;

			}
#endregion

            //Sparkly particle event happening!!!
            m_brickel_particles.Play();

            rewarder.instance.give_reward_power_up(constants.power_ups.RANDOM_POWERUP);

            // Recolours from next_random_powerup as it stands after the reward was given.
            reset_powerup_points();
        }
    }

    public void reset_powerup_points()
    {
        m_power_point_counter = 0;

        switch (rewarder.instance.next_random_powerup)
        {
            case constants.power_ups.REBOUND:
                m_current_color = (int) groups.gauge_colors.PINK;
                break;
            case constants.power_ups.SLOW_DOWN:
                m_current_color = (int) groups.gauge_colors.YELLOW;
                break;
            case constants.power_ups.STICKY:
                m_current_color = (int)groups.gauge_colors.PURPLE;
                break;
            case constants.power_ups.RESTORE:
                m_current_color = (int) groups.gauge_colors.GREEN;
                break;
            // An unlisted power-up keeps the previous colour.
            default:
                break;
        }

        // m_circle_colors must follow the gauge_colors order, because the enum value is used as
        // the list index.
        for (int i = 0; i < m_circle_object_parts.Count; i++)
        {
            m_circle_object_parts[i].sprite = m_circle_colors[m_current_color];
        }

        for (int i = 0; i < m_circle_object_parts.Count; i++)
        {
            m_circle_object_parts[i].renderer.enabled = false;
        }
    }
}

public static class groups
{
    /// <summary>
    /// The order of these values is the index into m_circle_colors.
    /// </summary>
    public enum gauge_colors { PINK, YELLOW, PURPLE, GREEN };
}
