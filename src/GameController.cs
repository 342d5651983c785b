public class GameController : MonoSingleton<GameController>
{
	public static bool bShowChallenge = false;

	public GameStateEnd gamestateEnd;

	// The game's start: purchases complete into the main screen, which then opens.
	void Start()
	{
		VoodooSauce.purchaseCompleteCallback = MonoSingleton<UI>.Instance.ready.OnSuccessBuyCoin;
		gamestateEnd.OnGoMain();
	}
}
