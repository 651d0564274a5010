// Stand-in for the Play Games sign-in plugin: the types that src/GooglePlayGames/ names and does
// not hold. Nothing calls a member of them, so they are empty.
namespace GooglePlayGames
{
	public interface TokenClient { }
}

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus { }
	public enum CommonStatusCodes { }
	public class PlayerStats { }
	public class PlayGamesClientConfiguration { }
}

namespace GooglePlayGames.BasicApi.Events
{
	public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.Native.PInvoke
{
	public class PlatformConfiguration { }
}
