/*
 * Labels itself CUSTOMIZE. On press it plays a Vungle interstitial if a video is available and ads
 * are not disabled, then loads the brickel_chooser scene.
 */
using UnityEngine;

public class button_brickelz : button
{
	// Use this for initialization
	protected override void Start ()
	{
		base.Start ();

		if(m_button_text != null){
			m_button_text.text = game_manager.locale.CUSTOMIZE;
		}
	}
	
	public override void handle_press_event()
	{
		Debug.Log("BRICKELZ BUTTON HAS BEEN PRESSED ~~");
		
		base.handle_press_event ();
		
		button_manager.instance.button_finished_handling_event_call_back ();
		
		menu_manager mm = GameObject.Find ("menu_manager").transform.GetComponent<menu_manager>();

		if(VungleAd.Instance().IsVideoAvailable () && !game_manager.game_data_stored.no_ads_enabled){
			Debug.Log("VIDEO IS AVAILABLE, LET'S GO!!!!");
			VungleAd.Instance().PlayInterstitialAd();
		}

		Application.LoadLevel ("brickel_chooser");
	}
}
