/// <summary>
/// The English text of every message the game shows, under its key.
/// </summary>
public class Messages
{
	public static string best_score = "Best score";

	public static string score = "Score";

	public static string shared_title = "My score";

	public static string download_this_amazing_game = "Download this amazing game!";

	public static string oops = "Oops!";

	public static string video_stopped_by_user = "The video was stopped, so there is no revival.";

	public static string video_stopped_by_user_in_incentive_bonus = "The video was stopped, so there is no bonus.";

	public static string there_was_a_problem_connection_to_the_network = "There was a problem connecting to the network.";
}
