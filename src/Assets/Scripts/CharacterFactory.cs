/*
 * Spawns characters by cloning template objects, matched by GameObject name. Awake deactivates the
 * templates, and CreateCharacter returns null when no template has that name.
 */
using UnityEngine;

public class CharacterFactory : MonoSingleton<CharacterFactory> {

	public BaseCharacter[] characters;

    private void Awake()
    {
        foreach (var character in characters)
            character.gameObject.SetActive(false);
    }

    public BaseCharacter CreateCharacter (string name, Vector2 postion) {
		foreach (BaseCharacter character in characters) {
			if (character.gameObject.name == name) {
                GameObject obj = Instantiate(character.gameObject, transform.parent);
                // The spawn x is -15 for a negative target x and +15 otherwise. For example, a
                // target of (-3, 2) starts at (-15, 2, 0).
                obj.transform.position = new Vector3(postion.x < 0 ? -15 : 15, postion.y, 0);
                BaseCharacter baseCharacter = obj.GetComponent<BaseCharacter>();
                baseCharacter.StandPosition = postion;
                return baseCharacter;
			}
		}
        return null;
	}

}
