/*
 * Builds the characters for the current mode when the scene starts. Each frame, it turns the mouse
 * button into touch phases for the character being controlled. In single-player, it spawns a new
 * random enemy a short delay after each death. Characters are created through CharacterFactory,
 * and every one of their child objects is moved to its side's layer. Mode and side decide the
 * layers: layers 8 to 15 pair "my" and "enemy" versions of character, arrow, shield and magic.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the game scene: creates the characters of the mode, turns the mouse into touches for them and brings
/// the next enemy.
/// </summary>
public class GameController : MonoSingleton<GameController>
{
    public const int LAYER_MY_CHARACTER = 8;
    public const int LAYER_ENEMY_CHARACTER = 9;
    public const int LAYER_MY_ARROW = 10;
    public const int LAYER_ENEMY_ARROW = 11;
    public const int LAYER_MY_SHIELD = 12;
    public const int LAYER_ENEMY_SHIELD = 13;
    public const int LAYER_MY_MAGIC = 14;
    public const int LAYER_ENEMY_MAGIC = 15;

    /// <summary>
    /// Being static, the mode keeps its value across scene loads.
    /// </summary>
    public static GameMode gameMode = GameMode.SinglePlayer;

    public ShopItemList[] ItemInfo;
    public TrainingManager TrainingManager;
    public GameRandomBackground Background;
    public string[] EnemyNames;
    public string RightArcherName = "Enemy";
    /// <summary>
    /// The left stand is the player's default spot. The right stand is used for every right-side
    /// character.
    /// </summary>
    public Vector2 LeftStand = new Vector2(-6.5f, -2);
    public Vector2 RightStand = new Vector2(4.5f, -2);
    public float NextEnemyDelay = 2;

    [HideInInspector]
    public List<BaseCharacter> Enemies = new List<BaseCharacter>();
    [HideInInspector]
    public BaseCharacter myCharacter;
    [HideInInspector]
    public bool isMouseDown1;

    public bool IsPause { get; set; }

    private BaseCharacter _rightCharacter;
    private BaseCharacter _touched;

    private void Start()
    {
        PlayingData.instance.Clear();
        // The player character comes from the saved selection and always stands on LeftStand at
        // the start.
        myCharacter = CreateCharacter(GameData.GetData().CharacterSelecteted, GetRandomLeft(true), false, false, LAYER_MY_CHARACTER);

        if (gameMode == GameMode.SinglePlayer)
            CreateEnemy();
        else if (gameMode == GameMode.TwoPlayer)
            _rightCharacter = CreateCharacter(RightArcherName, RightStand, false, true, LAYER_ENEMY_CHARACTER);
        else if (gameMode == GameMode.Tutorial)
            CreateCharacter(RightArcherName, RightStand, true, true, LAYER_ENEMY_CHARACTER);
    }

    private BaseCharacter CreateCharacter(string name, Vector2 position, bool isEnemy, bool isRightHand, int layer)
    {
        BaseCharacter character = CharacterFactory.instance.CreateCharacter(name, position);
        character.IsEnemy = isEnemy;
        character.IsRightHand = isRightHand;
        character.IsTutorial = gameMode == GameMode.Tutorial;
        foreach (Transform t in character.GetComponentsInChildren<Transform>(true))
            t.gameObject.layer = layer;
        character.Appear();
        return character;
    }

    private void CreateEnemy()
    {
        // Random.Range with ints excludes the maximum, so the index runs from 0 to Length-1.
        CreateCharacter(EnemyNames[Random.Range(0, EnemyNames.Length)], RightStand, true, true, LAYER_ENEMY_CHARACTER);
    }

    private void Update()
    {
        if (IsPause)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            // Only in two-player, a press on the right half goes to the right character. For
            // example, with a width of 1920, x 1000 selects the right one, while x 960 does not.
            _touched = gameMode == GameMode.TwoPlayer && Input.mousePosition.x > Screen.width / 2 ? _rightCharacter : myCharacter;
            isMouseDown1 = true;
            Touch(TouchPhase.Began);
        }
        else if (isMouseDown1 && Input.GetMouseButton(0))
        {
            Touch(TouchPhase.Moved);
        }
        else if (isMouseDown1 && Input.GetMouseButtonUp(0))
        {
            isMouseDown1 = false;
            Touch(TouchPhase.Ended);
        }
    }

    private void Touch(TouchPhase phase)
    {
        // _touched stays null until the first press, and Touch skips it until then.
        if (_touched != null)
            _touched.OnTouch(new Touch { phase = phase, position = Input.mousePosition });
    }

    public void OnEnemyDied(bool isRightHand, bool isEnemy)
    {
        // Two-player and Training take no action here.
        if (gameMode == GameMode.Tutorial)
        {
            TutorialManager.instance.OnFinish();
        }
        else if (gameMode == GameMode.SinglePlayer)
        {
            Background.Refresh();
            // The background changes at once; the next enemy arrives NextEnemyDelay seconds later.
            StartCoroutine(_WaitToCreateEnemy());
        }
    }

    private IEnumerator _WaitToCreateEnemy()
    {
        yield return new WaitForSeconds(NextEnemyDelay);
        CreateEnemy();
    }

    /// <summary>
    /// A stand position on the left: the usual one at the start, else a random one near it.
    /// </summary>
    public Vector2 GetRandomLeft(bool isStart)
    {
        if (isStart)
            return LeftStand;
        // Float Random.Range includes both ends. From (-6.5, -2), x falls in [-8, -5] and y in
        // [-3, -0.5].
        return LeftStand + new Vector2(Random.Range(-1.5f, 1.5f), Random.Range(-1f, 1.5f));
    }

    public void CreateMeteor()
    {
        // Each living enemy in Enemies gets one meteor 8 units above it. The meteor is put on
        // my-magic so that FireBall hits enemy characters, and it is only activated once it is
        // placed.
        foreach (BaseCharacter enemy in Enemies)
        {
            if (enemy.IsDied)
                continue;
            FireBall meteor = PoolManager.instance.Spawn<FireBall>("Meteor");
            meteor.transform.position = enemy.transform.position + new Vector3(0, 8, 0);
            meteor.Direct = Vector2.down;
            meteor.gameObject.layer = LAYER_MY_MAGIC;
            meteor.gameObject.SetActive(true);
        }
    }

    public void OnOneMoreChance(bool samePlace)
    {
        // The replacement character stands where the old one stood, or else on LeftStand. It
        // becomes myCharacter, and skill selections are cleared.
        Vector2 position = samePlace ? myCharacter.StandPosition : GetRandomLeft(true);
        myCharacter = CreateCharacter(GameData.GetData().CharacterSelecteted, position, false, false, LAYER_MY_CHARACTER);
        HUDCombat.instance.UnSelectedAllSkill();
    }
}
