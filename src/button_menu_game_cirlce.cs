/*
 * Opens the Amazon GameCircle achievements overlay when the service is ready. On an Amazon device
 * without a ready service, it first initializes AGSClient with sign-in on activation. The ready
 * handlers only log, so a second press is needed to reach the overlay.
 */
using UnityEngine;

public class button_menu_game_cirlce : button
{
	protected override void Start ()
	{
		base.Start();
	}
	
	public override void handle_press_event ()
	{
		Debug.Log("AGC @@@@ BUTTON PUSHED ~~");
		
		base.handle_press_event ();
		
		if (SystemInfo.deviceModel.StartsWith ("Amazon") && (AGSClient.IsServiceReady () == false))
		{
			Debug.Log("AGC @@@@ STARTING UP ~~");
			
			bool debug_mode = true;
			bool checkActivateRequirements = true;
			bool launchSignInOnActivate = true;
			
			// Handlers are removed before they are added, so repeated presses before the service is
			// ready add no duplicates.
			AGSClient.ServiceReadyEvent -= serviceReadyHandler;
			AGSClient.ServiceNotReadyEvent -= serviceNotReadyHandler;
			AGSClient.ServiceReadyEvent += serviceReadyHandler;
			AGSClient.ServiceNotReadyEvent += serviceNotReadyHandler;				
			AGSClient.Init (debug_mode, checkActivateRequirements, launchSignInOnActivate);
		}
		else if (AGSClient.IsServiceReady () == true)
		{
			Debug.Log("AGC @@@@ ShowAchievementsOverlay ~~");
			
			AGSAchievementsClient.ShowAchievementsOverlay ();
		}
		// The manager's handling flag is released whichever branch ran, including when neither
		// branch applies.
		button_manager.instance.button_finished_handling_event_call_back ();
	}

	void serviceNotReadyHandler (string error)
	{
		Debug.Log ("AGC @@@@ serviceNotReadyHandler ~~ Service IS NOT ready" + error);
	}

	void serviceReadyHandler ()
	{
		Debug.Log ("AGC @@@@ serviceReadyHandler ~~ Service IS ready");
	}
}
