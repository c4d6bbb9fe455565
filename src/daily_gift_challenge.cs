/*
 * Runs the daily gift game: 16 hidden boxes, 3 of them bad, where the player opens boxes to
 * collect tokens until a bad one is hit or every good box is open. Start clears the text and hides
 * the close button. randomize_reward then builds the boxes from the children token_star_0 to
 * token_star_15 and deals the bad marks and worths. Each button_N press goes through
 * test_game_over, which reveals the box, adds its worth to m_amount_earned and can end the game
 * through game_over. game_over reveals every box, and a second later show_message pays the total
 * into the token wallet and records today's date, which daily_gift_checker compares.
 */
using UnityEngine;
using System.Collections.Generic;

public class daily_gift_challenge : MonoBehaviour
{
    /// <summary>
    /// Number of bad boxes dealt. The win count used in game_over and test_game_over is the box
    /// count minus this: 16 - 3 = 13.
    /// </summary>
    const int           AMOUNT_OF_BAD_PICK = 3;
    private int         m_amount_of_bad_picks_possible = AMOUNT_OF_BAD_PICK;

    public ParticleSystem ps_bad;
    public ParticleSystem ps_good;

    private bool            m_is_game_over;
    /// <summary>
    /// Good boxes opened so far; a value of zero also marks the first press, which is never lost.
    /// </summary>
    private int             m_amount_successfully_pressed;
    /// <summary>
    /// Sum of the worths of opened good boxes, paid out by show_message.
    /// </summary>
    private int             m_amount_earned;


    /// <summary>
    /// Rebuilt by randomize_reward; the list index equals the N in the child name token_star_N and
    /// in the button_N handler.
    /// </summary>
    public List<mystry_box> m_mystry_boxes = new List<mystry_box>();
    /// <summary>
    /// Index 0 is the covered face, 1 to 4 show worths 1, 5, 10 and 100, and the last entry marks a
    /// bad box.
    /// </summary>
    public List<Sprite>     m_sprites = new List<Sprite>();

    public button           m_close_button;
    public TextMesh         m_text_script;

    // Use this for initialization
    void Start()
    {
        m_text_script.text = string.Empty;
        m_close_button.gameObject.SetActive(false);
        randomize_reward();
    }

    /// <summary>
    /// Resets the counters and deals a fresh board: three bad boxes first, then one worth for each
    /// of the 13 good ones.
    /// </summary>
    void randomize_reward()
    {
        m_amount_of_bad_picks_possible = AMOUNT_OF_BAD_PICK;
        m_amount_successfully_pressed = 0;
        m_mystry_boxes.Clear();

        // Each box wraps the SpriteRenderer and button of child token_star_i and starts covered,
        // good and worth 0.
        for (int i = 0; i < 16; i++)
        {
            mystry_box mystry = new mystry_box();

            mystry.m_is_bad_apple = false;
            mystry.m_worth = 0;
            mystry.m_sprite_render_script = transform.FindChild("token_star_" + i).GetComponent<SpriteRenderer>();
            mystry.m_button_script = transform.FindChild("token_star_" + i).GetComponent<button>();

            mystry.m_sprite_render_script.sprite = m_sprites[0];

           
            m_mystry_boxes.Add(mystry);
        }

        // Sweeps repeat until three boxes are bad. Random.Range(1, 100) on ints returns 1 to 99,
        // so each unmarked box is picked with chance 49 in 99 per sweep, and marking stops once
        // the quota is used.
        while (m_amount_of_bad_picks_possible > 0)
        {
            for (int i = 0; i < m_mystry_boxes.Count; i++)
            {
                int chance = Random.Range(1, 100);
                if (chance < 50)
                {
                   if (!m_mystry_boxes[i].m_is_bad_apple && m_amount_of_bad_picks_possible > 0)
                   {
                       m_mystry_boxes[i].m_is_bad_apple = true;
                       m_amount_of_bad_picks_possible--;
                       Debug.Log("[DAILY CHALLANGE] Bad press is : " + i);
                   }
                        
                }
            }
        }


        // The pool holds 7 + 3 + 2 + 1 = 13 rewards, one per good box, worth 7 + 15 + 20 + 100 =
        // 142 tokens if every good box is opened.
        int amount_of_ones = 7;
        int amount_of_fives = 3; 
        int amount_of_tens = 2; 
        int amount_of_hundreds = 1;


        for (int i = 0; i < m_mystry_boxes.Count; i++)
        {
            if (!m_mystry_boxes[i].m_is_bad_apple)
            {
                while (true)
                {
                    if (amount_of_ones == 0 && amount_of_fives == 0 && amount_of_tens == 0 && amount_of_hundreds == 0)
                    { break; }
                  

                    // Random.Range(1, 5) gives 1 to 4. Draws repeat until one lands on a worth
                    // with stock left, so late boxes may take several draws; the empty-pool check
                    // above ends the loop if stock runs out.
                    int ran_num = Random.Range(1, 5);
                    Debug.Log("RAN NUM PICKER PICKED TEH ran_num = " + ran_num );

                    if (ran_num == 1 && amount_of_ones > 0)
                    {
                        m_mystry_boxes[i].m_worth = 1;
                        amount_of_ones--;
                        break;

                    }
                    else if (ran_num == 2 && amount_of_fives > 0)
                    {
                        m_mystry_boxes[i].m_worth = 5;
                        amount_of_fives--;
                        break;
                    }
                    else if (ran_num == 3 && amount_of_tens > 0)
                    {
                        m_mystry_boxes[i].m_worth = 10;
                        amount_of_tens--;
                        break;
                    }
                    else if (ran_num == 4 && amount_of_hundreds > 0)
                    {
                        m_mystry_boxes[i].m_worth = 100;
                        amount_of_hundreds--;
                        break;
                    }
                }
                Debug.Log("[DAILY CHALLANGE] Worth for" + i + " is : " + m_mystry_boxes[i].m_worth);
            }
        }

    }

