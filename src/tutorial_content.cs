using UnityEngine;

public class tutorial_content : MonoBehaviour {

	public TextMesh m_tutorial_content;

	// Use this for initialization
	void Start () {

		// Set once at Start from the language active at that moment.
		m_tutorial_content.text = game_manager.locale.TUTORIAL_CONTENT;

	}

	// Update is called once per frame
	void Update () {

	}
}
