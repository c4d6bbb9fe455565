using UnityEngine;

public class tutorial_head : MonoBehaviour {

	public TextMesh m_tutorial_words;

	// Use this for initialization
	void Start () {

		// Set once at Start from the language active at that moment.
		m_tutorial_words.text = game_manager.locale.TUTORIAL_HEAD;

	}

	// Update is called once per frame
	void Update () {

	}
}
