/*
 * Two read modes: cache or network (0), network only (1).
 */
namespace GooglePlayGames.BasicApi {

public enum DataSource {
  ReadCacheOrNetwork = 0,
  ReadNetworkOnly = 1,
}
}
