/*
 * Drives the shop, restore-purchase and theme-map menus end to end on the scene ShopWorld builds,
 * tapping buttons by name and checking the menu state, game_data, PlayerPrefs and the texts shown.
 * Every test first sets the wallet and any other game_data, and may edit prefabs in an arrange
 * step, before the menu it needs is opened through scene, shop_with or map_with. Paid store items
 * go through Unibiller's test hooks: TestPay marks an item as paid before its button is tapped,
 * and TestSetOwned marks it as owned before a restore. billing_not_ready reruns the IAP set-up in
 * a failed state, so the purchase or restore that follows is refused.
 */
using UnityEngine;
using Xunit;
using static ShopWorld;

public class ShopTests
{
    /// <summary>
    /// The enum values are cast to int so they compare with manager.m_current_state, like the int
    /// constants MENU_MAIN_MENU_STATE and MENU_MAP_STATE.
    /// </summary>
    const int SHOP = (int)constants.MENU_STATES.SHOP, BUY_COINS = (int)constants.MENU_STATES.BUY_MORE_COINS;
    /// <summary>
    /// The store id paid with TestPay before tapping button_tokens, the button ShopWorld sets to
    /// add 250 tokens.
    /// </summary>
    const string TOKENS_250 = "com.miriria.brickelz.tokens_250";

    // Job 1: open the shop from the main menu, close it again.
    [Fact]
    public void the_shop_button_opens_the_shop_and_close_pops_it()
    {
        // Only the main menu is on top here; nothing in the wallet is set.
        menu_manager manager = scene();

        tap("button_shop");
        Assert.Equal(SHOP, manager.m_current_state);

        tap("button_menu_close");
        Assert.Equal(constants.MENU_MAIN_MENU_STATE, manager.m_current_state);
        // GameObject.Find returns only active objects, so null means the shop's clone is no longer
        // live after close.
        Assert.Null(GameObject.Find("menu_SHOP(Clone)"));
    }

    [Fact]
    public void the_shop_tabs_switch_panels_and_the_themes_tab_opens_the_map()
    {
        menu_manager manager = shop_with(0);

        // The two tabs move the shared "shops" parent: x -20 for power-ups, x 0 for tokens, and
        // the state stays SHOP.
        tap("button_shop_powerups");
        Assert.Equal(-20f, shops_x);
        tap("button_shop_tokens");
        Assert.Equal(0f, shops_x);
        Assert.Equal(SHOP, manager.m_current_state);

        // Unlike the other tabs, the themes tab changes the menu state to the map instead of
        // moving a panel.
        tap("button_shop_themes");
        Assert.Equal(constants.MENU_MAP_STATE, manager.m_current_state);
    }

    // Job 2: a paid token pack goes through iap_manager and Unibill into the wallet.
    [Fact]
    public void a_paid_token_pack_adds_the_tokens_and_saves()
    {
        shop_with(100);
        // Paying before the tap lets the purchase it starts succeed: 100 + 250 = 350.
        Unibiller.TestPay(TOKENS_250);

        tap("button_tokens");

        Assert.Equal(350, data.token_wallet);
        // The new wallet is also saved under the "tokens" key, and the dialog is gone with the
        // shops back at x 0.
        Assert.Equal(350, PlayerPrefs.GetInt("tokens"));
        Assert.Null(GameObject.Find("purchase_dialog"));
        Assert.Equal(0f, shops_x);
    }

    [Fact]
    public void an_unpaid_purchase_shows_the_error_and_accept_puts_the_shop_back()
    {
        shop_with(100);

        // Nothing was paid, so the purchase fails: the dialog's "text" child shows PURCHASE_ERROR
        // and the shops sit at x 99 while it is up.
        tap("button_tokens");
        Assert.Equal(game_manager.locale.PURCHASE_ERROR, text_of("purchase_dialog", "text").text);
        Assert.Equal(99f, shops_x);

        // error_accept sends "accept_error" (set in ShopWorld), which hides the dialog and puts
        // the shops back at x 0; the wallet keeps its 100.
        tap("error_accept");
        Assert.Null(GameObject.Find("purchase_dialog"));
        Assert.Equal(0f, shops_x);
        Assert.Equal(100, data.token_wallet);
    }

