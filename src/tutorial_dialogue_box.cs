/*
 * Sets the tutorial text for a step number passed in by the caller, then moves and shows the box
 * with its text and sprite, or hides all three.
 */
using UnityEngine;

public class tutorial_dialogue_box : MonoBehaviour {

	public TextMesh m_text_mesh;
	public SpriteRenderer m_little_guy_sprite;

	private void show()
	{
		this.renderer.enabled = true;
		m_text_mesh.renderer.enabled = true;
		m_little_guy_sprite.renderer.enabled = true;
	}

	public void update_tutorial_text(int tutorial_tap_state)
	{
		m_text_mesh.text = game_manager.locale.TUTORIAL_TEXT[tutorial_tap_state];

		// Steps 4 and 5 hide the box and return before show, although the text was already set.
		// Other listed steps move the box to a fixed local height, and unlisted steps keep the
		// current position but are still shown.
		switch (tutorial_tap_state)
		{
		case 0:
		case 1:
		case 9:
			this.transform.localPosition = new Vector3(3.84f, 8, this.transform.localPosition.z);
			break;
		case 2:
		case 6:
		case 7:
		case 8:
			this.transform.localPosition = new Vector3(3.84f, 4, this.transform.localPosition.z);
			break;
		case 3:
			this.transform.localPosition = new Vector3(3.84f, 3, this.transform.localPosition.z);
			break;
		case 4:
		case 5:
			hide ();
			return;
		}
															  

		show ();

	}

	public void hide()
	{
		this.renderer.enabled = false;
		m_text_mesh.renderer.enabled = false;
		m_little_guy_sprite.renderer.enabled = false;
	}
	
}
