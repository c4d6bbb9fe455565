/*
 * Drives the avatar screens through the game's real menus and checks both what they show and what
 * they save. Covered are the profile page, the brickelpedia list and block cards, buying and
 * wearing blocks, the video ad before the brickel chooser, the brickel editor (save, revert,
 * randomize, erase), and the scroller, panning and pinch-zoom components. Each test first calls
 * A.blocks() or GameWorld.reset() and then works only through button presses, drags, keys and
 * frames. It reads results from menu_manager.m_current_state, PlayerPrefs and
 * game_manager.game_data_stored. The helpers entry, card and editor chain the presses that reach a
 * screen, so their order of steps matters.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using A = AvatarWorld;
using B = constants.BLOCKS;

public class AvatarTests
{
    /// <summary>
    /// The shared stored game data: tests set fields on it, such as token_wallet and
    /// no_ads_enabled, before pressing buttons, and read saved results back from it.
    /// </summary>
    static game_data data { get { return game_manager.game_data_stored; } }

    /// <summary>
    /// Builds the row path from the block's place in constants.BLOCK_ORDER: a block at index 3
    /// gives "scroller/entry_3". The brickelpedia (state 16) must already be open. A block missing
    /// from the order gives "entry_-1", FindChild returns null and .gameObject throws.
    /// </summary>
    static GameObject entry(B block) { return A.open(16).transform.FindChild("scroller/entry_" + Array.IndexOf(constants.BLOCK_ORDER, block)).gameObject; }

    /// <summary>
    /// Path segments are split on '/' and matched against child names; a missing path makes
    /// FindChild return null, so the GetComponent call throws rather than returning empty text.
    /// </summary>
    static string text(GameObject root, string path) { return root.transform.FindChild(path).GetComponent<TextMesh>().text; }

    /// <summary>
    /// Uses activeSelf, so a child switched on under a switched-off parent still counts as active.
    /// </summary>
    static bool active(GameObject root, string path) { return root.transform.FindChild(path).gameObject.activeSelf; }

    /// <summary>The brickelpedia opened from the main menu, then the card of block.</summary>
    static GameObject card(B block)
    {
        // The three presses must run in this order, because entry() looks up its row in the
        // brickelpedia that the first press opened.
        A.press(A.open(0), "button_brickelpedia");
        A.press(entry(block));
        return A.open(17);
    }

    [Fact]
    public void profile_button_opens_the_profile_with_the_avatar_and_a_drag_turns_the_page()
    {
        menu_manager manager = A.blocks();

        A.press(A.open(0), "button_profile");

        Assert.Equal(constants.MENU_PROFILE_STATE, manager.m_current_state);
        GameObject profile = A.open(15);
        // Index 54 is the block the other tests reach through B.BASIC_BLUE, which is the avatar's
        // starting look.
        Assert.Equal(54, profile.transform.FindChild("avatar").GetComponent<block_script>().m_block_class.m_eyes_index);
        // The stub FindChild also skips destroyed children, so a removed plain_block counts as
        // absent.
        Assert.Null(profile.transform.FindChild("avatar/plain_block"));
        // A 300-pixel drag from right to left; the 90 frames let the window settle before its
        // position is read.
        A.drag(new Vector3(600, 500, 0), new Vector3(300, 500, 0));
        EngineDriver.RunFrames(90);
        // The last argument is xUnit's decimal precision: both values are rounded to 3 places
        // before comparing.
        Assert.Equal(-8f, profile.transform.FindChild("window").localPosition.x, 3);
        Assert.NotNull(profile.transform.FindChild("dots/dot_2/active"));
    }

    [Fact]
    public void brickelpedia_button_lists_every_block_locked_collecting_or_complete_and_a_drag_scrolls_it()
    {
        menu_manager manager = A.blocks();

        A.press(A.open(0), "button_brickelpedia");

        Assert.Equal(16, manager.m_current_state);
        GameObject pedia = A.open(16);
        // One of the 61 blocks is discovered at the start: BASIC_BLUE, the only complete one.
        Assert.Equal("1 / 61", text(pedia, "discover_text"));
        Transform list = pedia.transform.FindChild("scroller");
        // The stub's enumeration walks a copy of the child list, so counting here is not disturbed
        // by changes to the children.
        Assert.Equal(61, list.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        // Each block state has its own look. A complete block shows its short name, a collecting
        // one shows "pieces/needed" under a black overlay, and a lost one hides its block and
        // shows a question mark.
        Assert.Equal(game_manager.locale.BLOCK_SHORT_NAMES[54], text(entry(B.BASIC_BLUE), "discover_text"));
        Assert.False(active(entry(B.BASIC_BLUE), "black_overlay"));
        Assert.Equal("0/1", text(entry(B.BASIC_RED), "discover_text"));
        Assert.True(active(entry(B.BASIC_RED), "black_overlay"));
        Assert.False(active(entry(B.SUMMER_GIRL), "block_1"));
        Assert.True(active(entry(B.SUMMER_GIRL), "question"));
        // The position is read right after the drag, with no frames run, and it must have moved at
        // least 4 units to the left.
        float x = list.position.x;
        A.drag(new Vector3(600, 500, 0), new Vector3(200, 500, 0));
        Assert.True(list.position.x <= x - 4f);
    }

    [Fact]
    public void choosing_a_complete_block_shows_its_name_description_and_big_block()
    {
        menu_manager manager = A.blocks();

        GameObject card = AvatarTests.card(B.BASIC_BLUE);

        Assert.Equal(constants.MENU_UNLOCK_POP_STATE, manager.m_current_state);
        Assert.Equal(game_manager.locale.BLOCK_NAMES[54], text(card, "description_box/text_name"));
        Assert.Equal(game_manager.locale.BLOCK_DESCRIPTIONS[54], text(card, "description_box/text_description"));
        // The big block on a complete card is built with that block's own parts, so its top index
        // is 54 as well.
        Assert.Equal(54, card.transform.FindChild("big_block").GetComponent<block_script>().m_block_class.m_top_index);
        Assert.False(active(card, "purchase_button"));
    }

    [Fact]
    public void a_collecting_block_shows_its_price_and_a_lost_one_a_hint()
    {
        A.blocks();

        GameObject collecting = card(B.BASIC_RED);
        // A collecting block is priced at 500 tokens, and its apply button (block_58) stays hidden
        // until it is complete.
        Assert.Equal("500", text(collecting, "purchase_button/price"));
        Assert.False(active(collecting, "block_58"));
        // Escape plus two frames closes the card, so the next entry() finds the brickelpedia list
        // again.
        EngineDriver.PressKey(KeyCode.Escape);
        EngineDriver.RunFrames(2);
        A.press(entry(B.SUMMER_GIRL));

        GameObject lost = A.open(17);
        Assert.Equal(game_manager.locale.LOST, text(lost, "description_box/text_name"));
        Assert.Equal(game_manager.locale.BLOCK_HINTS[3], text(lost, "description_box/text_description"));
        Assert.Null(lost.transform.FindChild("big_block"));
        Assert.True(active(lost, "hint_icon/location"));
        Assert.False(active(lost, "hint_icon/customize"));
    }

    [Fact]
    public void apply_wears_the_block_saves_it_with_its_checksum_and_closes_the_card()
    {
        menu_manager manager = A.blocks();
        // One piece completes BASIC_RED, which needs 1 ("0/1" above), so its card offers the apply
        // button.
        A.collect(B.BASIC_RED, 1);

        A.press(card(B.BASIC_RED), "block_58");

        Assert.Equal(16, manager.m_current_state);
        Assert.Null(A.open(17));
        Assert.Equal(58, data.avatar_block.m_mouth_index);
        Assert.Equal(58, PlayerPrefs.GetInt("avatar_eyes"));
        // Both this 5 * 58 + 5 = 295 and the editor test's 54 * 4 + 2 + 5 = 223 fit a sum of the
        // five part indices plus 5.
        Assert.Equal(5 * 58 + 5, PlayerPrefs.GetInt("avatar_base"));
    }

    [Fact]
    public void unlock_with_enough_tokens_buys_the_block_and_saves()
    {
        A.blocks();
        // 600 tokens against the 500 price leaves 100, which is checked both in memory and in
        // PlayerPrefs "tokens".
        data.token_wallet = 600;

        GameObject card = AvatarTests.card(B.BASIC_RED);
        A.press(card, "purchase_button");

        Assert.Equal(100, data.token_wallet);
        Assert.Equal(100, PlayerPrefs.GetInt("tokens"));
        Assert.True(data.unlocked_blocks[58]);
        Assert.Equal(1, data.collected_block_pieces[58]);
        // After a purchase the same card refreshes in place: it shows the real name and the apply
        // button.
        Assert.Equal(game_manager.locale.BLOCK_NAMES[58], text(card, "description_box/text_name"));
        Assert.True(active(card, "block_58"));
    }

    [Fact]
    public void unlock_with_too_few_tokens_opens_the_token_shop()
    {
        menu_manager manager = A.blocks();
        // One token short of the 500 price: the shop opens and neither the wallet nor the piece
        // count changes.
        data.token_wallet = 499;

        A.press(card(B.BASIC_RED), "purchase_button");

        Assert.Equal((int)constants.MENU_STATES.BUY_MORE_COINS, manager.m_current_state);
        Assert.Equal(499, data.token_wallet);
        Assert.Equal(0, data.collected_block_pieces[58]);
    }

    [Fact]
    public void brickelz_plays_an_ad_opens_the_chooser_where_a_tap_wears_a_block_and_back_reopens_the_profile()
    {
        A.blocks();
        // One video is available; pressing brickelz must use it up, and the check below sees none
        // left.
        VungleAd.TestMakeVideoAvailable();

        A.press(A.open(0), "button_brickelz");
        GameObject chooser = A.chooser();

        Assert.False(VungleAd.Instance().IsVideoAvailable());
        Assert.Equal(8, chooser.transform.FindChild("blocks").Cast<Transform>().Count(t => t.gameObject.activeSelf));
        A.press(chooser, "blocks/block_58");
        Assert.Equal(58, PlayerPrefs.GetInt("avatar_color"));
        A.press(chooser, "button_back");
        // Back leaves the chooser scene and loads "Blocks". The menu manager is looked up again
        // because it belongs to the newly loaded scene, which must open on the profile.
        Assert.Equal("Blocks", Application.loadedLevelName);
        menu_manager manager = A.scene(GameWorld.menu_prefabs);
        Assert.Equal(constants.MENU_PROFILE_STATE, manager.m_current_state);
        Assert.True(UnityEngine.Object.FindObjectOfType<skrim>().GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void brickelz_plays_no_ad_when_ads_are_removed()
    {
        A.blocks();
        VungleAd.TestMakeVideoAvailable();
        // With ads removed the scene changes straight away, and the video stays available.
        data.no_ads_enabled = true;

        A.press(A.open(0), "button_brickelz");

        Assert.Equal("brickel_chooser", Application.loadedLevelName);
        Assert.True(VungleAd.Instance().IsVideoAvailable());
    }

    /// <summary>Summer boy complete, fall boy collecting, red complete; the chooser scene with the editor shown.</summary>
    static GameObject editor()
    {
        A.blocks();
        // SUMMER_BOY and BASIC_RED become complete. FALL_BOY gets 5 pieces and stays collecting,
        // so its parts must not be offered.
        A.collect(B.SUMMER_BOY, 1);
        A.collect(B.FALL_BOY, 5);
        A.collect(B.BASIC_RED, 1);
        A.press(A.open(0), "button_brickelz");
        A.press(A.chooser(), "button_customize");
        return UnityEngine.Object.FindObjectOfType<menu_brickel_editor>().gameObject;
    }

    /// <summary>
    /// Read fresh on each use, so it always reflects the editor that exists at that moment.
    /// </summary>
    static block_manager.block_class look { get { return UnityEngine.Object.FindObjectOfType<menu_brickel_editor>().edited_block_stats; } }

    static string pieces(GameObject editor)
    {
        // Active children of "bits" in child order, joined by commas, for example
        // "block_2,block_54".
        return string.Join(",", editor.transform.FindChild("bits").Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.name));
    }

    [Fact]
    public void customize_opens_the_editor_and_saving_a_new_top_stores_the_avatar_and_reports_the_achievement()
    {
        GameObject editor = AvatarTests.editor();
        Social.localUser.Authenticate(ok => { });
        // State 0 in the chooser scene is the editor itself; later, 5 is the save question and 6
        // the erase question.
        Assert.Equal(0, A.manager.m_current_state);

        A.press(editor, "button_top");
        A.press(editor, "bits/block_2");
        Assert.Equal(2, editor.transform.FindChild("large_block").GetComponent<block_script>().m_block_class.m_top_index);
        A.press(editor, "button_save");
        Assert.Equal(5, A.manager.m_current_state);
        A.press(UnityEngine.Object.FindObjectOfType<menu_brickel_save>().gameObject, "button_accept");

        Assert.Equal(0, A.manager.m_current_state);
        Assert.Equal(2, PlayerPrefs.GetInt("avatar_top"));
        Assert.Equal(54 * 4 + 2 + 5, PlayerPrefs.GetInt("avatar_base"));
        // Saving a new look adds one increment step to the fashionista achievement. The local user
        // is authenticated at the start of the test, before the save.
        Assert.Equal(1, GooglePlayGames.PlayGamesPlatform.TestGetIncrementSteps(be_lookups.googleplay_achievements["ach_fashionista"]));
    }

    [Fact]
    public void the_editor_offers_parts_of_unlocked_complete_blocks_only()
    {
        GameObject editor = AvatarTests.editor();

        // The default tab offers parts only from the complete blocks 2 and 54. Red (58) appears
        // only once the colour tab is chosen, and the collecting FALL_BOY never appears.
        Assert.Equal("block_2,block_54", pieces(editor));
        A.press(editor, "button_color");
        Assert.Equal("block_2,block_54,block_58", pieces(editor));
    }

    [Fact]
    public void revert_returns_to_the_saved_avatar_and_randomize_picks_complete_blocks_colour_only_ones_for_the_colour()
    {
        GameObject editor = AvatarTests.editor();
        // On the default tab, a tap changes the eyes, so the eyes move from 54 to 2.
        A.press(editor, "bits/block_2");
        Assert.Equal(2, look.m_eyes_index);

        A.press(editor, "button_revert");
        Assert.Equal(54, look.m_eyes_index);
        // The choice is random, so it is repeated 20 times. The colour may come from any of 2, 54
        // and 58, but the other parts only from 2 and 54.
        for (int i = 0; i < 20; i++)
        {
            A.press(editor, "button_randomize");
            Assert.Contains(look.m_color_index, new[] { 2, 54, 58 });
            int[] parts = { look.m_top_index, look.m_eyes_index, look.m_mouth_index, look.m_bottom_index };
            Assert.All(parts, p => Assert.Contains(p, new[] { 2, 54 }));
        }
    }

    [Fact]
    public void erasing_returns_the_editor_to_the_saved_avatar()
    {
        GameObject editor = AvatarTests.editor();
        A.press(editor, "bits/block_2");

        A.press(editor, "button_erase");
        // Erasing first asks for confirmation (state 6). Accepting brings back the saved look in
        // the editor, and the stored avatar stays as it was.
        Assert.Equal(6, A.manager.m_current_state);
        A.press(UnityEngine.Object.FindObjectOfType<menu_brickel_erase>().gameObject, "button_accept");

        Assert.Equal(0, A.manager.m_current_state);
        Assert.Equal(54, look.m_eyes_index);
        Assert.Equal(54, data.avatar_block.m_eyes_index);
    }

    [Fact]
    public void back_from_the_save_question_returns_to_the_editor_without_saving()
    {
        GameObject editor = AvatarTests.editor();
        A.press(editor, "bits/block_2");
        A.press(editor, "button_save");

        // Back from the save question removes that dialog but keeps the editor. Nothing is saved,
        // so the stored eyes stay 54.
        A.press(UnityEngine.Object.FindObjectOfType<menu_brickel_save>().gameObject, "button_back");

        Assert.Equal(0, A.manager.m_current_state);
        Assert.Null(UnityEngine.Object.FindObjectOfType<menu_brickel_save>());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<menu_brickel_editor>());
        Assert.Equal(54, data.avatar_block.m_eyes_index);
    }

    [Fact]
    public void menu_scroller_and_scroller_keep_their_content_within_bounds()
    {
        GameWorld.reset();
        GameObject p = GameWorld.prefab("list");
        menu_scroller menu = GameWorld.add<menu_scroller>(p);
        menu.m_bottom_arrow = GameWorld.child(p, "arrow").transform;
        menu.m_bottom_object = GameWorld.child(p, "last").transform;
        // The bottom object sits 10 units below the list. With m_scrolling_distance 1, the
        // expected top position is 10 + 1 = 11.
        menu.m_bottom_object.localPosition = new Vector3(0, -10, 0);
        menu.m_scrolling_distance = 1;
        GameObject q = GameWorld.prefab("page");
        GameWorld.add<scroller>(q).m_scroll_distance = 3;
        Transform list = A.spawn(p), page = A.spawn(q);

        // An upward drag of 900 pixels, far beyond both limits; the 60 frames let both components
        // come to rest at their bounds.
        A.drag(new Vector3(300, 100, 0), new Vector3(300, 1000, 0));
        EngineDriver.RunFrames(60);
        Assert.Equal(11f, list.position.y, 3);
        Assert.Equal(0f, list.FindChild("arrow").position.y, 3);
        // The page stops at its m_scroll_distance of 3.
        Assert.Equal(3f, page.localPosition.y, 3);
        // Dragging back down past the start stops both at 0, their lower bound.
        A.drag(new Vector3(300, 1000, 0), new Vector3(300, 100, 0));
        EngineDriver.RunFrames(60);
        Assert.Equal(0f, list.position.y, 3);
        Assert.Equal(0f, page.localPosition.y, 3);
    }

    [Fact]
    public void a_touch_during_a_fling_stops_the_scroller_under_the_finger()
    {
        GameWorld.reset();
        GameObject q = GameWorld.prefab("page");
        GameWorld.add<scroller>(q).m_scroll_distance = 10;
        Transform page = A.spawn(q);
        A.drag(new Vector3(300, 100, 0), new Vector3(300, 400, 0));
        // Two frames into the fling, the page is still moving; y is taken as the reference point.
        EngineDriver.RunFrames(2);
        float y = page.localPosition.y;

        EngineDriver.PressMouse(new Vector3(300, 400, 0));
        EngineDriver.RunFrames(5);

        // y > 3 shows the fling had moved the page; the equality shows that the press held it
        // still for 5 frames.
        Assert.True(y > 3f);
        Assert.Equal(y, page.localPosition.y, 3);
    }

    [Fact]
    public void panning_follows_a_drag_within_a_quarter_of_its_area()
    {
        GameWorld.reset();
        GameObject p = GameWorld.prefab("map");
        BoxCollider2D area = GameWorld.add<BoxCollider2D>(GameWorld.child(p, "area"));
        area.size = new Vector2(8, 4);
        GameWorld.add<panning>(p).m_panning_area_collider = area;
        Transform map = A.spawn(p);
        // One frame is run before the drag starts.
        EngineDriver.RunFrames(1);

        A.drag(new Vector3(100, 500, 0), new Vector3(400, 300, 0));
        EngineDriver.RunFrames(30);

        // A quarter of the 8 by 4 area is 2 by 1. The 300-pixel right and 200-pixel down drag ends
        // clamped at (2, -1).
        Assert.Equal(new Vector3(2, -1, 0), map.localPosition);
    }

    static Touch finger(float x, float dx)
    {
        // One finger at height 500 moving dx pixels sideways in one 60th-second frame.
        return new Touch { position = new Vector2(x, 500), deltaPosition = new Vector2(dx, 0), deltaTime = 1 / 60f, phase = TouchPhase.Moved };
    }

    [Fact]
    public void a_two_finger_pinch_zooms_in_and_out()
    {
        GameWorld.reset();
        GameObject map = new GameObject("map");
        map.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        map.AddComponent<zoom_with_pinch>();

        // Fingers at 300 and 500 move apart by 10 each, and later together. The expected 0.5 to
        // 0.6 in 5 frames and 0.6 to 0.4 in 10 frames both fit 0.02 per frame.
        EngineDriver.SetTouches(finger(300, -10), finger(500, 10));
        EngineDriver.RunFrames(5);
        Assert.Equal(0.6f, map.transform.localScale.x, 3);
        EngineDriver.SetTouches(finger(300, 10), finger(500, -10));
        EngineDriver.RunFrames(10);
        Assert.Equal(0.4f, map.transform.localScale.y, 3);
    }
}
