using UnityEngine;

/// <summary>
/// Submits the scores to the game's leaderboards and shows them, signing the local user in first.
/// </summary>
public class LeaderboardManager : MonoSingleton<LeaderboardManager>
{
    public const string CombatLeaderboard = "archer_combat_kills";
    public const string TrainingLeaderboard = "archer_training_excellent";

    private void Authenticated(System.Action then)
    {
        if (Social.localUser.authenticated)
            then();
        else
            Social.localUser.Authenticate(success => { if (success) then(); });
    }

    public void SubmitScoreCombat(int score)
    {
        Authenticated(() => Social.ReportScore(score, CombatLeaderboard, success => { }));
    }

    public void SubmitScoreTraining(int score)
    {
        Authenticated(() => Social.ReportScore(score, TrainingLeaderboard, success => { }));
    }

    public void ShowLeaderBoard()
    {
        Authenticated(Social.ShowLeaderboardUI);
    }
}
