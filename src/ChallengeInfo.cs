/// <summary>
/// A challenge row: its description, titles, subtitle and cleared state.
/// </summary>
public abstract class ChallengeInfo {

    public abstract string GetDesc();

    public abstract string GetTitle();

    public abstract string GetTitle( int number );

    public abstract string GetSubTitle();

    public abstract bool IsCleared();
}
