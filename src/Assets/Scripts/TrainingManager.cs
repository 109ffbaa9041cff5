/*
 * Runs training mode. Start opens the mode dialog only when the game is in Training mode, and the
 * chosen mode places the target at TargetStand or, in a challenge, at a random spot that moves
 * after every hit. Arrows report each hit to OnTargetHit, which rates it and then counts it as
 * landed, and each miss to OnArrowLanded. When the landed count reaches Arrows, the game-over
 * dialog gets the three tallies.
 */
using UnityEngine;

/// <summary>
/// Training: ten arrows at a target; each that reaches it is rated by its distance from the centre.
/// </summary>
public class TrainingManager : MonoBehaviour
{
    public TrainingModeDialog TrainingModeDialog;
    public TrainingGameOverDialog TrainingGameOverDialog;
    public GameObject Target;
    public Vector2 TargetStand = new Vector2(4.5f, -1);
    public int Arrows = 10;
    public float ExcellentDistance = 0.15f;
    public float GreatDistance = 0.4f;

    private bool _isChallenge;
    private int _landed;
    private int _excellent;
    private int _great;
    private int _cool;

    private void Start()
    {
        if (GameController.gameMode == GameMode.Training)
            TrainingModeDialog.gameObject.SetActive(true);
    }

    public void StartSimple()
    {
        _isChallenge = false;
        Target.transform.position = TargetStand;
        Target.SetActive(true);
    }

    public void StartChallenge()
    {
        _isChallenge = true;
        MoveTarget();
        Target.SetActive(true);
    }

    private void MoveTarget()
    {
        Target.transform.position = new Vector3(Random.Range(0f, 5f), Random.Range(-3f, 2f), 0);
    }

    public void OnTargetHit(Transform target, Vector3 point)
    {
        // Only the vertical offset from the target's centre counts; e.g. a hit 0.3 above it is
        // over 0.15 but within 0.4, so it is Great.
        float distance = Mathf.Abs(point.y - target.position.y);
        Glory glory = distance <= ExcellentDistance ? Glory.Excellent : distance <= GreatDistance ? Glory.Great : Glory.Cool;
        if (glory == Glory.Excellent)
        {
            _excellent++;
            AudioManager.instance.Play(AudioListing.Excellent);
        }
        else if (glory == Glory.Great)
            _great++;
        else
            _cool++;
        GloryTextManager.instance.Spawn(point, glory, Color.yellow, 0.8f);

        if (_isChallenge)
            MoveTarget();
        OnArrowLanded();
    }

    public void OnArrowLanded()
    {
        _landed++;
        // The test is equality, so the dialog is shown once, at the Arrows-th landing, and not
        // again for later ones.
        if (_landed == Arrows)
            TrainingGameOverDialog.ShowGameOver(_excellent, _great, _cool);
    }
}
