using UnityEngine;

public class text_setter_profile : MonoBehaviour {
	
	// Use this for initialization
	void Start () {

		// Read once at Start, so a later language change is not shown.
		GetComponent<TextMesh>().text = game_manager.locale.PROFILE;
	
	}
}
