/*
 * Holds compile-time string constants naming seventeen achievements and one leaderboard, so other
 * code can refer to each by a readable name instead of repeating the raw identifier string.
 */
using UnityEngine;

/// <summary>
/// These are const rather than static readonly fields, so any code that uses them compiles the
/// string value in directly, and changing a value means rebuilding that code.
/// </summary>
public static class GPGSIds {
    public const string achievement_first_purchase = "ACHIEVEMENT_FIRST_PURCHASE_ID" ; // <GPGSID>
    public const string achievement_collector = "ACHIEVEMENT_COLLECTOR_ID" ; // <GPGSID>
    public const string achievement_professional = "ACHIEVEMENT_PROFESSIONAL_ID" ; // <GPGSID>
    public const string achievement_lover = "ACHIEVEMENT_LOVER_ID" ; // <GPGSID>
    public const string achievement_advanced_player = "ACHIEVEMENT_ADVANCED_PLAYER_ID" ; // <GPGSID>
    public const string achievement_the_first_money = "ACHIEVEMENT_THE_FIRST_MONEY_ID" ; // <GPGSID>
    public const string achievement_not_with_empty_pockets = "ACHIEVEMENT_NOT_WITH_EMPTY_POCKETS_ID" ; // <GPGSID>
    public const string achievement_thank_you_for_your_loyalty = "ACHIEVEMENT_THANK_YOU_FOR_YOUR_LOYALTY_ID" ; // <GPGSID>
    /// <summary>
    /// This is the only leaderboard entry among the achievements; because each constant is looked
    /// up by name, its position in the list has no effect.
    /// </summary>
    public const string leaderboard_leaderboard = "LEADERBOARD_LEADERBOARD_ID" ; // <GPGSID>
    public const string achievement_beginner = "ACHIEVEMENT_BEGINNER_ID" ; // <GPGSID>
    public const string achievement_legend = "ACHIEVEMENT_LEGEND_ID" ; // <GPGSID>
    public const string achievement_serious_achievement = "ACHIEVEMENT_SERIOUS_ACHIEVEMENT_ID" ; // <GPGSID>
    public const string achievement_golden_boy = "ACHIEVEMENT_GOLDEN_BOY_ID" ; // <GPGSID>
    public const string achievement_half_the_battle_is_done = "ACHIEVEMENT_HALF_THE_BATTLE_IS_DONE_ID" ; // <GPGSID>
    public const string achievement_millionaire = "ACHIEVEMENT_MILLIONAIRE_ID" ; // <GPGSID>
    public const string achievement_unbelievable = "ACHIEVEMENT_UNBELIEVABLE_ID" ; // <GPGSID>
    public const string achievement_billionaire = "ACHIEVEMENT_BILLIONAIRE_ID" ; // <GPGSID>
    public const string achievement_game_king = "ACHIEVEMENT_GAME_KING_ID" ; // <GPGSID>
}
