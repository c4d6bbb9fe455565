// Set-up of the shop tests: the buttons and dialogs the Blocks scene's menu prefabs hold for the
// shop (14), restore (8) and map (12) states, with the fields the inspector would set.
using System.Collections.Generic;
using UnityEngine;

public static class ShopWorld
{
    /// <summary>
    /// Points at the theme button on the map prefab, not at an opened copy; map_with sets its theme
    /// before the map opens, so the opened copy carries that theme.
    /// </summary>
    public static button_theme_changer theme_button;

    /// <summary>A button child at local (x, y), so that no two buttons of a menu overlap.</summary>
    public static T button<T>(GameObject parent, string name, float x, float y = 0f) where T : button, new()
    {
        // Callers give every button under one parent its own x (and y where needed) so that taps
        // land on one button only.
        return MenuWorld.button<T>(parent, name, x, y);
    }

    /// <summary>
    /// Adds a named child carrying a TextMesh; tests read these children through text_of.
    /// </summary>
    public static TextMesh text(GameObject parent, string name) { return GameWorld.child(parent, name).AddComponent<TextMesh>(); }

    /// <summary>
    /// Deactivates the object and returns it, so a hidden child can be made and used in one
    /// expression.
    /// </summary>
    static GameObject off(GameObject go) { go.SetActive(false); return go; }

    /// <summary>
    /// Builds a token purchase button under the menu's "shops" child with its own "price" text, and
    /// points it at the menu's "purchase_dialog", "error_accept", "sandbox_text", "shops" and "hud"
    /// children, which the purchase tests find by name.
    /// </summary>
    static button_purchase_token purchase(GameObject menu, string name, float x, int tokens, string price)
    {
        button_purchase_token b = button<button_purchase_token>(GameWorld.child(menu, "shops"), name, x);
        b.tokens_to_add = tokens;
        b.m_price_text = text(b.gameObject, "price");
        b.m_price_text.text = price;
        b.m_purchase_dialog = GameWorld.child(menu, "purchase_dialog");
        b.m_error_accept_button = GameWorld.child(menu, "error_accept");
        b.m_sandbox_text = GameWorld.child(menu, "sandbox_text");
        b.m_shop_parent = GameWorld.child(menu, "shops");
        b.m_hud = GameWorld.child(menu, "hud");
        return b;
    }

    /// <summary>
    /// Builds a power-up button under "board"; gel buttons raise a level and the rest sell packs,
    /// since m_is_power_up is set as the opposite of the gel flag.
    /// </summary>
    static button_shop_acquire_or_level_powerups powerup(GameObject menu, string name, float x, constants.power_ups type, bool gel)
    {
        button_shop_acquire_or_level_powerups b = button<button_shop_acquire_or_level_powerups>(GameWorld.child(menu, "board"), name, x);
        b.m_powerup_type = type;
        b.m_is_power_up_gell = gel;
        b.m_is_power_up = !gel;
        // The pack size the pack test expects to see added to the stock.
        b.m_amount = 5;
        b.m_text_amount = text(b.gameObject, "amount");
        b.m_text_cost = text(b.gameObject, "cost");
        b.m_powerup_sprites = new List<SpriteRenderer>();
        // GetComponent only finds the box if shop has already added power_up_dialogue_box to
        // "dialogue_box", which it does before calling powerup.
        b.m_confirmation_box_script = GameWorld.child(menu, "dialogue_box").GetComponent<power_up_dialogue_box>();
        return b;
    }

