/*
 * Pages through three or four instruction pages. Each press hides the shown page and shows the
 * next one. Leaving the last page (page_4 when assigned, otherwise page_3) hides everything and
 * returns to the main menu. The show_how_to_play methods open the pager at one page during play.
 * Each marks its hint as seen, enables the collider and the skrim, pauses the game and calls
 * subscribe. With the tutorial wallet flag set, Start opens page 1 with the back button.
 */
using UnityEngine;

public class how_to_play : button
{
    public GameObject page_1 = null;
    public GameObject page_2 = null;
    public GameObject page_3 = null;
    public GameObject page_4 = null;
    /// <summary>
    /// Only the show methods set this and only leaving the last page clears it; pages opened from
    /// Start leave it false.
    /// </summary>
    bool m_is_displaying = false;
    public GameObject m_back_button = null;

    /// <summary>
    /// With the tutorial wallet flag set, pages 1 to 3 and m_back_button must be assigned.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        if (game_manager.game_data_stored.m_use_tutorial_wallet)
        {
            page_1.SetActive(true);
            page_2.SetActive(false);
            page_3.SetActive(false);
            
            if (page_4 != null)
            {
                page_4.SetActive(false);
            }

            m_back_button.SetActive(true);
        }
    }
	
	public override void handle_press_event()
	{
        // Only the first active page, checked in order 1 to 4, is acted on. With no page active,
        // the press only reaches base handling.
        if(page_1.activeSelf)
        {
            page_1.SetActive(false);
            page_2.SetActive(true);
            page_3.SetActive(false);
        }
        else if(page_2.activeSelf)
        {
            page_1.SetActive(false);
            page_2.SetActive(false);
            page_3.SetActive(true);
        }
        else if(page_3.activeSelf)
        {
            if (page_4 != null)
            {
                page_1.SetActive(false);
                page_2.SetActive(false);
                page_3.SetActive(false);
                page_4.SetActive(true);
            }
            else
            {
                page_1.SetActive(false);
                page_2.SetActive(false);
                page_3.SetActive(false);
                m_is_displaying = false;
                menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
                menu_manager_script.return_to_main_menu();
            }
        }
        else if(page_4 != null && page_4.activeSelf)
        {
            page_1.SetActive(false);
            page_2.SetActive(false);
            page_3.SetActive(false);
            page_4.SetActive(false);
            m_is_displaying = false;
            menu_manager menu_manager_script = GameObject.Find("menu_manager").transform.GetComponent<menu_manager>();
            menu_manager_script.return_to_main_menu();
        }

        // Base handling runs after the page change, even after return_to_main_menu.
        base.handle_press_event();
	}

    /// <summary>
    /// A skrim must exist in the scene, because the FindObjectOfType result is used directly.
    /// </summary>
    public void show_how_to_play_1()
    {
        // Keeps a second call from pausing and subscribing again while a page is already shown;
        // leaving the last page clears it.
        if (m_is_displaying) return;

        this.collider2D.enabled = true;
        m_is_displaying = true;

        game_manager.game_data_stored.m_has_seen_discovery = true;
        GameObject.FindObjectOfType<skrim>().enable(true);
        page_1.SetActive(true);
        game_manager.pause_game_play();
        subscribe();
    }

    /// <summary>
    /// Same steps as show_how_to_play_1, but it sets the perfect-hint flag and opens at page 2, so
    /// presses pass through page 3 (and 4) before closing.
    /// </summary>
    public void show_how_to_play_2()
    {
        if (m_is_displaying) return;

        this.collider2D.enabled = true;
        m_is_displaying = true;

        game_manager.game_data_stored.m_has_seen_perfect = true;
        GameObject.FindObjectOfType<skrim>().enable(true);
        page_2.SetActive(true);
        game_manager.pause_game_play();
        subscribe();
    }

    /// <summary>
    /// Opens at page 3, so the next press closes the pager, or moves to page 4 when it is assigned.
    /// </summary>
    public void show_how_to_play_3()
    {
        if (m_is_displaying) return;

        this.collider2D.enabled = true;
        m_is_displaying = true;

        game_manager.game_data_stored.m_has_seen_powerup = true;
        GameObject.FindObjectOfType<skrim>().enable(true);
        page_3.SetActive(true);
        game_manager.pause_game_play();
        subscribe();
    }
}
