/*
 * Activates the circle for the stored gauge count; a count of 1 picks the first entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class hud_power_up_circle_parent : MonoBehaviour
{
    public List<GameObject> power_up_circles;

	// Use this for initialization
	void Start ()
    {
        power_up_circles[game_manager.game_data_stored.number_of_gauges - 1].SetActive(true);
	}
}