    static void shop(GameObject menu)
    {
        // The four tabs sit in a row at y 3; the tokens and power-ups tabs both move the same
        // "shops" transform, which shops_x reads.
        button<button_shop_tokens>(menu, "button_shop_tokens", -3f, 3f).m_shops_parent = GameWorld.child(menu, "shops").transform;
        button<button_shop_powerups>(menu, "button_shop_powerups", -1.5f, 3f).m_shops_parent = GameWorld.child(menu, "shops").transform;
        button<button_shop_themes>(menu, "button_shop_themes", 0f, 3f);
        button<button_menu_close>(menu, "button_menu_close", 1.5f, 3f);

        // The purchase dialog and error_accept start hidden; the dialog's "text" child is where
        // PURCHASE_ERROR appears.
        text(off(GameWorld.child(menu, "purchase_dialog")), "text");
        off(button<button>(menu, "error_accept", 3f, -6f).gameObject).GetComponent<button>().m_message = "accept_error";
        // Four purchase buttons at x −3, −1.5, 0 and 1.5; the doubler alone gets an extra
        // "doubler_text" child.
        purchase(menu, "button_tokens", -3f, 250, "$0.99");
        purchase(menu, "button_tokens_550", -1.5f, 550, "$2.99");
        text(purchase(menu, "button_doubler", 0f, -1, "$1.99").gameObject, "doubler_text");
        purchase(menu, "button_ads", 1.5f, 0, "$0.99");

        // The shared confirmation box used by both power-up buttons and the gauge button.
        GameObject box_object = GameWorld.child(menu, "dialogue_box");
        box_object.transform.localPosition = new Vector3(0f, -4f, -3f);
        power_up_dialogue_box box = box_object.AddComponent<power_up_dialogue_box>();
        box.m_scrolling_script = GameWorld.child(menu, "scroll").AddComponent<scroller>();
        box.m_shop_board = GameWorld.child(menu, "board").transform;
        box.m_hud = GameWorld.child(menu, "hud").transform;
        box.m_text_title = text(box_object, "title");
        box.m_text_token_price = text(box_object, "price");
        box.m_text_description = text(box_object, "description");
        box.m_powerup_sprite_render = GameWorld.child(box_object, "sprite").AddComponent<SpriteRenderer>();
        // The confirm button the gauge tests tap as "button_box_buy".
        box.m_button_on_box_purchase = button<button>(box_object, "button_box_buy", 3f);

        // The gauge cap test checks that this board's x is still 0 after a tap at the cap.
        GameWorld.child(menu, "board").transform.localPosition = new Vector3(0f, -2f, 0f);
        powerup(menu, "button_gel", -3f, constants.power_ups.REBOUND, true);
        powerup(menu, "button_pack", -1.5f, constants.power_ups.HEAD_START, false);
        // The gauge button is made by hand rather than through powerup, with an "amount" text that
        // shows MAX at the cap.
        button_gauge_reduction_purchase gauge = button<button_gauge_reduction_purchase>(GameWorld.child(menu, "board"), "button_gauge", 0f);
        gauge.m_confirmation_box_script = box;
        gauge.m_text_amount = text(gauge.gameObject, "amount");
        gauge.m_sprite_rend = gauge.gameObject.AddComponent<SpriteRenderer>();
    }

    static void map(GameObject menu)
    {
        GameObject dialog_object = GameWorld.child(menu, "dialog");
        dialog_object.transform.localPosition = new Vector3(99f, 0f, -1f);
        dialog_buy_theme dialog = dialog_object.AddComponent<dialog_buy_theme>();
        dialog.m_title = text(dialog_object, "title");
        dialog.m_description = text(dialog_object, "description");
        dialog.m_theme_sprite = GameWorld.child(dialog_object, "theme").AddComponent<SpriteRenderer>();
        dialog.m_token_sprite = GameWorld.child(dialog_object, "token").AddComponent<SpriteRenderer>();
        dialog.m_token_cost = text(dialog_object, "cost");
        // The three block slots start hidden, and each of the locked, fade and question fields
        // shares one child across all three slots.
        dialog.block_script_1 = off(GameWorld.child(dialog_object, "block_1")).AddComponent<block_script>();
        dialog.block_script_2 = off(GameWorld.child(dialog_object, "block_2")).AddComponent<block_script>();
        dialog.block_script_3 = off(GameWorld.child(dialog_object, "block_3")).AddComponent<block_script>();
        dialog.m_locked_block_1 = dialog.m_locked_block_2 = dialog.m_locked_block_3 = GameWorld.child(dialog_object, "locked");
        dialog.m_fade_cover_1 = dialog.m_fade_cover_2 = dialog.m_fade_cover_3 = GameWorld.child(dialog_object, "fade");
        dialog.m_question_1 = dialog.m_question_2 = dialog.m_question_3 = GameWorld.child(dialog_object, "question");
        dialog.m_buttons_tranny = GameWorld.child(menu, "buttons").transform;
        // The buy button sends "buy_theme_button_event" to the dialog object; the theme tests tap
        // it after opening the dialog.
        button buy = button<button>(dialog_object, "button_buy_theme", 2f, -2f);
        buy.m_message = "buy_theme_button_event";
        buy.m_target = dialog_object;

        // The theme button's "coin" and "coin_text" children are what the owned and unowned theme
        // tests read.
        theme_button = button<button_theme_changer>(GameWorld.child(menu, "buttons"), "button_theme", -2f);
        theme_button.gameObject.AddComponent<SpriteRenderer>();
        theme_button.m_coin_image = GameWorld.child(theme_button.gameObject, "coin").AddComponent<SpriteRenderer>();
        theme_button.m_coin_text = text(theme_button.gameObject, "coin_text");
        theme_button.m_theme_image = GameWorld.child(theme_button.gameObject, "image").AddComponent<SpriteRenderer>();
        theme_button.dialog_buy_theme_script = dialog;
    }

