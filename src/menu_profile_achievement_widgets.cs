/*
 * While a reference renderer is on screen and displaying_achievements is false, the contents swap
 * according to sign-in state. If the backend reports the player as authenticated, the social
 * button shows and every widget is hidden; otherwise the reverse.
 */
using UnityEngine;

public class menu_profile_achievement_widgets : MonoBehaviour
{
    private const int MAX_FRIENDS = 10;

    public GameObject[] widgets = new GameObject[MAX_FRIENDS];
    public GameObject visible_reference;
    private Renderer render_reference;

    private GameObject social_button;
    private bool displaying_achievements = false;
    
	void Start ()
	{
        // Child index 11 is taken to be the social button, so the prefab's child order must keep
        // it in that slot.
        social_button = transform.GetChild(11).gameObject;
        render_reference = visible_reference.GetComponent<Renderer>();
	}

    void Update()
    {
        if (render_reference.isVisible && !displaying_achievements)
        {
            if (game_be.authenticated())
            {
                social_button.SetActive(true);
                for (int i = 0; i < widgets.Length; i++)
                {
                    widgets[i].SetActive(false);
                }
            }
            else
            {
                social_button.SetActive(false);
                for (int i = 0; i < widgets.Length; i++)
                {
                    widgets[i].SetActive(true);
                }
            }
        }
        else if (!render_reference.isVisible)
        {
            displaying_achievements = false;
        }
    }

}
