/*
 * Declares a load of player statistics through a GoogleApiClient that returns a pending result,
 * and the Result subtype that hands back the loaded PlayerStats.
 */
namespace Com.Google.Android.Gms.Games.Stats {
    public partial interface Stats  {
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
    public partial interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
        PlayerStats getPlayerStats();
    }
}
