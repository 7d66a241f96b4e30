/// <summary>
/// Identifiers for Google Play Games Services leaderboards and achievements. Each value has to
/// equal the ID defined for the game in the service, and the trailing comment gives the display
/// title. Being const, the values are copied into referencing code at compile time, so callers are
/// rebuilt to pick up a change.
/// </summary>
public static class GPGSIds
{
    public const string leaderboard_world_ranking = "LEADERBOARD_WORLD_RANKING_ID"; // : World Ranking
    public const string leaderboard_jims_ranking = "LEADERBOARD_JIMS_RANKING_ID"; // : Jim's Ranking
    public const string leaderboard_karens_ranking = "LEADERBOARD_KARENS_RANKING_ID"; // : Karen's Ranking
    public const string leaderboard_bdogs_ranking = "LEADERBOARD_BDOGS_RANKING_ID"; // : B Dog's Ranking
    public const string leaderboard_tessas_ranking = "LEADERBOARD_TESSAS_RANKING_ID"; // : Tessa's Ranking
    public const string leaderboard_popstars_ranking = "LEADERBOARD_POPSTARS_RANKING_ID"; // : Popstars Ranking
    public const string leaderboard_rockstars_ranking = "LEADERBOARD_ROCKSTARS_RANKING_ID"; // : Rockstars Ranking
    public const string leaderboard_mad_brains_ranking = "LEADERBOARD_MAD_BRAINS_RANKING_ID"; // : Mad Brains Ranking
    public const string leaderboard_jennys_ranking = "LEADERBOARD_JENNYS_RANKING_ID"; // : Jenny's Ranking
    public const string leaderboard_cool_ninjas_ranking = "LEADERBOARD_COOL_NINJAS_RANKING_ID"; // : Cool Ninjas Ranking
    public const string leaderboard_sentai_heros_ranking = "LEADERBOARD_SENTAI_HEROS_RANKING_ID"; // : Sentai Heros Ranking
    public const string leaderboard_bones_ranking = "LEADERBOARD_BONES_RANKING_ID"; // : Bones Ranking
    public const string leaderboard_green_dummys_ranking = "LEADERBOARD_GREEN_DUMMYS_RANKING_ID"; // : Green Dummys Ranking
    /// <summary>
    /// Achievement IDs start here and are a separate set from the leaderboard IDs above.
    /// </summary>
    public const string achievement_the_collector = "ACHIEVEMENT_THE_COLLECTOR_ID"; // : The Collector
    public const string achievement_the_hoarder = "ACHIEVEMENT_THE_HOARDER_ID"; // : The Hoarder
    public const string achievement_move_king = "ACHIEVEMENT_MOVE_KING_ID"; // : MOVE, King!
    public const string achievement_footloser = "ACHIEVEMENT_FOOTLOSER_ID"; // : Footloser
}
