/*
 * Mode picker that starts simple or challenge training on GameController's TrainingManager and
 * then deactivates itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainingModeDialog : MonoBehaviour
{

    public void OnSimpleMode()
    {
        GameController.instance.TrainingManager.StartSimple();
        gameObject.SetActive(false);
    }

    public void OnChallengeMode()
    {
        GameController.instance.TrainingManager.StartChallenge();
        gameObject.SetActive(false);
    }
}
