using UnityEngine;

/// <summary>
/// The two-player HUD: when one side dies, the other wins the round; the scores last while the game is restarted.
/// </summary>
public class HUD1vs1 : MonoBehaviour
{
    public static HUD1vs1 instance { get; private set; }

    public static int LeftScore;
    public static int RightScore;

    public TwoPlayerGameOverDialog TwoPlayerGameOverDialog;

    private void Awake()
    {
        instance = this;
    }

    public void OnPlayerDiedTwoPlayer(BaseCharacter character)
    {
        bool leftWin = character.IsRightHand;
        if (leftWin)
            LeftScore++;
        else
            RightScore++;
        TwoPlayerGameOverDialog.Show(leftWin, LeftScore, RightScore);
    }
}
