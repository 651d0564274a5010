/*
 * Declares the contract a native client implementation fulfils: fetching player stats through a
 * callback, setting popup gravity, building a platform configuration from client settings, and
 * creating token clients.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;


namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
        Action <bool> callback);
    internal interface IClientImpl
    {
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);
    }
}
