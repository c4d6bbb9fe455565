/*
 * Declares a class with no fields and an empty constructor.
 */
using UnityEngine;

public class facebook_achievementbank {
	
	public facebook_achievementbank() 
	{
 	}
}