    /// <summary>
    /// Stops all box buttons, picks the loss message if fewer than 13 good boxes were opened and
    /// the win message otherwise, then flips every box to show its content.
    /// </summary>
    void game_over()
    {
        foreach(mystry_box mystry in m_mystry_boxes)
        {
            mystry.m_button_script.unsubscribe();
        }

        if (m_amount_successfully_pressed < m_mystry_boxes.Count - AMOUNT_OF_BAD_PICK)
        {
            m_text_script.text = game_manager.locale.DAILY_REWARD_LOS_MESSAGE;
        }
        else
        {
            m_text_script.text = game_manager.locale.DAILY_REWARD_WIN_MESSAGE;
        }
        foreach (mystry_box mystry in m_mystry_boxes)
        {
            if (mystry.m_is_bad_apple)
            {
                mystry.m_sprite_render_script.sprite = m_sprites[m_sprites.Count - 1];
                mystry.m_sprite_render_script.color = Color.red;
            }
            else
            {
                // Worths map onto m_sprites 1 to 4; a worth outside those four values leaves the
                // sprite unchanged.
                switch (mystry.m_worth)
                {
                    case (1):

                        mystry.m_sprite_render_script.sprite = m_sprites[1];
                        break;
                    case (5):

                        mystry.m_sprite_render_script.sprite = m_sprites[2];
                        break;
                    case (10):

                        mystry.m_sprite_render_script.sprite = m_sprites[3];
                        break;
                    case (100):

                        mystry.m_sprite_render_script.sprite = m_sprites[4];
                        break;
                }
            }
        }
        // show_message runs after a one-second delay so the revealed board stays visible first.
        Invoke("show_message", 1f);
    }

    /// <summary>
    /// Hides the boxes, clears both particle systems, shows the close button and centres the text
    /// before paying out.
    /// </summary>
    void show_message()
    {
        for (int i = 0; i < m_mystry_boxes.Count; i++)
        {
            m_mystry_boxes[i].m_sprite_render_script.renderer.enabled = false;

        }
        ps_good.Stop();
        ps_good.Clear();
        ps_bad.Stop();
        ps_bad.Clear();
        m_close_button.gameObject.SetActive(true);
        m_close_button.subscribe();
        m_text_script.transform.localPosition = new Vector3(0, 0, m_text_script.transform.localPosition.z);
        m_text_script.text = game_manager.locale.DAILY_REWARD_MESSAGE_P1 + m_amount_earned.ToString() + game_manager.locale.DAILY_REWARD_MESSAGE_P2;
        // The whole m_amount_earned is added here, on a loss as well as a win.
        game_manager.game_data_stored.token_wallet += m_amount_earned;
        game_manager.game_data_stored.be_has_displayed_daily_gift = true;
        // Stored as DateTime.Today.ToString(), the same string form daily_gift_checker compares
        // against.
        game_manager.game_data_stored.daily_gift_last_used_date = System.DateTime.Today.ToString();
    }

