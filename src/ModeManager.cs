/*
 * Keeps a single mode holder across scene loads; the first Awake claims Instance and reads Paid,
 * and any later copy destroys its own object.
 */
using UnityEngine;
public class ModeManager : MonoBehaviour {

	static ModeManager _instance = null;
	public static ModeManager Instance { 
		get { 
			return _instance; 
		} 
	}

	public bool Paid;
	public bool isMultiplayer;

	void Awake () {
		if (_instance != null && _instance != this) {
			Destroy(this.gameObject);
		}
		else {
			_instance = this;
			DontDestroyOnLoad(this.gameObject);
			Paid = PlayerPrefs.GetInt("Paid") == 1;
		}
	}
}
