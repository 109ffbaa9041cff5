using System.Collections;
using UnityEngine;

/// <summary>
/// The tutorial's steps: first a body hit, then a headshot, which kills the dummy and ends the tutorial.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public static TutorialManager instance { get; private set; }

    public GameObject[] Steps;
    public float EndDelay = 2;

    private int _step;

    private void Awake()
    {
        instance = this;
        ShowStep(0);
    }

    private void ShowStep(int step)
    {
        _step = step;
        for (int i = 0; i < Steps.Length; i++)
            Steps[i].SetActive(i == step);
    }

    public void OnShoot()
    {
        if (_step == 0)
            ShowStep(1);
    }

    public bool OnHeadshot()
    {
        return _step == 1;
    }

    public void OnFinish()
    {
        GameData.GetData().hasTutorial = true;
        GameData.GetData().Save();
        StartCoroutine(_WaitToGoHome());
    }

    private IEnumerator _WaitToGoHome()
    {
        yield return new WaitForSeconds(EndDelay);
        DorrinexLoader.LoadScene(Scene.home);
    }
}