    /// <summary>
    /// Handles one press on box box_index; once m_is_game_over is set, further presses do nothing.
    /// </summary>
    void test_game_over(int box_index)
    {
        if (!m_is_game_over)
        {
            // A bad box ends the game only after at least one good box has been opened.
            if (m_mystry_boxes[box_index].m_is_bad_apple && m_amount_successfully_pressed > 0)
            {
                // game_over runs before the pressed box is marked, so the sprite, red color and
                // unsubscribe below repeat for this box; the bad particles then play at the box,
                // moved 2 units along z.
                m_is_game_over = true;
                game_over();

                m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[m_sprites.Count - 1];
                m_mystry_boxes[box_index].m_sprite_render_script.color = Color.red;
                m_mystry_boxes[box_index].m_button_script.unsubscribe();

                
                
                ps_bad.transform.position = m_mystry_boxes[box_index].m_sprite_render_script.transform.position;
                ps_bad.transform.position += new Vector3(0, 0, 2f);
                ps_bad.Play();

            }
            else if (!m_mystry_boxes[box_index].m_is_bad_apple)
            {
                // A good box is counted, shows its worth, adds that worth to earnings and stops
                // its button.
                m_amount_successfully_pressed++;
                switch (m_mystry_boxes[box_index].m_worth)
                {
                    case (1):

                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[1];
                        break;
                    case (5):

                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[2];
                        break;
                    case (10):

                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[3];
                        break;
                    case (100):

                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[4];
                        break;
                }
                m_amount_earned += m_mystry_boxes[box_index].m_worth;

                m_mystry_boxes[box_index].m_button_script.unsubscribe();

              

                ps_good.transform.position = m_mystry_boxes[box_index].m_sprite_render_script.transform.position;
                ps_good.transform.position += new Vector3(0, 0, 2f);
                ps_good.Play();
            }
            else if (m_amount_successfully_pressed == 0)
            {
                // A first press on a bad box becomes a good pick. The pressed box turns good, a
                // random other good box turns bad, and the pressed box takes over that box's
                // worth. For example, if box 4 is bad and box 9 holds 10, box 4 becomes good worth
                // 10, box 9 becomes bad, and 10 is earned. Three boxes stay bad and the worths
                // among good boxes are unchanged.
                m_mystry_boxes[box_index].m_is_bad_apple = false;
                m_amount_successfully_pressed++;
                m_mystry_boxes[box_index].m_button_script.unsubscribe();

                ps_good.transform.position = m_mystry_boxes[box_index].m_sprite_render_script.transform.position;
                ps_good.transform.position += new Vector3(0, 0, 2f);
                ps_good.Play();

                bool successfull_switch = false;


                while (!successfull_switch)
                {
                    // Same 49 in 99 sweep as randomize_reward, repeated until some other good box
                    // is picked.
                    for (int i = 0; i < m_mystry_boxes.Count; i++)
                    {
                        int chance = Random.Range(1, 100);
                        if (chance < 50)
                        {
                            if (!m_mystry_boxes[i].m_is_bad_apple && i != box_index)
                            {

                                Debug.Log("[DAILY CHALLANGE] Bad press is : " + i);

                                m_mystry_boxes[i].m_is_bad_apple = true;
                                m_mystry_boxes[box_index].m_worth = m_mystry_boxes[i].m_worth;
                                m_amount_earned += m_mystry_boxes[box_index].m_worth;
                                switch (m_mystry_boxes[i].m_worth)
                                {
                                    case (1):

                                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[1];
                                        break;
                                    case (5):

                                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[2];
                                        break;
                                    case (10):

                                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[3];
                                        break;
                                    case (100):

                                        m_mystry_boxes[box_index].m_sprite_render_script.sprite = m_sprites[4];
                                        break;
                                }
                               
                                successfull_switch = true;
                                break;
                            }
                        }
                    }
                }
                
            }

            // Reached after the last good box is opened, so game_over shows the win message.
            if (m_amount_successfully_pressed == m_mystry_boxes.Count - AMOUNT_OF_BAD_PICK)
            {
                game_over();
            }
        }
    }

    /// <summary>
    /// button_0 to button_15 each pass their own index to test_game_over, one per box.
    /// </summary>
    public void button_0()
    {
        test_game_over(0);
    }

    public void button_1()
    {
        test_game_over(1);
    }

    public void button_2()
    {
        test_game_over(2);
    }

    public void button_3()
    {
        test_game_over(3);
    }

    public void button_4()
    {
        test_game_over(4);
    }

    public void button_5()
    {
        test_game_over(5);
    }

    public void button_6()
    {
        test_game_over(6);
    }

    public void button_7()
    {
        test_game_over(7);
    }

    public void button_8()
    {
        test_game_over(8);
    }

    public void button_9()
    {
        test_game_over(9);
    }

    public void button_10()
    {
        test_game_over(10);
    }

    public void button_11()
    {
        test_game_over(11);
    }

    public void button_12()
    {
        test_game_over(12);
    }

    public void button_13()
    {
        test_game_over(13);
    }

    public void button_14()
    {
        test_game_over(14);
    }

    public void button_15()
    {
        test_game_over(15);
    }

    /// <summary>
    /// Per-box state: whether it is bad, its token worth, and the sprite and button of its child
    /// object.
    /// </summary>
    public class mystry_box
    {

        public bool m_is_bad_apple = false;
        public int m_worth;

        public SpriteRenderer m_sprite_render_script;
        public button m_button_script;
    }
}