    /// <summary>The Blocks scene with the shop, restore, map and gameplay prefabs filled in.</summary>
    public static menu_manager scene()
    {
        // Index 0 is the prefab the shop and restore buttons go on, so they can be tapped from the
        // main menu; the shop, restore and map prefabs are picked by their state numbers.
        return GameWorld.blocks_scene(prefabs =>
        {
            button<button_shop>(prefabs[0], "button_shop", -2f);
            button<button_restore_purchases>(prefabs[0], "button_restore_purchases", 2f);
            shop(prefabs[(int)constants.MENU_STATES.SHOP]);
            // The restore dialog's accept button writes its RESTORE_* result into its "text"
            // child.
            button_restore_accept accept = button<button_restore_accept>(prefabs[constants.MENU_RESTORE_PURCHASES], "button_restore_accept", 0f);
            accept.main_text = GameWorld.child(accept.gameObject, "text");
            accept.main_text.AddComponent<TextMesh>();
            accept.button_cancel = GameWorld.child(accept.gameObject, "button_cancel");
            map(prefabs[constants.MENU_MAP_STATE]);
            // The gameplay prefab gets bare children with these names, for the round a bought or
            // owned theme starts.
            foreach (string part in new[] { "hud", "stack", "count_down_animation", "continue_message", "continue_message_video" })
                GameWorld.child(prefabs[constants.MENU_MAIN_GAMEPLAY], part);
        });
    }

    /// <summary>The scene with the wallet set (and arrange run) before the shop button is tapped.</summary>
    public static menu_manager shop_with(int tokens, System.Action arrange = null)
    {
        menu_manager manager = scene();
        // The wallet and arrange are applied before the shop button is tapped, so the opened shop
        // and any prefab edits already reflect them.
        data.token_wallet = tokens;
        if (arrange != null) arrange();
        tap("button_shop");
        return manager;
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so this throws a NullReferenceException when no
    /// live "shops" object exists.
    /// </summary>
    public static float shops_x { get { return GameObject.Find("shops").transform.localPosition.x; } }

    /// <summary>Billing comes up not ready: init's iap set-up run again with Initialise reporting CRITICAL_ERROR.</summary>
    public static void billing_not_ready()
    {
        // The result has to be set before init_iap_manager runs again, so that the rerun sees
        // CRITICAL_ERROR.
        Unibiller.TestSetInitialiseResult(UnibillState.CRITICAL_ERROR);
        game_manager.init_iap_manager();
    }

    /// <summary>The map opened from the shop's themes tab, its theme button set to theme.</summary>
    public static menu_manager map_with(int tokens, constants.THEMES theme, System.Action arrange = null)
    {
        // The theme is set after the shop opens but before the themes tab opens the map, so the
        // map is built with it.
        menu_manager manager = shop_with(tokens, arrange);
        theme_button.m_theme = theme;
        tap("button_shop_themes");
        return manager;
    }

    /// <summary>Taps the live object of that name through button_manager and waits out the press animation.</summary>
    public static void tap(string name) { MenuWorld.tap(name); }

    /// <summary>
    /// Finds the live object, then the named child under it; it throws when either is missing.
    /// </summary>
    public static TextMesh text_of(string name, string child) { return GameObject.Find(name).transform.FindChild(child).GetComponent<TextMesh>(); }

    /// <summary>
    /// The game_data held by game_manager, so writes here change the running game directly.
    /// </summary>
    public static game_data data { get { return game_manager.game_data_stored; } }
}
