/*
 * Shows the stored best height once, at Start, as the locale's best-score label followed by the
 * number.
 */
using UnityEngine;

public class high_score_text_script : MonoBehaviour
{
    public TextMesh high_score_text;

    private int highest_height;

	// Use this for initialization
	void Start ()
    {
        highest_height = game_manager.game_data_stored.highest_height;
        high_score_text.text = game_manager.locale.BEST_SCORE + highest_height;
	}
}
