/*
 * Instantiates the weapon prefab whose object name matches under parent at localPosition. It gives
 * a Bow the BaseCharacter found on parent or above, and puts the weapon and all its children,
 * inactive ones included, on that character's layer, so the layer checks of arrows and shields
 * treat it as that character's side.
 */
using UnityEngine;

/// <summary>
/// Makes the bows of the shop, by their item ids.
/// </summary>
public class WeaponFactory : MonoBehaviour
{
    public static WeaponFactory instance { get; private set; }

    public BaseWeapon[] weapons;

    private void Awake()
    {
        instance = this;
    }

    public BaseWeapon CreateWeapon(string name, Transform parent, Vector3 localPosition)
    {
        BaseWeapon prefab = System.Array.Find(weapons, w => w.gameObject.name == name);
        BaseWeapon weapon = Instantiate(prefab.gameObject, parent).GetComponent<BaseWeapon>();
        weapon.transform.localPosition = localPosition;
        BaseCharacter character = parent.GetComponentInParent<BaseCharacter>();
        Bow bow = weapon as Bow;
        if (bow != null)
            bow.character = character;
        foreach (Transform t in weapon.GetComponentsInChildren<Transform>(true))
            t.gameObject.layer = character.gameObject.layer;
        return weapon;
    }
}
