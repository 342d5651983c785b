/// <summary>
/// The four game modes; only WORD and RACE have challenge tables.
/// </summary>
public enum GameMode
{
	CLASSIC,
	SPEED,
	WORD,
	RACE
}
