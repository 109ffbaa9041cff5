using UnityEngine;

/// <summary>
/// The game scene's canvas and camera, which place UI over the world.
/// </summary>
public class GameSceneManager : MonoBehaviour
{
    public static GameSceneManager instance { get; private set; }

    public RectTransform Canvas;
    public Camera MainCamera;

    private void Awake()
    {
        instance = this;
    }
}
