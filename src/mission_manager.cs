using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds three mission slots indexed by tier (0 easy, 1 medium, 2 hard); a slot is rerolled only
/// while can_be_replaced is true, and that flag is cleared on completion and set again once its
/// tokens are paid out.
/// </summary>
public class mission_manager : MonoBehaviour 
{
	// This enum is used to store the ID of a complete mission. 
	// It is also the index of the missions description array belonging to the locale file
	public enum mission_ids
	{
		INVALID = -1,

		// Actual missions
		M_1 = 0,
		M_2 = 1,
		M_3 = 2,
		M_4 = 3,
		M_5 = 4,
		M_6 = 5,
		M_7 = 6,
		M_8 = 7,
		M_9 = 8,
		M_10 = 9,
		M_11 = 10,
		M_12 = 11,
		M_13 = 12,
		
		// Tutorial missions
		T_1 = 13,
		T_2 = 14,
		T_3 = 15,
		T_4 = 16,
		T_5 = 17,
		T_6 = 18,
	}
	
	// Describes the difficulties of missions
	public enum mission_tier
	{
		INVALID = -1,
		E = 0,
		M = 1,
		H = 2,
		/// <summary>
		/// MAX shares value 2 with H, so it names the last valid slot index, not a count; casting a
		/// tier to int gives its slot index.
		/// </summary>
		MAX = 2,
	}

	private const int MISSION_LIST_SIZE = 3; 
	private const int MISSION_EASY_WORTH = 5;
	private const int MISSION_MEDIUM_WORTH = 10;
	private const int MISSION_HARD_WORTH = 50;
	
	// This stores the prerequisites of a specific mission depending on the mission tier.
	// Each array holds one value per tier:
	// 		[0] - for easy
	// 		[1] - for medium
	// 		[2] - for hard
	private Dictionary<mission_ids, float[]> m_mission_prerequisites			= new Dictionary<mission_ids, float[]>();
	
	// This stores which mission id is assigned to which tier
	private mission[] m_active_mission_list 									= new mission[MISSION_LIST_SIZE];
	
	// Accessors =====================
	public mission[] active_mission_list{get{return m_active_mission_list;}}

	void Awake()
	{	
		// set the mission prerequisties
		m_mission_prerequisites.Add(mission_ids.M_1, new float[3]{ 20, 50, 100});
		// Each array is indexed by (int)tier, so every entry needs exactly three values; a missing
		// key leaves the completion check with no threshold.
		m_mission_prerequisites.Add(mission_ids.M_2, new float[3]{ 1, 3, 5 });			
		m_mission_prerequisites.Add(mission_ids.M_3, new float[3]{ 1, 3, 5 });
		m_mission_prerequisites.Add(mission_ids.M_4, new float[3]{ 1, 3, 5 });
		m_mission_prerequisites.Add(mission_ids.M_5, new float[3]{ 1, 3, 5 });
		m_mission_prerequisites.Add(mission_ids.M_6, new float[3]{ 3, 6, 8 });
		m_mission_prerequisites.Add(mission_ids.M_7, new float[3]{ 3, 6, 8 });
		m_mission_prerequisites.Add(mission_ids.M_8, new float[3]{ 2, 3, 4 });
		m_mission_prerequisites.Add(mission_ids.M_9, new float[3]{ 10, 30, 50});
		m_mission_prerequisites.Add(mission_ids.M_10,new float[3]{ 10, 30, 50});
		m_mission_prerequisites.Add(mission_ids.M_11,new float[3]{ 1, 1, 1});
		m_mission_prerequisites.Add(mission_ids.M_12,new float[3]{ 20, 50, 70});
		m_mission_prerequisites.Add(mission_ids.M_13,new float[3]{ 1, 3, 5});
		
		// initialise the mission list
		for(int i = 0; i < m_active_mission_list.Length; i++)
		{
			// The slots start with INVALID ids so the first random draw in Start has nothing to
			// avoid except -1.
			mission missions 	= new mission();
			missions.can_be_replaced	= true;
			missions.tier 		= (mission_tier)i;
			missions.id 		= mission_ids.INVALID;
			
			m_active_mission_list[i] = missions;
		}
	}
	
	void Start () 
	{
		// Runs after Awake has built the slots, so every tier is filled with a real mission before
		// the first frame.
		assign_new_mission();
	}
	
	public void assign_new_mission()
	{
		for(int i = 0; i < m_active_mission_list.Length; i++)
		{
			if(m_active_mission_list[i].can_be_replaced)
			{
				// A slot still holding a completed but unpaid mission keeps it, because
				// can_be_replaced is false until the token payout.
				m_active_mission_list[i] = grab_random_mission(m_active_mission_list[i].tier);
			}
		}
	}
	
	public void assign_new_mission_tutorial_1()
	{	
		string[] desc;
		
		// T_1
		game_manager.locale.MISSION_DESCRIPTION.TryGetValue(mission_ids.T_1, out desc);
		// Each tutorial slot takes the description at its own tier index, so the locale array for
		// T_1 must have at least one entry, T_2 two, and T_3 three.
		m_active_mission_list[0] = new mission(mission_ids.T_1, mission_tier.E, desc[0]);
		
		// T_2
		game_manager.locale.MISSION_DESCRIPTION.TryGetValue(mission_ids.T_2, out desc);
		m_active_mission_list[1] = new mission(mission_ids.T_2, mission_tier.M, desc[1] );
		
		// T_3
		game_manager.locale.MISSION_DESCRIPTION.TryGetValue(mission_ids.T_3, out desc);
		m_active_mission_list[2] = new mission(mission_ids.T_3, mission_tier.H, desc[2]);

	}

