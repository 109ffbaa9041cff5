/*
 * Shared behaviour for every character: health, hit reactions, death, power-ups, touch aiming, and
 * an enemy aiming loop. Enabling resets health and registers enemies with GameController, and
 * Update eases the body toward StandPosition. OnArrowHit and OnMagicHit lower health through a
 * health bar that is spawned on demand. At zero health, constraints are released so the body falls
 * as a ragdoll, and WaitForDespawn reports the death. Outside the tutorial, the object is then
 * destroyed six seconds later. Enemies run _WaitToAI, which simulates arrow arcs to find an angle
 * that reaches the player and then shoots near that angle with random error, over and over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum CharacterListing { Male, Female, Goblin, Worm, Enemy}
public abstract class BaseCharacter : MonoBehaviour
{
    public CharacterListing CharacterListing;
    public bool IsEnemy = true;
    public bool IsTutorial;
    public bool IsRightHand;
    /// <summary>
    /// OnEnable resets Health to this value, and healing caps Health at it.
    /// </summary>
    public float MaxHealth = 2;
    public float Health = 2;
    public float ShootDelay = 1;
    protected bool IsProtectingHead;
    /// <summary>
    /// Upper bound, in degrees, of the AI's angle scan. TimeScanTo is the upper bound, in seconds,
    /// of each simulated flight.
    /// </summary>
    public int AngleScanTo = 60;
    public float TimeScanTo = 1.4f;
    /// <summary>
    /// Half-width, in degrees, of the random spread the AI adds around the angle it found before
    /// each shot.
    /// </summary>
    [Range(0, 30)]
    public int MissShootRate = 30;
    public Rigidbody2D Rigidbody2D;
    public Rigidbody2D[] childBody;
    public BaseWeapon weapon;
    public GameObject axisHand;
    public GameObject head;
    public GameObject plane;
    /// <summary>
    /// Launch speed and gravity multiplier used only by the AI's trajectory simulation; the real
    /// shot uses the force passed to Shoot.
    /// </summary>
    public float V0 = 16;
    public float GravityScale = 1;
    [HideInInspector]
    public Vector2 StandPosition;
    [HideInInspector]
    public Vector2 LastDirect = new Vector2(1, 0f);
    /// <summary>
    /// Arrows that hit this character. They are despawned on healing or near the end of the death
    /// sequence.
    /// </summary>
    protected List<Arrow> stickedArrow = new List<Arrow>();
    /// <summary>
    /// Set once health reaches zero. After that, arrow hits only record the arrow, and magic hits
    /// are ignored.
    /// </summary>
    protected bool IsDying;
    protected HealthBar _healthBar;

    public bool IsDied { get; set; }

    private Vector2 lastPoint;
    private bool isMouseDown;
    /// <summary>
    /// Last angle the scan found that reaches the player. _lastCharacterAngle is the angle the aim
    /// currently rests at.
    /// </summary>
    protected int _correctAngle;
    protected int _lastCharacterAngle;
    /// <summary>
    /// Extra seconds the AI waits once, at its next round; the loop then resets it to zero.
    /// </summary>
    protected int _sleepByDreamSecond;
    /// <summary>
    /// While this is true, aim and shot force are scaled by 1.5 and the head is tinted red.
    /// </summary>
    protected bool _isdrunk;
    /// <summary>
    /// Set by StartChangingPosition so that each enemy's AI drops its found angle and scans again.
    /// </summary>
    public bool WillReShoot { get; set; }
    /// <summary>
    /// Head sprite's local position, saved in OnEnable and restored when a head guard is used up.
    /// </summary>
    private Vector3 _headLocalPosition;

    protected virtual void OnEnable()
    {
        // Every enable starts the character at full health.
        Health = MaxHealth;
        SpriteRenderer ren = head.GetComponentInChildren<SpriteRenderer>();
        if(ren != null) _headLocalPosition = ren.gameObject.transform.localPosition;

        if (IsEnemy)
        {
            // Enemies add themselves here and remove themselves in _WaitForDespawn, which keeps
            // GameController's list of living enemies.
            GameController.instance.Enemies.Add(this);
        }
    }

    private void Update()
    {
        // This lerp is scaled by frame time. At 60 fps each frame covers about 10% (6 / 60) of the
        // remaining distance, so moves slide smoothly.
        transform.position = Vector2.Lerp(transform.position, StandPosition, 6 * Time.deltaTime);
    }

    public void Appear()
    {
        gameObject.SetActive(true);
    }

    public virtual void SetDirect(Vector2 direct)
    {
        // The angle is measured from the facing direction, capped at 60, given the sign of
        // direct.y, and then lowered by 15. For example, straight up gives 90, capped to 60, minus
        // 15 = 45 for the hand and 22.5 for the head. Right-handed characters negate both.
        var angle = Vector2.Angle(IsRightHand ? Vector2.left : Vector2.right, direct);
        if (angle > 60)
            angle = 60;
        if (direct.y < 0)
            angle = -angle;
        angle -= 15;
        axisHand.transform.localEulerAngles = new Vector3(0, 0, angle * (IsRightHand ? -1 : 1));
        head.transform.localEulerAngles = new Vector3(0, 0, angle / 2 * (IsRightHand ? -1 : 1));

        if (weapon != null)
            weapon.SetDirect(direct * (_isdrunk ? 1.5f : 1));
    }

    public virtual void Shoot(float force = 16)
    {
        // Force is scaled by 1.5 when drunk, and ResetArm runs even without a weapon.
        if(weapon != null)
            weapon.Shoot(force * (_isdrunk ? 1.5f : 1));
        ResetArm();
    }

    /// <summary>
    /// Hook for subclasses to return the arms to rest after a shot; it does nothing here.
    /// </summary>
    protected virtual void ResetArm()
    {
    }

    public virtual void OnArrowHit(Arrow arrow, Vector3 colliPos, bool IsHead = false)
    {
        // The arrow is recorded before the dying check, so arrows that land on a falling body are
        // still cleaned up with it.
        stickedArrow.Add(arrow);
        if (IsDying)
            return;
        if (IsEnemy)
            PlayingData.instance.Hit++;
        // The health bar is spawned on first need, placed 0.8 units above the head, and reused
        // while it stays active.
        if (_healthBar == null || !_healthBar.isActiveAndEnabled)
        {
            _healthBar = UIObjectPool.instance.Spawn(MaxHealth, Health);
            _healthBar.transform.localPosition = Utils.GetUIPosition(GameSceneManager.instance.Canvas, GameSceneManager.instance.MainCamera, new Vector3(transform.position.x, head.transform.position.y + 0.8f));
            _healthBar.MaxHealth = MaxHealth;
            _healthBar.gameObject.SetActive(true);
        }

        // In the tutorial, body shots and any headshot that TutorialManager rejects only bleed and
        // return, so health stays unchanged.
        if(GameController.gameMode == GameMode.Tutorial)
        {
            if (IsHead)
            {
                if (!TutorialManager.instance.OnHeadshot())
                {
                    CreateBleeding(colliPos, arrow.transform, 2f);
                    return;
                }
            } else
            {
                TutorialManager.instance.OnShoot();
                CreateBleeding(colliPos, arrow.transform, 2f);
                return;
            }
        }
        

        // Damage is applied first. A guarded headshot adds it back, so the guard absorbs one hit
        // completely and is then removed, with the head colour (red if drunk) and position
        // restored.
        Health -= arrow.Damage;
        if (IsHead)
        {
            if (IsProtectingHead)
            {
                Health += arrow.Damage;
                SpriteRenderer ren = head.GetComponentInChildren<SpriteRenderer>();
                ren.color = _isdrunk ? Color.red : Color.white;
                ren.gameObject.transform.localPosition = _headLocalPosition;
                IsProtectingHead = false;
                var o = PoolManager.instance.Spawn<Transform>("MetalCrash");
                o.position = ren.transform.position;
                o.gameObject.SetActive(true);
                PoolManager.instance.Despawn(o.gameObject, 1);
                AudioManager.instance.Play(AudioListing.MetalCrash);
            }
            else
            {
                // An unguarded headshot kills no matter how much health remains. For enemies, it
                // always plays the Excellent sound, and outside the tutorial it also grants a coin
                // and counts a headshot.
                Health = 0;
                //create glory TEXT;
                GloryTextManager.instance.Spawn(transform.localPosition, Glory.Headshot, Color.red, 0.8f);
                //headshot glory
                if (IsEnemy)
                {
                    if (GameController.gameMode != GameMode.Tutorial)
                    {
                        PlayingData.instance.Coin++;
                        Coin c = UIObjectPool.instance.Spawn<Coin>("Coin");
                        c.Fly(Utils.GetUIPosition(GameSceneManager.instance.Canvas, GameSceneManager.instance.MainCamera, colliPos), HUDCombat.instance.CoinText.transform.position, 0.4f);
                        c.gameObject.SetActive(true);
                        PlayingData.instance.Headshot++;
                    }
                    AudioManager.instance.Play(AudioListing.Excellent);
                }
            }
        }
        _healthBar.UpdateHealth(Health);
        CreateBleeding(colliPos, arrow.transform, 2f);

        // Outside the tutorial, an enemy death grants a coin and counts a kill, while a player
        // death counts a Death.
        if (Health <= 0)
        {
            if (GameController.gameMode != GameMode.Tutorial)
            {
                if (IsEnemy)
                {
                    PlayingData.instance.Coin++;
                    Coin c = UIObjectPool.instance.Spawn<Coin>("Coin");
                    c.Fly(Utils.GetUIPosition(GameSceneManager.instance.Canvas, GameSceneManager.instance.MainCamera, colliPos), HUDCombat.instance.CoinText.transform.position, 0f);
                    c.gameObject.SetActive(true);
                    PlayingData.instance.Kill++;
                    HUDCombat.instance.OnKill();
                }
                else
                {
                    PlayingData.instance.Death++;
                }
            }
            

            IsDied = true;
            // This stops the AI loop and any power-up timer coroutine, so a pending drunk-reset
            // callback never runs.
            StopAllCoroutines();
            PlayDeathSound();
            IsDying = true;
            // Releasing the root and child constraints lets the body collapse. The weapon is
            // detached and simulated so it drops separately.
            Rigidbody2D.constraints = RigidbodyConstraints2D.None;
            if(weapon != null)
            {
                weapon.OnPlayerDied();
                weapon.transform.parent = transform.parent;
                weapon.GetComponent<Rigidbody2D>().simulated = true;
            }
            foreach (Rigidbody2D r in childBody)
            {
                r.constraints = RigidbodyConstraints2D.None;
            }
            WaitForDespawn();
        }

        // Runs on hits that do not return early, fatal or not, but vibrates only for the
        // single-player local player with vibration enabled in saved data.
        if (!IsEnemy && GameController.gameMode == GameMode.SinglePlayer)
        {
            if (GameData.GetData().vibrate)
            {
                Handheld.Vibrate();
            }
        }
    }

    /// <summary>
    /// Magic damage skips bleeding, tutorial rules, headshots, and stat updates on death. A death
    /// here also turns off the hinge joints and pushes every child rigidbody by direct * 150, so
    /// the body breaks apart.
    /// </summary>
    public virtual void OnMagicHit(float damage, Vector2 direct)
    {
        if (IsDying)
            return;

        if (IsEnemy)
            PlayingData.instance.Hit++;
        if (_healthBar == null || !_healthBar.isActiveAndEnabled)
        {
            _healthBar = UIObjectPool.instance.Spawn(MaxHealth, Health);
            _healthBar.transform.localPosition = Utils.GetUIPosition(GameSceneManager.instance.Canvas, GameSceneManager.instance.MainCamera, new Vector3(transform.position.x, head.transform.position.y + 0.8f));
            _healthBar.MaxHealth = MaxHealth;
        }
        

        Health -= damage;
        _healthBar.UpdateHealth(Health);


        if (Health <= 0)
        {
            IsDied = true;
            StopAllCoroutines();
            PlayDeathSound();
            IsDying = true;
            Rigidbody2D.constraints = RigidbodyConstraints2D.None;
            if (weapon != null)
            {
                weapon.transform.parent = transform.parent;
                weapon.GetComponent<Rigidbody2D>().simulated = true;
            }
            foreach (Rigidbody2D r in childBody)
            {
                r.constraints = RigidbodyConstraints2D.None;
            }
            foreach (HingeJoint2D h in GetComponentsInChildren<HingeJoint2D>())
            {
                h.enabled = false;
            }
            foreach (Rigidbody2D b in GetComponentsInChildren<Rigidbody2D>())
            {
                b.AddForce(direct * 150);
            }
            WaitForDespawn();
        }
    }

    /// <summary>
    /// The effect is placed in world space, given unit scale, and then parented to the given
    /// transform so it moves with the arrow. It is despawned after life seconds.
    /// </summary>
    protected void CreateBleeding(Vector3 position, Transform parent, float life = 2)
    {
        Bleeding b = PoolManager.instance.Spawn<Bleeding>("Bleeding");
        b.gameObject.transform.position = position;
        b.gameObject.transform.localScale = Vector3.one;
        b.gameObject.transform.parent = parent;
        b.gameObject.SetActive(true);
        b.Play();
        PoolManager.instance.Despawn(b.gameObject, life);
    }
    private void PlayDeathSound()
    {
        // Male and Enemy share the male death sound; each other listed type has its own.
        if(CharacterListing == CharacterListing.Male || CharacterListing == CharacterListing.Enemy)
            AudioManager.instance.Play(AudioListing.MaleDie);
        else if (CharacterListing == CharacterListing.Female)
            AudioManager.instance.Play(AudioListing.FemaleDie);
        else if (CharacterListing == CharacterListing.Goblin)
            AudioManager.instance.Play(AudioListing.GoblinDie);
        else if (CharacterListing == CharacterListing.Worm)
            AudioManager.instance.Play(AudioListing.WormDie);
    }

    /// <summary>
    /// Enemies report their death to GameController, and players report it to the HUD for the
    /// current mode. In the tutorial the despawn coroutine is skipped, so the body stays.
    /// </summary>
    protected void WaitForDespawn()
    {
        if (IsEnemy)
        {
            GameController.instance.OnEnemyDied(IsRightHand, IsEnemy);
        }
        else
        {
            if (GameController.gameMode == GameMode.SinglePlayer)
                HUDCombat.instance.OnPlayerDied();
            else if (GameController.gameMode == GameMode.TwoPlayer)
                HUD1vs1.instance.OnPlayerDiedTwoPlayer(this);
        }

        if(GameController.gameMode != GameMode.Tutorial)
            StartCoroutine(_WaitForDespawn());
    }

    /// <summary>
    /// Runs in two three-second stages. The first hides plane and destroys the weapon. The second
    /// despawns the stuck arrows, unregisters an enemy, and destroys this object.
    /// </summary>
    IEnumerator _WaitForDespawn()
    {
        yield return new WaitForSeconds(3);
        plane.gameObject.SetActive(false);

        if (weapon != null)
        {
            weapon.DespawnSubItem();
            Destroy(weapon.gameObject);
        }

        yield return new WaitForSeconds(3);

        foreach (var a in stickedArrow)
        {
            a.Despawn();
        }
        stickedArrow.Clear();
        if (IsEnemy)
        {
            GameController.instance.Enemies.Remove(this);
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// Applies the rotation matrix [cos sin; -sin cos], which turns clockwise for positive angles.
    /// For example, (1,0) rotated by 90 degrees gives (0,-1).
    /// </summary>
    protected Vector2 GetRotateVectorBy(float radianAngle, Vector2 vec)
    {
        return new Vector2(vec.x * Mathf.Cos(radianAngle) + vec.y * Mathf.Sin(radianAngle), -vec.x * Mathf.Sin(radianAngle) + vec.y * Mathf.Cos(radianAngle));
    }

    /// <summary>
    /// A press records the start point. While the touch is held and more than 10 pixels away, the
    /// vector from the current touch back to the start sets the aim. Releasing more than 10 pixels
    /// away shoots. Cancel ends the drag without a shot, and Ended clears the drag before the final
    /// aim check.
    /// </summary>
    public void OnTouch(Touch touch)
    {
        if (touch.phase == TouchPhase.Began)
        {
            lastPoint = touch.position;
            isMouseDown = true;
        }
        else if (touch.phase == TouchPhase.Ended)
        {
            if(isMouseDown && Vector2.Distance(lastPoint, touch.position) > 10)
            {
                SetShootFor(lastPoint - touch.position);
            } 
            isMouseDown = false;
        }
        else if (touch.phase == TouchPhase.Canceled)
        {
            isMouseDown = false;
        }

        if (isMouseDown && Vector3.Distance(lastPoint, touch.position) > 10)
        {
            SetDirect(lastPoint - touch.position);
        }
    }

    private void SetDirectFor(Vector2 direct)
    {
        SetDirect(direct);
    }

    private void SetShootFor(Vector2 direct)
    {
        // The swipe length becomes the shot force; a 200-pixel drag shoots with force 200.
        LastDirect = direct;
        Shoot(direct.magnitude);
    }

    protected IEnumerator _WaitToAI(GameObject originAxisObject)
    {
        Vector2 originVector = IsRightHand ? Vector2.left : Vector2.right;
        bool hasResult = false;
        while (true)
        {
            // Each round waits 0.4 s, then waits until the game is unpaused, then waits any dream
            // sleep, which is used up after one round.
            yield return new WaitForSeconds(0.4f);
            yield return new WaitUntil(() => GameController.instance.IsPause == false);
            yield return new WaitForSeconds(_sleepByDreamSecond);
            _sleepByDreamSecond = 0;

            // A position change or a dead player throws away the found angle, so the next round
            // scans again.
            if (WillReShoot || GameController.instance.myCharacter.IsDied)
            {
                hasResult = false;
                WillReShoot = false;
                continue;
            }

            if (hasResult == false)
            {
                Vector3 point = Vector3.zero;
                Vector3 playerVector = GameController.instance.myCharacter.transform.position;
                // The scan starts at the integer angle toward the player, negative when the player
                // is below the hand, and steps up one degree at a time to AngleScanTo.
                int fromVector = (int)Vector2.Angle(originVector, playerVector - originAxisObject.transform.position);
                if (playerVector.y < originAxisObject.transform.position.y)
                    fromVector = -fromVector;
                for (int x = fromVector; x <= AngleScanTo; x++)
                {
                    yield return new WaitForSeconds(0.001f);
                    float alpha = x * Mathf.Deg2Rad;
                    SetDirect(GetRotateVectorBy(alpha, originVector));
                    for (float t = 0.05f; t < TimeScanTo; t += 0.02f)
                    {
                        // Projectile motion: x = V0 cos(a) t and y = V0 sin(a) t - g *
                        // GravityScale * t^2 / 2. It is sampled every 0.02 s from 0.05 s, with x
                        // mirrored for right-handed characters.
                        float px = V0 * Mathf.Cos(alpha) * t;
                        float py = V0 * Mathf.Sin(alpha) * t - Arrow.Gravity * GravityScale * t * t / 2;

                        point = new Vector3(originAxisObject.transform.position.x + (IsRightHand ? -px : px), originAxisObject.transform.position.y + py, 0);
                        // A sample within 0.3 units of the player's position counts only if a
                        // collider on the player-character layer overlaps that point.
                        if ((point - playerVector).magnitude <= 0.3f)
                        {
                            Collider2D[] test = Physics2D.OverlapPointAll(point);
                            foreach (Collider2D t1 in test)
                            {
                                if (t1.gameObject.layer == GameController.LAYER_MY_CHARACTER)
                                {
                                    hasResult = true;
                                    _correctAngle = x;
                                    _lastCharacterAngle = _correctAngle;
                                    break;
                                }
                            }
                        }
                        if (hasResult)
                            break;
                    }
                    if (hasResult)
                        break;
                }
            }
            if (IsDied)
                break;
            // Random.Range with ints excludes the upper bound. A found angle of 20 with
            // MissShootRate 30 picks an angle from -10 to 49.
            int randomAngle = UnityEngine.Random.Range(_correctAngle - MissShootRate, _correctAngle + MissShootRate);

            int i = _lastCharacterAngle;
            float throwPercent = 1f;
            // The aim moves one degree per step from its resting angle toward the random angle,
            // while throwPercent grows to 1 and scales the 100-length direction. Going from 10 to
            // 14, the first step gives i = 11 and 1 - 3/4 = 0.25. Equal angles skip the loop and
            // keep 1.
            while (i != randomAngle)
            {
                if (i < randomAngle)
                    i++;
                else
                    i--;
                throwPercent = 1f - (float)(randomAngle - i) / (randomAngle - _lastCharacterAngle);
                SetDirect(GetRotateVectorBy( i * Mathf.Deg2Rad, originVector) * 100 * throwPercent);
                yield return new WaitForSeconds(0.001f);
            }
            SetDirect(GetRotateVectorBy(i * Mathf.Deg2Rad, originVector) * 100 * throwPercent);
            _lastCharacterAngle = i;
            // Waits ShootDelay, waits until unpaused, shoots with force 160, and waits ShootDelay
            // again before the next round.
            yield return new WaitForSeconds(ShootDelay);
            yield return new WaitUntil(() => GameController.instance.IsPause == false);
            Shoot(160);
            yield return new WaitForSeconds(ShootDelay);
        }
    }

    public void SleepByDreamArrow(int second)
    {
        // Only stored here; _WaitToAI applies it once at the start of its next round.
        _sleepByDreamSecond = second;
    }

    /// <summary>
    /// Refuses while dying or dead. Otherwise it plays the effect, removes stuck arrows, and
    /// restores half of MaxHealth, capped at the maximum. For example, MaxHealth 2 and Health 1.5
    /// gives 2.5, capped to 2. Returns true when the heal was applied.
    /// </summary>
    public bool StartHealing()
    {
        if (IsDying || IsDied)
            return false;
        //healing glory
        var o = PoolManager.instance.Spawn<ParticleSystem>("Healing");
        o.gameObject.transform.position = plane.transform.position;
        o.gameObject.SetActive(true);
        PoolManager.instance.Despawn(o.gameObject, 2);

        foreach (var a in stickedArrow)
        {
            a.Despawn();
        }
        stickedArrow.Clear();

        if (_healthBar == null || !_healthBar.isActiveAndEnabled)
        {
            _healthBar = UIObjectPool.instance.Spawn(MaxHealth, Health);
            _healthBar.transform.localPosition = Utils.GetUIPosition(GameSceneManager.instance.Canvas, GameSceneManager.instance.MainCamera, new Vector3(transform.position.x, head.transform.position.y + 0.8f));
            _healthBar.MaxHealth = MaxHealth;
        }

        Health += MaxHealth / 2;
        if (Health > MaxHealth)
            Health = MaxHealth;
        _healthBar.UpdateHealth(Health);
        //play sound heal
        AudioManager.instance.Play(AudioListing.Healing);
        return true;
    }

    public bool ShowEnergyShield(float timeOut)
    {
        if (IsDying || IsDied)
            return false;

        // The shield follows this character for timeOut seconds and uses the same layer rule as
        // the spawn shield.
        EnegyShield shield = PoolManager.instance.Spawn<EnegyShield>("EnergyShield");
        shield.TimeOut = timeOut;
        shield.followCharacter = this;
        shield.gameObject.transform.position = transform.position;
        
        if(IsEnemy)
            shield.gameObject.layer = GameController.LAYER_ENEMY_SHIELD;
        else if (IsRightHand && GameController.gameMode == GameMode.TwoPlayer)
            shield.gameObject.layer = GameController.LAYER_ENEMY_SHIELD;
        else
            shield.gameObject.layer = GameController.LAYER_MY_SHIELD;

        shield.gameObject.SetActive(true);
        AudioManager.instance.Play(AudioListing.Miss);
        return true;
    }

    public bool StartProtectHead()
    {
        // Only one guard at a time. The yellow tint marks it until a headshot in OnArrowHit uses
        // it up.
        if (IsDying || IsDied || IsProtectingHead)
            return false;

        IsProtectingHead = true;
        SpriteRenderer ren = head.GetComponentInChildren<SpriteRenderer>();
        ren.color = Color.yellow;
        return true;
    }

    public bool StartDoubleDamage(float lifeTime)
    {
        if (IsDying || IsDied)
            return false;

        // The weapon doubles its damage while this character is drunk for lifeTime seconds. When
        // the timer ends, the head goes back to yellow if a guard is still up, otherwise to white.
        if(weapon != null)
            weapon.SetDoubleDamage(lifeTime);

        SpriteRenderer ren = head.GetComponentInChildren<SpriteRenderer>();
        ren.color = Color.red;

        _isdrunk = true;
        StartCoroutine(_WaitingForTask(lifeTime, () => {
            ren.color = IsProtectingHead ? Color.yellow : Color.white;
            _isdrunk = false;
        }));
        return true;
    }

    public bool StartChangingPosition()
    {
        if (IsDying || IsDied)
            return false;

        // Moves to a random left-side spot and makes every registered enemy scan again, since
        // their found angles no longer fit.
        StandPosition = GameController.instance.GetRandomLeft(false);
        foreach (BaseCharacter enemy in GameController.instance.Enemies)
        {
            enemy.WillReShoot = true;
        }
        return true;
    }

    public bool CallMeteor()
    {
        if (IsDying || IsDied)
            return false;

        GameController.instance.CreateMeteor();
        return true;
    }

    protected IEnumerator _WaitingForTask(float second, System.Action callback)
    {
        // Counts whole scaled seconds and holds the count while the game is paused. The callback
        // runs once the count reaches second; for example, 2.5 fires after three seconds and any
        // value up to 1 fires after one.
        int i = 0;
        while (true)
        {
            yield return new WaitForSeconds(1);
            i++;
            yield return new WaitUntil(() => GameController.instance.IsPause == false);
            if (i >= second)
                break;
        }
        callback();
    }
}
