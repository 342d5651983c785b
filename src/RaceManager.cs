using System.Linq;

public class RaceManager : MonoSingleton<RaceManager>
{
	// The first track not cleared; the last once all are.
	public int curStageId
	{
		get
		{
			var track = GameLogic.raceTable.FirstOrDefault(r => !r.IsCleared()) ?? GameLogic.raceTable.Last();
			return track.key;
		}
	}

	public bool IsLastStageCleared()
	{
		return GameLogic.raceTable.Last().IsCleared();
	}
}
