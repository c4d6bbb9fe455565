/*
 * Plain data holder for one mission: id, tier, description, completion flag, replaceable flag and
 * objective value. The parameterless constructor leaves id and tier as INVALID and the other
 * fields at their defaults. The full constructor sets all three given values and resets both flags
 * and the objective value. Every property reads and writes its field with no checks.
 */
using UnityEngine;

public class mission
{
    /// <summary>
    /// INVALID marks a mission built with the parameterless constructor until its id is assigned.
    /// </summary>
    private mission_manager.mission_ids m_id = mission_manager.mission_ids.INVALID;
    private mission_manager.mission_tier m_tier = mission_manager.mission_tier.INVALID;
    private string m_description;
    private bool m_is_completed;
    private bool m_can_be_replaced;
    /// <summary>
    /// Starts at 0 in the full constructor; the shown code only stores it.
    /// </summary>
    private float m_objective_value;

    public mission()
    {
    }

    public mission(mission_manager.mission_ids id, mission_manager.mission_tier tier, string description)
    {
        m_id = id;
        m_tier = tier;
        m_description = description;
        m_is_completed = false;
        m_can_be_replaced = false;
        m_objective_value = 0.0f;
    }

    // what this entry in the mission display does
    public mission_manager.mission_ids id
    {
        get { return m_id; }
        set { m_id = value; }
    }

    // what row displays this
    public mission_manager.mission_tier tier
    {
        get { return m_tier; }
        set { m_tier = value; }
    }

    public string description
    {
        get { return m_description; }
        set { m_description = value; }
    }

    public bool is_completed
    {
        get { return m_is_completed; }
        set { m_is_completed = value; }
    }

    public bool can_be_replaced
    {
        get { return m_can_be_replaced; }
        set { m_can_be_replaced = value; }
    }

    public float objective_value
    {
        get { return m_objective_value; }
        set { m_objective_value = value; }
    }
}
