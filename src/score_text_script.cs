using UnityEngine;

public class score_text_script : MonoBehaviour 
{
	public TextMesh score_text;

	/// <summary>
	/// Shows the current stack height, not a points total.
	/// </summary>
	public void update_score()
	{
		score_text.text = game_manager.game_data_stored.current_height.ToString();
	}
}
