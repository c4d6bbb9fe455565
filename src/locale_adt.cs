/*
 * Declares the set of every user-facing text the game reads, as abstract read-only properties that
 * a language subclass must supply. init_locale picks that subclass. Callers such as the results
 * screen read the strings through game_manager.locale and build labels by joining them with
 * numbers. Besides single strings, the contract includes string arrays, two-dimensional tables and
 * a mission-keyed dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

abstract public class locale_adt
{
	/// <summary>
	/// Factory for the active locale, returning one new instance per call.
	/// </summary>
	static public locale_adt init_locale()
	{
		// The language is fixed here instead of being read from the device, so the switch always
		// takes the English branch.
		SystemLanguage p_language = SystemLanguage.English;
		switch(p_language)
		{
		case SystemLanguage.English:
		// Any language without its own case falls through to English.
		default:
			return new locale_en();
		}
	}
	
    /// <summary>
    /// Every member from here on is abstract and get-only, so a subclass must implement all of them
    /// to compile.
    /// </summary>
    abstract public string  BRICKLEZ                        { get; }	
    abstract public string  RANKING                         { get; }
    abstract public string  CHALLENGES                      { get; }
    abstract public string  SHOP                            { get; }
    abstract public string  PLAY                            { get; }
    abstract public string  TOKEN                           { get; }
    abstract public string  THEME_PACKS                     { get; }
    abstract public string  SPECIAL_DEALS                   { get; }
    abstract public string  POWER_UPS                       { get; }
    abstract public string  ABOUT                           { get; }
    abstract public string  SETTINGS_CREDITS                { get; }
	abstract public string  SETTINGS						{ get; }
	abstract public string  PROFILE							{ get; }
    abstract public string  TUTORIAL                        { get; }
    abstract public string  SOUND                           { get; }
    abstract public string  STATISTICS                      { get; }
    abstract public string  RESTORE_PURCHASES               { get; }
    
    /// <summary>
    /// Labels for the pause and end-of-run buttons.
    /// </summary>
    abstract public string  MAIN_MENU_TEXT                  { get; }
    abstract public string  RESTART_TEXT                    { get; }
    abstract public string  CONTINUE_TEXT                   { get; }
    
    abstract public string  TUTORIAL_HEAD                   { get; }
    abstract public string  TUTORIAL_CONTENT				{ get; }
	abstract public string  BEST_SCORE						{ get; }
	abstract public string  CUSTOMIZE						{ get; }
	abstract public string  LANGUAGE						{ get; }
	abstract public string  FACEBOOK						{ get; }
	abstract public string  GOOGLE_PLAY						{ get; }
	abstract public string  MAX								{ get; }
	/// <summary>
	/// Status texts for the purchase flow. The doubler and no-ads variants let the message name the
	/// item being bought.
	/// </summary>
	abstract public string  PURCHASE_PURCHASING				{ get; }
	abstract public string  PURCHASE_PURCHASING_DOUBLER		{ get; }
	abstract public string  PURCHASE_PURCHASING_NO_ADS		{ get; }
	abstract public string  PURCHASE_ERROR					{ get; }
	abstract public string  TOKEN_DOUBLER					{ get; }
	abstract public string  TOKEN_DOUBLER_DESC				{ get; }
	abstract public string  SAVE							{ get; }
	abstract public string  ERASE							{ get; }
	abstract public string  SAVE_YOUR_BRICKEL				{ get; }
	abstract public string  START_OVER						{ get; }
    
    abstract public string  BRICKELPEDIA                    { get; }
    abstract public string  LOST                            { get; }
    abstract public string  DISCOVERED                      { get; }
    
    abstract public string  TOKENS_TO_UNLOCK                { get; }
    abstract public string  BUY_MORE_TOKENS_DESCRIPTION     { get; }
    abstract public string  BUY_MORE_TOKENS_TITLE           { get; }
    
    /// <summary>
    /// The daily reward message comes in two parts so that a caller can place other content between
    /// them.
    /// </summary>
    abstract public string  DAILY_REWARD_MESSAGE_P1         { get; }
    abstract public string  DAILY_REWARD_MESSAGE_P2         { get; }
	abstract public string 	DAILY_REWARD_WIN_MESSAGE		{ get; }
	abstract public string 	DAILY_REWARD_LOS_MESSAGE		{ get; }
    
    /// <summary>
    /// Texts for reminders sent 12 and 24 hours later.
    /// </summary>
    abstract public string  REMINDER_12_HR                  { get; }
    abstract public string  REMINDER_24_HR                  { get; }
    
    /// <summary>
    /// Dialog titles and messages for connecting, connection errors, logging in and logging out.
    /// </summary>
    abstract public string  CONNECTING_TITLE                { get; }
    abstract public string  PLEASE_WAIT                     { get; }
    abstract public string  CONNECTING_ERROR_TITLE          { get; }
    abstract public string  CONNECTING_ERROR_GENERIC        { get; }
    abstract public string  CONNECTING_ERROR_AUTH           { get; }
    
    abstract public string  CONNECTED_TITLE                 { get; }
    abstract public string  CONNECTED_MESSAGE               { get; }
    
    abstract public string  LOGOUT_ERROR_TITLE              { get; }
    abstract public string  LOGOUT_ERROR_GENERIC            { get; }
    
    abstract public string  LOGOUT_TITLE                    { get; }
    abstract public string  LOGOUT_MESSAGE                  { get; }

    /// <summary>
    /// The results screen puts the highest height straight after these, with no separator, so any
    /// spacing has to be inside the string.
    /// </summary>
    abstract public string  RESULTS_HIGHSCORE_TEXT          { get; }
    abstract public string  RESULTS_NEW_HIGHSCORE_TEXT      { get; }

    abstract public string  RESTORE_SUCCESS                 { get; }
    abstract public string  RESTORE_NONE                    { get; }
    abstract public string  RESTORE_FAIL                    { get; }
    
    abstract public string  SLOW_GEL                        { get; }
    abstract public string  STICKY_GEL                      { get; }
    abstract public string  RESTORE_GEL                     { get; }
    abstract public string  BOUNCE_GEL                      { get; }
    abstract public string  MONEY_GEL                       { get; }

    abstract public string  HEAD_START                      { get; }
    abstract public string  REWIND                          { get; }
	abstract public string  GAUGE_REDUCTION					{ get; }
	abstract public string  GAUGE_REDUCTION_DESCRIPTION		{ get; }

    /// <summary>
    /// A two-dimensional table whose layout is set by the subclass and whatever reads it.
    /// </summary>
    abstract public string[,]   POWERUP_DESCRIPTION         { get; }
    
    abstract public string  BANNER_TEXT                     { get; }
    abstract public string  START_TEXT                      { get; }
    abstract public string  SCORE_TEXT                      { get; }       
    abstract public string  BANNER_TEXT_UNLOCK_BLOCK        { get; }
    abstract public string  BANNER_TEXT_DISCOVERED_BLOCK    { get; }
    
    abstract public string  BOUNCE_TEXT                     { get; }
    abstract public string  SLOW_TEXT                       { get; }
    abstract public string  EXTEND_TEXT                     { get; }       
    abstract public string  STICKY_TEXT                     { get; }       
    abstract public string  HIGHSCORE_TEXT                  { get; }
    
    abstract public string  RESULTS_FINAL_HEIGHT            { get; }
    /// <summary>
    /// The results screen adds the token count straight after this during the count-up, and " 00"
    /// before it starts.
    /// </summary>
    abstract public string  RESULTS_EARNED                  { get; }
    abstract public string  RESULTS_BEST_HEIGHT             { get; }
    abstract public string  RESULTS_BEST_STREAK             { get; }
    abstract public string  RESULTS_BEST_TIME               { get; }
    abstract public string  RESULTS_NEW_HIGH                { get; }
    abstract public string  RESULTS_NEW_UNCLOCK             { get; }
// -- String Arrays --     


    abstract public string[]    TUTORIAL_TEXT               { get; }
    /// <summary>
    /// Each array is read as a list of entries, such as pages or lines, whose length the subclass
    /// decides.
    /// </summary>
    abstract public string[]    HOW_TO_PLAY_TEXT            { get; }
    abstract public string[]    CREDITS                     { get; }
    abstract public string[]    STATISTICS_TEXT             { get; }
    /// <summary>
    /// Gives each mission id an array of description strings, so a subclass needs an entry for each
    /// id that gets displayed.
    /// </summary>
    abstract public Dictionary<mission_manager.mission_ids,string[]>  MISSION_DESCRIPTION              { get; }
    /// <summary>
    /// Holds theme headers and bodies in a single two-dimensional table.
    /// </summary>
    abstract public string[,]   THEME_TEXT_HEADER_AND_BODY  { get; }
    /// <summary>
    /// The block arrays are separate lists covering names, short names, descriptions and hints.
    /// </summary>
    abstract public string[]    BLOCK_NAMES                 { get; }
    abstract public string[]    BLOCK_SHORT_NAMES           { get; }
    abstract public string[]    BLOCK_DESCRIPTIONS          { get; }
    abstract public string[]    BLOCK_HINTS                 { get; }
    


// -- Facebook --
    abstract public string  FB_LEVEL_RESULT_POST_DESC       { get; }
    /// <summary>
    /// Texts for social sharing posts, including the link caption, name, image and target.
    /// </summary>
    abstract public string  FB_LEVEL_RESULT_HIGHSCORE_DESC  { get; }
    abstract public string  FB_LINK_CAPTION                 { get; }
    abstract public string  FB_LINK_NAME                    { get; }
    abstract public string  FB_LINK_IMAGE                   { get; }    
    abstract public string  FB_LINK_URL                     { get; }        
}
