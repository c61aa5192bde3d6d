// Stand-in declarations, all empty, for the plug-in types that the interface files under
// src/GooglePlayGames, src/GoogleMobileAds and src/Com name; nothing calls them.
using System;

namespace GooglePlayGames
{
    public class PlayGamesLocalUser
    {
        public class PlayerStats { }
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GoogleMobileAds.Api
{
    public class AdRequest { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
}
