using UnityEngine;

/// <summary>
/// The two-player HUD: when one side dies, the other wins the round; the scores last while the game is restarted.
/// </summary>
public class HUD1vs1 : MonoBehaviour
{
    public static HUD1vs1 instance { get; private set; }

    private static int _leftScore;
    private static int _rightScore;

    public TwoPlayerGameOverDialog TwoPlayerGameOverDialog;

    private void Awake()
    {
        instance = this;
    }

    public void OnPlayerDiedTwoPlayer(BaseCharacter character)
    {
        bool leftWin = character.IsRightHand;
        if (leftWin)
            _leftScore++;
        else
            _rightScore++;
        TwoPlayerGameOverDialog.Show(leftWin, _leftScore, _rightScore);
    }
}
