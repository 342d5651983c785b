/// <summary>
/// Developer modes; RELEASE is the value StageManager starts with.
/// </summary>
public enum DEVMODE
{
	RELEASE,
	GREENBG
}
