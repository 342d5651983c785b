/// <summary>
/// Holds a DEVMODE setting, RELEASE by default.
/// </summary>
public class StageManager : MonoSingleton<StageManager>
{
	public DEVMODE devMode = DEVMODE.RELEASE;
}
