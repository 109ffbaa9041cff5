/*
 * Extends the base character with bow visuals. When enabled, it may replace the default bow with
 * the saved selection, and it spawns a brief spawn shield. SetDirect bends the drawing arm by the
 * bow's force percent and turns the pulling arm toward the bow anchor. Shoot adds the bow sound
 * and the player's shot count. Start mirrors the arm limits for right-handed characters before an
 * enemy's AI coroutine begins.
 */
using UnityEngine;

public class ArcherCharacter : BaseCharacter
{
    public GameObject arm;
    public GameObject forceArm;
    public float MaxPercent = 110;
    public float MaxHandPercent = -162.7f;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Only the local single-player archer swaps bows. The new bow is built under the old one's
        // parent at its local position and takes its scale, and then the old object is destroyed.
        if(GameController.gameMode == GameMode.SinglePlayer && !IsEnemy && GameData.GetData().BowSelected != "Bow")
        {
            GameObject o = weapon.gameObject;
            BaseWeapon w = WeaponFactory.instance.CreateWeapon(GameData.GetData().BowSelected, o.transform.parent, weapon.transform.localPosition);
            w.transform.localScale = weapon.transform.localScale;
            Destroy(o);
            weapon = w;
            weapon.gameObject.SetActive(true);
        }

        EnegyShield shield = PoolManager.instance.Spawn<EnegyShield>("EnergyShield");
        shield.followCharacter = this;
        shield.gameObject.transform.position = transform.position;
        // The spawn shield lasts one second. Enemies and the right-hand player in two-player mode
        // go on the enemy shield layer; everyone else goes on the player shield layer.
        shield.TimeOut = 1;
        if (IsEnemy)
            shield.gameObject.layer = GameController.LAYER_ENEMY_SHIELD;
        else if (IsRightHand && GameController.gameMode == GameMode.TwoPlayer)
            shield.gameObject.layer = GameController.LAYER_ENEMY_SHIELD;
        else
            shield.gameObject.layer = GameController.LAYER_MY_SHIELD;

        shield.gameObject.SetActive(true);
    }

    private void Start()
    {
        if (IsRightHand)
        {
            // Negating both limits mirrors the arm rotations for a character that faces left.
            MaxPercent = -MaxPercent;
            MaxHandPercent = -MaxHandPercent;            
        }
        if (IsEnemy && !IsTutorial)
            StartCoroutine(_WaitToAI(weapon.gameObject));
    }

    public override void SetDirect(Vector2 direct)
    {
        if (IsDied)
            return;

        base.SetDirect(direct);
        float percent = ((Bow)weapon).LastForcePercent;
        // The arm turns linearly from MaxPercent with no draw to -22 at full draw. For example,
        // with MaxPercent 110 and percent 0.5, the angle is 110 - 132 * 0.5 = 44.
        arm.transform.localEulerAngles = new Vector3(0, 0, MaxPercent - (MaxPercent + 22) * percent);

        var posi = ((Bow)weapon).GetBowAnchorWorld();
        var axis = new Vector3(posi.x, posi.y, 0) - forceArm.transform.position;
        // This takes the signed angle from forceArm's up axis to the anchor and adds it to the
        // arm's current world z rotation, so the up axis ends up pointing at the anchor.
        var angle = Vector3.Angle(axis, forceArm.transform.up);
        if (Vector3.Cross(forceArm.transform.up, axis).z < 0)
            angle = -angle;
        angle += forceArm.transform.eulerAngles.z;
        forceArm.transform.eulerAngles = new Vector3(0, 0, angle);
    }

    public override void Shoot(float force = 16)
    {
        if (IsDied)
            return;

        base.Shoot(force);
        AudioManager.instance.Play(AudioListing.Bow);
        if (!IsEnemy)
            PlayingData.instance.Shot++;
    }

    protected override void ResetArm()
    {
        base.ResetArm();
        arm.transform.localEulerAngles = new Vector3(0, 0, MaxPercent);
        forceArm.transform.localEulerAngles = new Vector3(0, 0, MaxHandPercent);
    }

    public override void OnArrowHit(Arrow arrow, Vector3 colliPos, bool IsHead = false)
    {
        base.OnArrowHit(arrow, colliPos, IsHead);
    }
}
