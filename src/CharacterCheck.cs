/*
 * Tracks which tagged character first occupies each of ten trigger areas. The trigger's own object
 * name picks the slot, from AreaCheck0 to AreaCheck9. Entry and exit toggle a PlayerPrefs integer
 * flag under that same name, and entry records the entrant's object name. The name array is
 * static, so every instance writes into the one array, each to its own index.
 */
using UnityEngine;

public class CharacterCheck : MonoBehaviour {
	/// <summary>
	/// Indexed by area number. An entry is only written when the area's flag is 0, and exits never
	/// clear it, so it keeps the last recorded occupant after that character leaves.
	/// </summary>
	public static string[] playerName = new string[10];

	public GameObject[] Areas;

	// Start is called before the first frame update
	void Start() {

	}

	// Update is called once per frame
	void Update() {

	}

	/// <summary>
	/// Only the block whose name matches this trigger's object can run, and only for colliders
	/// tagged CharacterPlayer. A trigger with any other name does nothing.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (this.gameObject.name == "AreaCheck0" && other.gameObject.tag == "CharacterPlayer") {
			// GetInt returns 0 for a missing key, so an area never seen before counts as free.
			// While the flag is 1, a second character entering is ignored and the first name
			// stays.
			if (PlayerPrefs.GetInt("AreaCheck0") == 0) {
				PlayerPrefs.SetInt("AreaCheck0", 1);
				playerName[0] = other.gameObject.name;
			}
		}

		if (this.gameObject.name == "AreaCheck1" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck1") == 0) {
				playerName[1] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck1", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck2" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck2") == 0) {
				playerName[2] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck2", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck3" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck3") == 0) {
				playerName[3] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck3", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck4" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck4") == 0) {
				playerName[4] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck4", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck5" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck5") == 0) {
				playerName[5] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck5", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck6" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck6") == 0) {
				playerName[6] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck6", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck7" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck7") == 0) {
				playerName[7] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck7", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck8" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck8") == 0) {
				playerName[8] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck8", 1);
			}
		}

		if (this.gameObject.name == "AreaCheck9" && other.gameObject.tag == "CharacterPlayer") {
			if (PlayerPrefs.GetInt("AreaCheck9") == 0) {
				playerName[9] = other.gameObject.name;
				PlayerPrefs.SetInt("AreaCheck9", 1);
			}
		}
	}

	/// <summary>
	/// Frees the area so the next tagged character to enter is recorded. Any tagged character
	/// leaving clears the flag, not only the one whose name was stored.
	/// </summary>
	void OnTriggerExit(Collider other) {
		// Since the flags live in PlayerPrefs rather than in fields, an area left flagged at 1
		// stays occupied for later loads until a tagged character exits it.
		if (this.gameObject.name == "AreaCheck0" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck0") == 1) {
			PlayerPrefs.SetInt("AreaCheck0", 0);
			Debug.Log(PlayerPrefs.GetInt("AreaCheck0"));
		}

		if (this.gameObject.name == "AreaCheck1" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck1") == 1) {
			PlayerPrefs.SetInt("AreaCheck1", 0);
		}

		if (this.gameObject.name == "AreaCheck2" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck2") == 1) {
			PlayerPrefs.SetInt("AreaCheck2", 0);
		}

		if (this.gameObject.name == "AreaCheck3" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck3") == 1) {
			PlayerPrefs.SetInt("AreaCheck3", 0);
		}

		if (this.gameObject.name == "AreaCheck4" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck4") == 1) {
			PlayerPrefs.SetInt("AreaCheck4", 0);
		}

		if (this.gameObject.name == "AreaCheck5" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck5") == 1) {
			PlayerPrefs.SetInt("AreaCheck5", 0);
		}

		if (this.gameObject.name == "AreaCheck6" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck6") == 1) {
			PlayerPrefs.SetInt("AreaCheck6", 0);
		}

		if (this.gameObject.name == "AreaCheck7" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck7") == 1) {
			PlayerPrefs.SetInt("AreaCheck7", 0);
		}

		if (this.gameObject.name == "AreaCheck8" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck8") == 1) {
			PlayerPrefs.SetInt("AreaCheck8", 0);
		}

		if (this.gameObject.name == "AreaCheck9" && other.gameObject.tag == "CharacterPlayer" && PlayerPrefs.GetInt("AreaCheck9") == 1) {
			PlayerPrefs.SetInt("AreaCheck9", 0);
		}
	}
}
