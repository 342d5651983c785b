/// <summary>
/// Stage data for word challenges, carrying the target word as text.
/// </summary>
public class WordStageInfo : StageInfo {

    public string word;    
}