	public void assign_new_mission_tutorial_2()
	{	
		string[] desc;
		
		// T_4
		game_manager.locale.MISSION_DESCRIPTION.TryGetValue(mission_ids.T_4, out desc);
		// Same pattern as the first tutorial set: slot index, tier and description index all
		// match.
		m_active_mission_list[0] = new mission(mission_ids.T_4, mission_tier.E, desc[0]);
		
		// T_5
		game_manager.locale.MISSION_DESCRIPTION.TryGetValue(mission_ids.T_5, out desc);
		m_active_mission_list[1] = new mission(mission_ids.T_5, mission_tier.M, desc[1] );
		
		// T_6
		game_manager.locale.MISSION_DESCRIPTION.TryGetValue(mission_ids.T_6, out desc);
		m_active_mission_list[2] = new mission(mission_ids.T_6, mission_tier.H, desc[2]);
	}

	// Used mainly for debugging
	public void force_complete_mission(mission_tier tier)
	{
		// The index comes straight from the tier, so INVALID (-1) would be out of range here.
		if (m_active_mission_list[(int)tier] != null)
        {
            m_active_mission_list[(int)tier].is_completed = true;
            completed_mission(m_active_mission_list[(int)tier]);
        }
	}
	
	private void completed_mission(mission completed_mission_data)
	{
		reward_properties rewardData = new reward_properties();

        rewardData.reward_type = constants.reward_type.COMPLETED_MISSION;

        rewarder.instance.give_reward(rewardData);

		Debug.Log("@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@@    Completed mission : " + completed_mission_data.id + " : " + completed_mission_data.tier);
	}
	
	private mission grab_random_mission(mission_tier tier)
	{		
		// returning an empty if the tier is empty 
		if(tier == mission_tier.INVALID)
		{	
			// Callers store the null in a slot, and later loops read fields on every slot.
			return null;
		}
		
		// generate a random mission
		int id;

        while (true)
        {
            // The int overload of Random.Range excludes the upper bound, giving 0..12, which
            // matches M_1..M_13 and never picks a tutorial id.
            id = Random.Range(0, 13);

            // Rejects any id already in one of the three slots, including the slot being replaced.
            // With 13 ids and at most 3 taken the loop always ends.
            if (id != (int)m_active_mission_list[0].id &&
                id != (int)m_active_mission_list[1].id &&
                id != (int)m_active_mission_list[2].id &&
                id < 13)
            {
                break;
            }
        }
		
		// confirm the description of the tier
		string[] descriptions;
		int level 				= (int)tier;

		// The description array must have an entry at the tier index, for example index 2 for a
		// hard slot.
		game_manager.locale.MISSION_DESCRIPTION.TryGetValue((mission_ids)id, out descriptions);
        Debug.Log("[MISSIONS] - Got a new random mission \nId           : " + (mission_ids)id + "\nTier         : " + tier + "\nDescriptions : " + descriptions[level]);
		return new mission((mission_ids)id, tier, descriptions[level]);
	}
	
	public void update_mission_objectives(mission_ids mission_id, float value = 1, bool set_value_not_add = false)
	{		
		for(int i = 0; i < m_active_mission_list.Length; i++)
		{
			if( m_active_mission_list[i].is_completed 	== false &&
				mission_id 								== m_active_mission_list[i].id)
			{
				
				// These MaxValue defaults stay for an id with no entry (the tutorial missions), so
				// its progress never completes it.
				float[] prerequisites 	= new float[3]{float.MaxValue, float.MaxValue, float.MaxValue};
				
				if (m_mission_prerequisites.ContainsKey(m_active_mission_list[i].id))
					prerequisites = m_mission_prerequisites[m_active_mission_list[i].id];
				
				// Completed missions are skipped above, so extra progress after completion is
				// ignored.
				if(set_value_not_add == false)
				{
					// Add the value that is returned by the mission object.
					m_active_mission_list[i].objective_value += value;
				}
				else
				{
					// Set the value that is returned by the mission object.
					m_active_mission_list[i].objective_value = value;
				}
				
				// check if the mission has been completed.
				if( m_active_mission_list[i].objective_value >= prerequisites[(int)m_active_mission_list[i].tier])
				{
					// Marking it not replaceable keeps the mission on screen until its reward is
					// collected.
					m_active_mission_list[i].can_be_replaced 	= false;
					m_active_mission_list[i].is_completed 		= true;
					completed_mission(m_active_mission_list[i]);
				}
			}
		}
	}

	/// <summary>
	/// Pays out each completed slot once and frees it for replacement; a second call returns 0
	/// until new missions complete. Totals range from 0 to 65 (5 + 10 + 50).
	/// </summary>
	public int get_mission_completed_reward_token_amount()
	{
		int tokenAmount				= 0;

		if(m_active_mission_list[0].is_completed &&
		   m_active_mission_list[0].can_be_replaced == false)
		{
			m_active_mission_list[0].can_be_replaced = true;
			tokenAmount += MISSION_EASY_WORTH;
		}

		if(m_active_mission_list[1].is_completed &&
		   m_active_mission_list[1].can_be_replaced == false)
		{
			m_active_mission_list[1].can_be_replaced = true;
			tokenAmount += MISSION_MEDIUM_WORTH;
		}

		if(m_active_mission_list[2].is_completed &&
		   m_active_mission_list[2].can_be_replaced == false)
		{
			m_active_mission_list[2].can_be_replaced = true;
			tokenAmount += MISSION_HARD_WORTH;
		}

		return tokenAmount;
	}
}