    [Fact]
    public void billing_not_ready_refuses_even_a_paid_purchase()
    {
        shop_with(100);
        // The item is still paid below, so the refusal comes from billing alone.
        billing_not_ready();
        Unibiller.TestPay(TOKENS_250);

        tap("button_tokens");

        Assert.Equal(game_manager.locale.PURCHASE_ERROR, text_of("purchase_dialog", "text").text);
        Assert.Equal(100, data.token_wallet);
    }

    /// <summary>
    /// Each row gives the shop button, the store id paid for it, and the PlayerPrefs key it sets to
    /// 1; the matching game_data flag is chosen by key on the Assert.True line.
    /// </summary>
    [Theory]
    [InlineData("button_doubler", "com.miriria.brickelz.token_double", "token_doubler_enabled")]
    [InlineData("button_ads", "com.miriria.brickelz.disableads", "no_ads_enabled")]
    public void a_paid_one_time_item_turns_on_saves_and_removes_its_button(string button, string item, string key)
    {
        shop_with(0);
        Unibiller.TestPay(item);

        tap(button);

        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.True(key == "no_ads_enabled" ? data.no_ads_enabled : data.token_doubler_enabled);
        // Once bought, the button is no longer live in the shop.
        Assert.Null(GameObject.Find(button));
    }

    [Fact]
    public void pack_texts_keep_the_scene_price_when_the_store_has_none_and_follow_the_b_build_table()
    {
        shop_with(0);

        // The store gives no price, so "$0.99" set by ShopWorld stays; button_tokens_550 instead
        // shows x600 and $1.99 in place of the 550 and "$2.99" ShopWorld gave it.
        Assert.Equal("$0.99", text_of("button_tokens", "price").text);
        Assert.Equal("x600", text_of("button_tokens_550", "text").text);
        Assert.Equal("$1.99", text_of("button_tokens_550", "price").text);
    }

    // Job 3: restore purchases from the main menu.
    [Fact]
    public void a_restore_with_nothing_owned_says_so_and_accept_closes_it()
    {
        menu_manager manager = scene();
        tap("button_restore_purchases");
        Assert.Equal(constants.MENU_RESTORE_PURCHASES, manager.m_current_state);

        // The first accept tap runs the restore and writes its result into the same button's
        // "text" child; the second tap closes the dialog.
        tap("button_restore_accept");
        Assert.Equal(game_manager.locale.RESTORE_NONE, text_of("button_restore_accept", "text").text);

        tap("button_restore_accept");
        Assert.Equal(constants.MENU_MAIN_MENU_STATE, manager.m_current_state);
    }

