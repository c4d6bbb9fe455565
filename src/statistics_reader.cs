/*
 * Once at start, sets a text mesh to a localized label followed by one stored game statistic,
 * chosen by an index set in the inspector.
 */
using UnityEngine;

public class statistics_reader : MonoBehaviour {

	public int m_which_statistic;
	public TextMesh statistic_text;

	// Use this for initialization
	void Start () {

		// Each index reads the label at the same position in STATISTICS_TEXT. Any value outside 0
		// to 3 leaves the text unchanged.
		switch (m_which_statistic)
		{
		case 0:
			statistic_text.text = game_manager.locale.STATISTICS_TEXT[0] + game_manager.game_data_stored.average_height.ToString();
			break;
		case 1:
			statistic_text.text = game_manager.locale.STATISTICS_TEXT[1] + game_manager.game_data_stored.average_streak.ToString();
			break;
		case 3:
			statistic_text.text = game_manager.locale.STATISTICS_TEXT[3] + game_manager.game_data_stored.total_rows_stacked.ToString();
			break;
		case 2:
			statistic_text.text = game_manager.locale.STATISTICS_TEXT[2] + game_manager.game_data_stored.total_blocks_lost.ToString();
				break;
		}
			

	}
}
