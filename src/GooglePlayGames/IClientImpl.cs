/*
 * Platform hooks that build configuration and token clients and fetch player stats for a native
 * client pointer through a status-code callback.
 */
namespace GooglePlayGames {
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.Native.PInvoke;
    using System;

    internal interface IClientImpl {
        PlatformConfiguration CreatePlatformConfiguration();
        TokenClient CreateTokenClient(bool reset);
        void GetPlayerStats(IntPtr apiClient, Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
    }
}
