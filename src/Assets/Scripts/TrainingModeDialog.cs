using UnityEngine;
using UnityEngine.SceneManagement;

public class TrainingModeDialog : MonoBehaviour
{

    public void OnSimpleMode()
    {
        MonoSingleton<GameController>.instance.TrainingManager.StartSimple();
        gameObject.SetActive(false);
    }

    public void OnChallengeMode()
    {
        MonoSingleton<GameController>.instance.TrainingManager.StartChallenge();
        gameObject.SetActive(false);
    }
}
