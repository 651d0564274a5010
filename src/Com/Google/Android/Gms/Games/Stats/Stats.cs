#if (UNITY_ANDROID && !UNITY_EDITOR) || DUMMYPLATFORM
namespace Com.Google.Android.Gms.Games.Stats {

using GoogleApiClient = Com.Google.Android.Gms.Common.Api.GoogleApiClient;

public interface Stats {
	Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient apiClient, bool arg_bool_2);
}

public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
	PlayerStats getPlayerStats();
}
}
#endif
