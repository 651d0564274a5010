namespace GooglePlayGames.BasicApi
{
    using System.Collections.Generic;

    /// <summary>
    /// Explicit values keep conversions to and from native integers stable. Unknown is -1, so don't
    /// renumber.
    /// </summary>
    public enum VideoQualityLevel
    {

        Unknown = -1,

        SD = 0,

        HD = 1,

        XHD = 2,

        FullHD = 3
    }
}

namespace GooglePlayGames.BasicApi
{
    using System;

    /// <summary>
    /// No member has the value 0, so an unset field holds a value outside the named states.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,

        Shown = 1,

        Started = 2,

        Stopped = 3,

        Dismissed = 4
    }
}

namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        Unknown = -1,

        File = 0,

        Stream = 1
    }
}
namespace GooglePlayGames.BasicApi
{

    /// <summary>
    /// Starts at 1, so default(LeaderboardCollection) is not a named member.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// The public leaderboard collection.
        /// </summary>
        Public = 1,


        /// <summary>
        /// The social leaderboard collection.
        /// </summary>
        Social = 2
    }
}
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Where the requested leaderboard view starts.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Start at the top scores.
        /// </summary>
        TopScores = 1,


        /// <summary>
        /// Start around the player's own score.
        /// </summary>
        PlayerCentered = 2
    }
}
namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The time span to apply to the requested leaderboard view.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Refers to a 24 hour time span.
        /// </summary>
        Daily = 1,


        /// <summary>
        /// Refers to a 7 day time span.
        /// </summary>
        Weekly = 2,


        /// <summary>
        /// Refers to all available scores.
        /// </summary>
        AllTime = 3
    }
}


namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    public interface IEventsClient
    {
        void FetchAllEvents(DataSource source,
            Action<ResponseStatus, List<IEvent>> callback);


        void FetchEvent(DataSource source, string eventId,
            Action<ResponseStatus, IEvent> callback);
        /// <summary>
        /// uint rules out negative increments.
        /// </summary>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// Well known event visibility constants.
    /// </summary>    
    public enum EventVisibility
    {
        /// <summary>The event should be visible to the player.</summary>
        Revealed = 2,


        /// <summary>
        /// The event should be hidden from the player until it is revealed.
        /// </summary>
        Hidden = 1
    }
}
namespace GooglePlayGames.BasicApi
{

    public delegate void InvitationReceivedDelegate(Multiplayer.Invitation invitation,
        bool shouldAutoAccept);


}