    [Theory]
    [InlineData("com.miriria.brickelz.token_double", "token_doubler_enabled")]
    [InlineData("com.miriria.brickelz.disableads", "no_ads_enabled")]
    public void a_restore_of_an_owned_item_turns_it_back_on(string item, string key)
    {
        scene();
        // Marks the item as owned with quantity 1 before the restore looks it up.
        Unibiller.TestSetOwned(item, 1);
        tap("button_restore_purchases");

        tap("button_restore_accept");

        Assert.Equal(game_manager.locale.RESTORE_SUCCESS, text_of("button_restore_accept", "text").text);
        Assert.True(key == "no_ads_enabled" ? data.no_ads_enabled : data.token_doubler_enabled);
        Assert.Equal(1, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void a_restore_with_billing_not_ready_fails()
    {
        scene();
        // Billing fails before the owned item is set, so the restore shows RESTORE_FAIL and the
        // doubler stays off.
        billing_not_ready();
        Unibiller.TestSetOwned("com.miriria.brickelz.token_double", 1);
        tap("button_restore_purchases");

        tap("button_restore_accept");

        Assert.Equal(game_manager.locale.RESTORE_FAIL, text_of("button_restore_accept", "text").text);
        Assert.False(data.token_doubler_enabled);
    }

    // Job 4: a gel level bought with tokens.
    [Fact]
    public void a_gel_level_bought_with_tokens_lowers_the_wallet_and_saves()
    {
        // 1000 tokens exactly buy the first REBOUND gel level: wallet 0, level 1 saved under
        // "bounce_level", and the button then shows 2/4 and the next cost, 2500.
        shop_with(1000);

        tap("button_gel");

        Assert.Equal(0, data.token_wallet);
        Assert.Equal(1, data.powerup_levels[(int)constants.power_ups.REBOUND]);
        Assert.Equal(1, PlayerPrefs.GetInt("bounce_level"));
        Assert.Equal("2/4", text_of("button_gel", "amount").text);
        Assert.Equal("2500", text_of("button_gel", "cost").text);
    }

    [Fact]
    public void a_power_up_pack_bought_with_tokens_adds_the_pack_to_the_stock()
    {
        shop_with(1000);
        // The stock is read first because it need not start at 0; the pack adds the m_amount of 5
        // ShopWorld sets.
        int stock = data.amount_of_head_start;

        tap("button_pack");

        Assert.Equal(0, data.token_wallet);
        Assert.Equal(stock + 5, data.amount_of_head_start);
        Assert.Equal(stock + 5, PlayerPrefs.GetInt("head_start"));
    }

    [Fact]
    public void a_pack_of_a_power_up_whose_gel_is_at_level_3_is_still_sold()
    {
        // arrange runs before the shop opens, so these prefab edits reach the opened shop:
        // button_pack now sells REBOUND packs while the REBOUND gel is at level 3.
        shop_with(10000, () =>
        {
            data.powerup_levels[(int)constants.power_ups.REBOUND] = 3;
            GameWorld.menu_prefabs[SHOP].transform.FindChild("board/button_pack").GetComponent<button_shop_acquire_or_level_powerups>().m_powerup_type = constants.power_ups.REBOUND;
        });

        tap("button_pack");

        // The pack is still charged 1000 (10000 → 9000) and the gel level stays 3.
        Assert.Equal(9000, data.token_wallet);
        Assert.Equal(3, data.powerup_levels[(int)constants.power_ups.REBOUND]);
    }

    [Fact]
    public void too_few_tokens_for_a_gel_level_pushes_the_buy_tokens_popup()
    {
        // 999 is one short of the 1000 a first gel level costs, so the buy-tokens popup is pushed
        // and nothing is charged or raised.
        menu_manager manager = shop_with(999);

        tap("button_gel");

        Assert.Equal(BUY_COINS, manager.m_current_state);
        Assert.Equal(999, data.token_wallet);
        Assert.Equal(0, data.powerup_levels[(int)constants.power_ups.REBOUND]);
    }

    [Fact]
    public void a_gel_at_level_3_is_not_raised_or_charged()
    {
        // At level 3 the tap charges nothing and the cost text reads "Maxed".
        shop_with(10000, () => data.powerup_levels[(int)constants.power_ups.REBOUND] = 3);

        tap("button_gel");

        Assert.Equal(3, data.powerup_levels[(int)constants.power_ups.REBOUND]);
        Assert.Equal(10000, data.token_wallet);
        Assert.Equal("Maxed", text_of("button_gel", "cost").text);
    }

    // Job 5: a gauge reduction confirmed in the power-up dialogue box.
    [Fact]
    public void a_confirmed_gauge_reduction_takes_the_price_and_one_gauge()
    {
        shop_with(4000);

        // The tap opens the dialogue box with the price of going from 5 gauges to 4;
        // button_box_buy confirms it, and 4000 − 4000 leaves 0.
        tap("button_gauge");
        Assert.Equal("4000", text_of("dialogue_box", "price").text);
        tap("button_box_buy");

        Assert.Equal(4, data.number_of_gauges);
        Assert.Equal(0, data.token_wallet);
        Assert.Equal(4, PlayerPrefs.GetInt("number_of_gauges"));
    }

    [Fact]
    public void too_few_tokens_for_a_gauge_reduction_pushes_the_buy_tokens_popup()
    {
        // 3999, one short of 4000, pushes the popup and the gauges stay at 5.
        menu_manager manager = shop_with(3999);

        tap("button_gauge");

        Assert.Equal(BUY_COINS, manager.m_current_state);
        Assert.Equal(5, data.number_of_gauges);
    }

    [Fact]
    public void gauges_stop_at_3()
    {
        // From 4 gauges the step to 3 costs 6500, so 20000 − 6500 remains and the amount text
        // shows MAX.
        menu_manager manager = shop_with(20000, () => data.number_of_gauges = 4);
        tap("button_gauge");
        tap("button_box_buy");
        Assert.Equal(3, data.number_of_gauges);
        Assert.Equal(20000 - 6500, data.token_wallet);
        Assert.Equal(game_manager.locale.MAX, text_of("button_gauge", "amount").text);

        // At 3 gauges a further tap leaves the board at x 0 and the state at SHOP.
        tap("button_gauge");

        Assert.Equal(0f, GameObject.Find("board").transform.localPosition.x);
        Assert.Equal(SHOP, manager.m_current_state);
    }

    // Job 6: a theme bought on the map with tokens, at the price the map shows.
    [Fact]
    public void a_theme_bought_on_the_map_is_charged_owned_and_played()
    {
        // map_with gives the theme button BEACH and opens the map; the price on the button, 1500,
        // matches the dialog's, and 2000 − 1500 leaves 500.
        menu_manager manager = map_with(2000, constants.THEMES.BEACH);
        Assert.Equal("1500", text_of("button_theme", "coin_text").text);

        tap("button_theme");
        Assert.Equal("1500", text_of("dialog", "cost").text);
        tap("button_buy_theme");

        Assert.Equal(500, data.token_wallet);
        Assert.True(data.is_theme_owned(constants.THEMES.BEACH));
        Assert.Equal((int)constants.THEMES.BEACH, data.current_theme);
        // A bought theme is also made current and the round starts.
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, manager.m_current_state);
    }

    [Fact]
    public void an_owned_theme_shows_as_owned_and_plays_without_charge()
    {
        // FARM is added to purchased_themes before the shop opens, so its button hides the coin,
        // the dialog reads "PLAY" and the wallet keeps 2000.
        menu_manager manager = map_with(2000, constants.THEMES.FARM, () => data.purchased_themes.Add((int)constants.THEMES.FARM));
        Assert.False(GameObject.Find("button_theme").transform.FindChild("coin").gameObject.activeSelf);

        tap("button_theme");
        Assert.Equal("PLAY", text_of("dialog", "cost").text);
        tap("button_buy_theme");

        Assert.Equal(2000, data.token_wallet);
        Assert.Equal((int)constants.THEMES.FARM, data.current_theme);
        Assert.Equal(constants.MENU_MAIN_GAMEPLAY, manager.m_current_state);
    }

    [Fact]
    public void too_few_tokens_for_a_theme_pushes_the_buy_tokens_popup()
    {
        // 1499 is one short of BEACH's 1500: the popup is pushed, nothing is charged and the theme
        // stays unowned.
        menu_manager manager = map_with(1499, constants.THEMES.BEACH);

        tap("button_theme");
        tap("button_buy_theme");

        Assert.Equal(BUY_COINS, manager.m_current_state);
        Assert.Equal(1499, data.token_wallet);
        Assert.False(data.is_theme_owned(constants.THEMES.BEACH));
    }
}
