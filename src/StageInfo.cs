/// <summary>
/// A stage of a mode, looked up by its key.
/// </summary>
public class StageInfo {

    public int key;
}
