/*
 * Shows shop_b and hides shop_a when the stored b_build flag is set, otherwise the reverse.
 */
using UnityEngine;

public class shop_switcher : MonoBehaviour 
{
	public GameObject shop_a;
	public GameObject shop_b;

	// Use this for initialization
	void Start () 
	{
		if( game_manager.game_data_stored.b_build )
		{
			shop_a.SetActive( false );
			shop_b.SetActive( true );
		}
		else
		{
			shop_a.SetActive( true );
			shop_b.SetActive( false );
		}	
	}
}
