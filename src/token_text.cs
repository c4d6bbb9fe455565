/*
 * Shows the token count: the stored wallet value at start, then whatever value update_tokens is
 * later passed.
 */
using UnityEngine;

public class token_text : MonoBehaviour {
	
	public TextMesh m_token_text;

	// Use this for initialization
	void Start () {

		m_token_text.text = game_manager.game_data_stored.token_wallet.ToString();

	}

	public void update_tokens(int value)
	{
		m_token_text.text = value.ToString();
	}

}
