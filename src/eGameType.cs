/// <summary>
/// How a ride begins; each visit to the menu or game-over screen sets up a new game.
/// </summary>
public enum eGameType
{
	NewGame
}
