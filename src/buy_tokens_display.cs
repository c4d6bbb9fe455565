/*
 * Fills the title and description of the buy-tokens panel from the current locale on start.
 */
using UnityEngine;

public class buy_tokens_display : MonoBehaviour
{
    public TextMesh m_title_text;
    public TextMesh m_description_text;

	// Use this for initialization
	void Start ()
    {
        m_title_text.text = game_manager.locale.BUY_MORE_TOKENS_TITLE;
        m_description_text.text = game_manager.locale.BUY_MORE_TOKENS_DESCRIPTION;
	}
}
