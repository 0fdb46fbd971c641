/// <summary>
/// Addresses the menu's link buttons open.
/// </summary>
public static class Links {

	public const string MORE_GAMES = "https://games.example/more-games";
	public const string GOOGLE_PLAY = "https://games.example/rate-us";
}
