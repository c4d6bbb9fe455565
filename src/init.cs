using UnityEngine;

/// <summary>
/// Runs once on the first LateUpdate, applies debug flags, then removes itself.
/// </summary>
public class init : MonoBehaviour
{
    public bool m_clear_saved_data;
    public bool m_unlock_all_blocks;
    public bool m_collect_all_block_pieces;
    public bool m_ab_chooser = true;
    public bool m_auto_tutorial;
    public Shader m_maskable_text_shader;

    void LateUpdate()
    {
        this.enabled = false;

        // The IAP manager has to exist before anything below touches purchases.
        game_manager.init_iap_manager();

        if (m_clear_saved_data)
        {
            game_manager.game_data_stored.delete_all_data();
        }

        if (m_unlock_all_blocks)
        {

            // The arrays have to hold at least MAX_BRICKELZ entries.
            for (int i = 0; i < constants.MAX_BRICKELZ; i++)
            {
                game_manager.game_data_stored.unlocked_blocks[i] = true;
            }
        }

        if (m_collect_all_block_pieces)
        {
            for (int i = 0; i < constants.MAX_BRICKELZ; i++)
            {
                // The BLOCK_UNLOCK_PREREQUISITES_NEEDED element of each prerequisite row is the
                // number of pieces needed to unlock that block.
                int piece_needed_to_unlock = constants.BLOCK_UNLOCK_PREREQUISITES[i][constants.BLOCK_UNLOCK_PREREQUISITES_NEEDED];
                game_manager.game_data_stored.collected_block_pieces[i] = piece_needed_to_unlock;
            }
        }

        if (m_auto_tutorial)
            game_manager.game_data_stored.m_auto_tutorial = true;
        
        game_be.init();
        
        // The tracker is created here, so analytics calls before this point have none to use.
        init_analytics();

        // With the chooser off the build is picked automatically: a first run is marked as the B
        // build.
        if (!m_ab_chooser)
        {
            if (game_manager.game_data_stored.first_run)
            {
                game_manager.game_data_stored.b_build = true;
                game_manager.game_data_stored.save();
                
            }

                HoneyTracks.Tracking tracker = HoneyTracks.Tracking.GetInstance();
                tracker.TrackUserCustomStaticClassification(game_manager.game_data_stored.b_build ? "B Build" : "A Build");
                tracker.Commit(); // This is imortant, it causes the HoneyTracks to send the bufferd events to the HoneyTracks Server.


            Destroy(GameObject.Find("menu_choose_build"));
            // The Blocks scene is loaded at once; with the chooser on, the scene stays for the
            // player to choose.
            Application.LoadLevel("Blocks");
        }
        else
        {
            game_manager.game_data_stored.save();
            Destroy(GameObject.Find("loading_text"));
        }

        Destroy(this);
    }

    private void init_analytics()
    {
        HoneyTracks.Config honeytracks_config = new HoneyTracks.Config();

        // Initialize the HoneyTracks tracker object
        honeytracks_config.ApiKey = "YOUR_HONEYTRACKS_API_KEY";
        honeytracks_config.Language = "en";

        honeytracks_config.Space = "Default";

        honeytracks_config.UniqueCustomerIdentifier = SystemInfo.deviceUniqueIdentifier;

        HoneyTracks.Tracking tracker = HoneyTracks.Tracking.Create(honeytracks_config);

        // --- Honeytracks init is finished ---

        tracker.TrackLogin(); // Track the login event






        tracker.Commit(); // This is imortant, it causes the HoneyTracks to send the bufferd events (TrackLogin) to the HoneyTracks Server.
    }
}
