/*
 * Fills ten leaderboard widgets with friends' names, best heights, avatars and unlocked-block
 * counts once a reference renderer becomes visible. get_friends pads the backend list to ten
 * generated entries and sorts it. display_friends_leaderboard then writes each widget. The flag
 * resets when the renderer is hidden, so each reappearance fetches and redraws again.
 */
using UnityEngine;
using System.Collections.Generic;

public class menu_profile_leaderboard_widget : MonoBehaviour
{
    private const int MAX_FRIENDS = 10;

    public GameObject[] widgets = new GameObject[MAX_FRIENDS];
    public GameObject visible_reference;
    private Renderer render_reference;
    private bool displaying_leaderboard = false;
    private List<backend_player> friends_list = new List<backend_player>();

    string[] dummy_names = new string[MAX_FRIENDS] { 
        "Neo",
        "Amanda Waller",
        "Miguel O'Hara",
        "Bill C.",
        "Bruce Banner",
        "Oculus",
        "Foo Bar",
        "Kid A.",
        "Stars",
        "Ark"
    };
    
    void Start()
    {
        if (visible_reference != null) {
            render_reference = visible_reference.GetComponent<Renderer>();
        }
    }

    void get_friends()
    {
        friends_list = game_be.friends_list();
        if (friends_list.Count < MAX_FRIENDS)
        {
            // With 3 real friends, missing is 7, so dummy names 0 to 6 are added. Each gets a best
            // height from 10 to 84, because the integer Random.Range excludes its upper bound.
            int missing = (MAX_FRIENDS - friends_list.Count);
            for (int i = 0; i < missing; i++)
            {
                backend_player d = new backend_player();
                d.full_name = dummy_names[i];
                d.best_height = Random.Range(MAX_FRIENDS, 85);
                friends_list.Add(d);
            }
        }

        sort_friends_list();
    }

    void sort_friends_list()
    {
        // This is an insertion sort by descending best_height. The strict less-than stops at equal
        // heights, so tied entries keep their original order.
        for (int i = 1; i < friends_list.Count; i++)
        {
            var temp = friends_list[i];
            int j;
            for (j = i; j > 0 && friends_list[j - 1].best_height < temp.best_height; j--)
            {
                friends_list[j] = friends_list[j - 1];
            }
            friends_list[j] = temp;
        }
    }

    void display_friends_leaderboard()
    {
        try
        {
            // Only the first MAX_FRIENDS entries are shown, even if the backend returns more.
            // Children 1 to 4 of each widget must be the name text, height text, avatar block and
            // block-count text, in that order.
            for (int i = 0; i < MAX_FRIENDS; i++)
            {

                TextMesh friend_name = widgets[i].transform.GetChild(1).GetComponent<TextMesh>();
                TextMesh friend_height = widgets[i].transform.GetChild(2).GetComponent<TextMesh>();
                friend_avatar_block friend_block = widgets[i].transform.GetChild(3).GetComponent<friend_avatar_block>();
                // Friend's Block Count
                TextMesh friend_block_count = widgets[i].transform.GetChild(4).GetComponent<TextMesh>();

                friend_block.set_avatar(friends_list[i].avatar_block);
                friend_name.text = friends_list[i].full_name;
                friend_height.text = friends_list[i].best_height.ToString() + " Height";
                List<int> cbp = friends_list[i].collected_block_pieces;

                int Block_Completed_Count = 0;
                for (int j = 0; j < cbp.Count; j++)
                {
                    // The BLOCK_UNLOCK_PREREQUISITES_NEEDED column of each prerequisite row is the
                    // completed amount, so cbp cannot be longer than the table.
                    if(cbp[j] >= constants.BLOCK_UNLOCK_PREREQUISITES[j][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED])
                        Block_Completed_Count++;
                }


                // Shows the completed count over all pieces the friend holds, e.g. 3 completed of
                // 5 gives "3/5 Unlocked".
                friend_block_count.text = string.Format("{0}/{1} Unlocked", Block_Completed_Count, cbp.Count);
            }
        }
        catch (System.Exception e)
        {
            // A failure, such as a missing child or component, is logged and stops the loop, so
            // widgets after the failing index keep their old contents.
            Debug.Log("Unable to display leaderboard.");
            Debug.LogException(e);
        }

    }

    void Update()
    {
        if (render_reference.isVisible && !displaying_leaderboard)
        {
            displaying_leaderboard = true;
            get_friends();
            sort_friends_list();
            display_friends_leaderboard();
        }
        else if (!render_reference.isVisible)
        {
            displaying_leaderboard = false;
        }
    }
}
