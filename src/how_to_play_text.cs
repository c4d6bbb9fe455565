using UnityEngine;

public class how_to_play_text : MonoBehaviour
{
	// Use this for initialization
    public TextMesh m_my_text_mesh;

	void Start ()
    {
        // Uses the parent name's last digit minus one as the index, e.g. "page3" gives 2.
        int parentImageNumber = int.Parse(transform.parent.name.Substring(transform.parent.name.Length - 1)) - 1;

        //we must throw away the parent image number by one to look
        //at the proper text blub in the locale arrays
        if(parentImageNumber < 0)
        {
            parentImageNumber = int.Parse(transform.parent.name.Substring(transform.parent.name.Length - 2)) - 1;

            // Bad indices are skipped so the mesh keeps its default text.
            if (parentImageNumber < 0 || parentImageNumber >= game_manager.locale.HOW_TO_PLAY_TEXT.Length)
                return;
        }

        m_my_text_mesh.text = game_manager.locale.HOW_TO_PLAY_TEXT[parentImageNumber];
	}
}
