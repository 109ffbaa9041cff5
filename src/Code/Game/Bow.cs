/*
 * A bow that keeps a nocked arrow from the pool, plus two side arrows in multi-arrow mode, and
 * pulls it and the string back according to the aim vector. SetDirect turns drag length into a
 * force and moves the string and arrows by that fraction of the full pull. For the local player,
 * when the orbit option or the tutorial is on, it also lays out trajectory dots. Shoot releases
 * the arrows to the pool's transform, schedules a new arrow after 0.3 seconds and reports
 * consumption of special arrows. SwitchArrowTo replaces any arrows that are currently nocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Bow : BaseWeapon
{
    public BaseCharacter character;
    public LineRenderer lineRenderer;
    public float PullPosX;
    public float ArrowPosX;
    public float MaxForce = 16;
    public float ArrowSpeedMultiples = 1;
    public int DamagePlus;
    public float LastForcePercent { get; set; }

    /// <summary>
    /// The fallback type used when the bow is switched to ArrowType.Arrow, and the name used for
    /// multi-arrow loads after a switch.
    /// </summary>
    public ArrowType OriginArrow;
    public ArrowType ArrowType;
    


    /// <summary>
    /// Pool key read by Respawn; in multi-arrow mode it holds a single-arrow type's name instead.
    /// </summary>
    private string _arrowName;
    private Arrow currentArrow;
    /// <summary>
    /// Rest point of the string: the first line point with y set to 0. Pull offsets are added to
    /// its x.
    /// </summary>
    private Vector3 normalLine;
    private Arrow[] subArrow = new Arrow[2];
    /// <summary>
    /// Current pull offset on x; Respawn adds it so that new arrows appear at the drawn position.
    /// </summary>
    private float _lastTransPosX;
    private List<SpriteRenderer> orbitPoint = new List<SpriteRenderer>();
    private bool isShowOrbit;
    /// <summary>
    /// Counts light arrows as they are loaded, so their damage alternates between 1 and 2.
    /// </summary>
    private int _lightArrowShotingCount;
    void Start()
    {
        isShowOrbit = GameData.GetData().orbit;

        _arrowName = ArrowType != ArrowType.MultiArrow ? ArrowType.ToString() : ArrowType.Arrow.ToString();
        IsRightHand = character.IsRightHand;
        if (IsRightHand)
        {
            // Right-handed bows face the other way, so the x offsets are mirrored once at start.
            ArrowPosX = -ArrowPosX;
            PullPosX = -PullPosX;
        }
        normalLine = new Vector3(lineRenderer.GetPosition(0).x, 0, lineRenderer.GetPosition(0).z);
        // The first arrow appears after the same 0.3 second delay used after each shot.
        StartCoroutine(_WaitToRespawnArrow(0.3f));
    }

    public void SwitchArrowTo(ArrowType arrowType)
    {
        // Switching to ArrowType.Arrow restores OriginArrow rather than forcing plain arrows.
        ArrowType = arrowType == ArrowType.Arrow ? OriginArrow : arrowType;
        _arrowName = ArrowType != ArrowType.MultiArrow ? ArrowType.ToString() : OriginArrow.ToString();

        // Replaces arrows only when one is nocked. If a respawn is already pending after a shot,
        // it picks up the new type because Respawn reads _arrowName at that time.
        if (currentArrow != null)
        {
            currentArrow.Despawn();
            currentArrow = null;
            foreach (var arrow in subArrow)
            {
                if (arrow != null)
                {
                    arrow.Despawn();
                }
            }
            subArrow[0] = null;
            subArrow[1] = null;
            StartCoroutine(_WaitToRespawnArrow(0));
        }
    }

    /// <summary>
    /// Spawns the main arrow and, in multi-arrow mode, two side arrows 0.15 above and below it,
    /// tilted by plus and minus 8 degrees.
    /// </summary>
    System.Collections.IEnumerator _WaitToRespawnArrow(float delay = 0.3f)
    {
        yield return new WaitForSeconds(delay);
        Arrow newArrow = Respawn();
        newArrow.IsRightHand = IsRightHand;
        currentArrow = newArrow;
        currentArrow.gameObject.SetActive(true);
        if (ArrowType == ArrowType.MultiArrow)
        {
            subArrow[0] = Respawn();
            subArrow[0].IsRightHand = IsRightHand;
            subArrow[0].gameObject.transform.localPosition = new Vector3(currentArrow.gameObject.transform.localPosition.x + _lastTransPosX, currentArrow.gameObject.transform.localPosition.y + 0.15f, 0);
            subArrow[0].gameObject.transform.eulerAngles = new Vector3(0, 0, currentArrow.gameObject.transform.eulerAngles.z + 8);
            subArrow[0].gameObject.SetActive(true);
            subArrow[1] = Respawn();
            subArrow[1].IsRightHand = IsRightHand;
            subArrow[1].gameObject.transform.localPosition = new Vector3(currentArrow.gameObject.transform.localPosition.x + _lastTransPosX, currentArrow.gameObject.transform.localPosition.y - 0.15f, 0);
            subArrow[1].gameObject.transform.eulerAngles = new Vector3(0, 0, currentArrow.gameObject.transform.eulerAngles.z - 8);
            subArrow[1].gameObject.SetActive(true);
        }
        else if (ArrowType == ArrowType.LightArrow)
        {
            _lightArrowShotingCount++;
            // Even counts give 2 and odd counts give 1, so the first light arrow deals 1 and the
            // second deals 2; this replaces the damage Respawn computed.
            if (_lightArrowShotingCount % 2 == 0)
            {
                currentArrow.Damage = 2;
            }
            else
            {
                currentArrow.Damage = 1;
            }
        }
        
    }

    /// <summary>
    /// Takes an inactive arrow from the pool by _arrowName and parents it to the bow at the current
    /// pull. It then sets damage and facing, and gives the arrow and its direct children the arrow
    /// layer that matches the bow owner's layer. For example, DefaultDamage 3 with DamagePlus 1
    /// gives 4, or 8 under double damage. Callers activate it.
    /// </summary>
    private Arrow Respawn()
    {
        var newArrow = PoolManager.instance.Spawn<Arrow>(_arrowName, false);
        newArrow.transform.parent = transform;
        newArrow.transform.localPosition = new Vector3(ArrowPosX + _lastTransPosX, 0, 1);
        newArrow.transform.localEulerAngles = Vector3.zero;


        if (IsDoubleDamage)
        {
            newArrow.Damage = (newArrow.DefaultDamage + DamagePlus) * 2;
        }
        else
        {
            newArrow.Damage = newArrow.DefaultDamage + DamagePlus;
        }

        if (IsRightHand)
        {
            // Right-handed arrows are turned 180 degrees around y so they face left.
            newArrow.transform.localEulerAngles = new Vector3(newArrow.transform.localEulerAngles.x, 180, newArrow.transform.localEulerAngles.z);
        }
        else
        {
            newArrow.transform.localEulerAngles = Vector3.zero;
        }

        // Only direct children get the new layer, not deeper descendants.
        if (gameObject.layer == GameController.LAYER_ENEMY_CHARACTER)
        {
            newArrow.gameObject.layer = GameController.LAYER_ENEMY_ARROW;
            foreach (Transform t in newArrow.transform)
            {
                t.gameObject.layer = GameController.LAYER_ENEMY_ARROW;
            }
        }
        else if (gameObject.layer == GameController.LAYER_MY_CHARACTER)
        {
            newArrow.gameObject.layer = GameController.LAYER_MY_ARROW;
            foreach (Transform t in newArrow.transform)
            {
                t.gameObject.layer = GameController.LAYER_MY_ARROW;
            }
        }
        return newArrow;
    }


    /// <summary>
    /// Does nothing without a nocked arrow. With MaxForce 16, a multiplier of 1 and no double
    /// damage, a drag of 80 becomes force 8 and percentForce 0.5, which moves the string and arrows
    /// halfway from rest toward PullPosX.
    /// </summary>
    public override void SetDirect(Vector2 direct)
    {
        if (currentArrow == null)
            return;
        var transForce = TranslateForce(direct.magnitude);
        float percentForce = transForce/(MaxForce*(IsDoubleDamage ? 1.5f : 1)*ArrowSpeedMultiples);
        _lastTransPosX = (PullPosX - normalLine.x) * percentForce;
        lineRenderer.SetPosition(1, new Vector3(normalLine.x + _lastTransPosX, normalLine.y, normalLine.z));
        currentArrow.transform.localPosition = new Vector3(ArrowPosX + _lastTransPosX, 0, 0);
        LastForcePercent = percentForce;
        if (ArrowType == ArrowType.MultiArrow)
        {
            foreach (Arrow arrow in subArrow)
            {
                arrow.transform.localPosition = new Vector3(ArrowPosX + _lastTransPosX, arrow.transform.localPosition.y, 0);
            }
        }
        // Trajectory dots are drawn only for the non-enemy character, and the previous dots go
        // back to the pool on every call.
        if (isShowOrbit || GameController.gameMode == GameMode.Tutorial)
        {
            if (!character.IsEnemy)
            {
                foreach (var point in orbitPoint)
                {
                    PoolManager.instance.Despawn(point.gameObject);
                }
                orbitPoint.Clear();

                float x1 = 0;
                float y1 = 0;

                float x;
                // The aim angle is capped at 60 degrees here, while the base rotation caps at 70.
                float angle = Vector2.Angle(IsRightHand ? Vector2.left : Vector2.right, direct);
                if (angle > 60)
                    angle = 60;
                if (direct.y < 0)
                    angle = -angle;
                angle = Mathf.Deg2Rad*angle;

                // Treats x as time in projectile motion, x = v cos(a) t and y = v sin(a) t - g
                // t²/2, sampled from 0.05 in steps of 0.05 while below 0.4, and mirrored for
                // right-handed bows.
                for (x = 0.05f; x < 0.4f; x = x + 0.05f)
                {
                    x1 = transForce*Mathf.Cos(angle)*x;
                    y1 = transForce*Mathf.Sin(angle)*x - Arrow.Gravity*x*x/2;
                    Vector3 location = new Vector3(gameObject.transform.position.x + (IsRightHand ? -x1 : x1), gameObject.transform.position.y + y1, 0);
                    SpriteRenderer bg = PoolManager.instance.Spawn<SpriteRenderer>("OrbitPoint", false);
                    bg.gameObject.transform.position = location;
                    bg.gameObject.transform.localScale /= 2;
                    // Alpha is 0.9 at the first dot and falls by 0.1 for each later dot.
                    bg.color = new Color(bg.color.r, bg.color.g, bg.color.b, 1 - (x*2));
                    orbitPoint.Add(bg);
                    bg.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// The force goes through TranslateForce, so the same divide-by-10 and cap as in SetDirect
    /// apply. The side arrows share the main arrow's force.
    /// </summary>
    public override void Shoot(float force = 16)
    {
        if (currentArrow == null)
            return;
        force = TranslateForce(force);
        // Reparenting to the pool transform stops the flying arrow from following the bow.
        currentArrow.transform.parent = PoolManager.instance.transform;
        currentArrow.Shoot(force);
        currentArrow = null;
        if (ArrowType == ArrowType.MultiArrow)
        {
            foreach (Arrow arrow in subArrow)
            {
                arrow.transform.parent = PoolManager.instance.transform;
                arrow.Shoot(force);
            }
            subArrow[0] = null;
            subArrow[1] = null;
        }

        // The next arrow spawns 0.3 seconds later, after _lastTransPosX has already been reset to
        // 0 below.
        StartCoroutine(_WaitToRespawnArrow(0.3f));
        _lastTransPosX = 0;
        lineRenderer.SetPosition(1, normalLine);
        ClearOrbit();

        // Ordinary arrows cost nothing. For special ones, the inventory consume result is passed
        // to the HUD under the arrow's name.
        if(!character.IsEnemy && ArrowType != ArrowType.Arrow)
            HUDCombat.instance.OnConsume(ArrowType.ToString(), GameData.GetData().Inventory.ConsumeItem(ArrowType.ToString()));
    }

    public void ClearOrbit()
    {
        if (isShowOrbit || GameController.gameMode == GameMode.Tutorial)
        {
            if (!character.IsEnemy)
            {
                foreach (var point in orbitPoint)
                {
                    PoolManager.instance.Despawn(point.gameObject);
                }
                orbitPoint.Clear();
            }
        }
    }

    /// <summary>
    /// World position of the string's pulled point.
    /// </summary>
    public Vector3 GetBowAnchorWorld()
    {
        return lineRenderer.gameObject.transform.TransformPoint(lineRenderer.GetPosition(1));
    }

    /// <summary>
    /// Divides raw input by 10 and caps it at MaxForce times ArrowSpeedMultiples, raised by half
    /// under double damage. For example, 200 with MaxForce 16 gives 16, or 20 under double damage
    /// where the cap is 24.
    /// </summary>
    float TranslateForce(float force)
    {
        force = force/10;
        if (force > MaxForce*(IsDoubleDamage?1.5f:1)*ArrowSpeedMultiples)
            force = MaxForce*(IsDoubleDamage ? 1.5f : 1)*ArrowSpeedMultiples;
        return force;
    }

    /// <summary>
    /// Side arrows are despawned only when a main arrow is nocked.
    /// </summary>
    public override void DespawnSubItem()
    {
        base.DespawnSubItem();
        if (currentArrow != null)
        {
            currentArrow.Despawn();
            foreach (var arrow in subArrow)
            {
                if (arrow != null)
                {
                    arrow.Despawn();
                }
            }
        }
    }

    public override void OnPlayerDied()
    {
        base.OnPlayerDied();
        ClearOrbit();
    }
}
