// Stand-in for the platform's leaderboard (not the service).
public static class GameCenter
{
	public static void ShowLeaderboard() => System.Console.WriteLine("Leaderboard shown");
}
