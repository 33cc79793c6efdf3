/*
 * When something enters the scoring trigger, it shows a win or loss screen two seconds later,
 * using a GUI camera prefab loaded in Start. The name of the trigger object this sits on decides
 * the outcome. The multiplayer flag picks the message text and whether the next-level button
 * shows.
 */
using UnityEngine;

public class Score : MonoBehaviour {
	
	private GameObject gameOverManager;
	private int level;
	private GameObject GUICamera;
	// Use this for initialization

	void Start () {
		// Kept hidden until WinLevel or LoseLevel activates it.
		GUICamera = Instantiate(Resources.Load("GUICamera"),new Vector3(0, 20, -20), Quaternion.identity) as GameObject;
		gameOverManager = GUICamera.transform.FindChild("gameOverManager").gameObject;
		GUICamera.SetActive(false);
		gameOverManager.SetActive(false);
		level = Application.loadedLevel;
	}
	
	void OnTriggerEnter(Collider col) {
		if(this.transform.name == "Player1ScoreTrigger"){ //IF IT IS P1 score trigger
			Invoke("WinLevel", 2f);
			// Saved right away so txt_continue resumes at the next build index, for example scene
			// 3 after winning scene 2.
			PlayerPrefs.SetInt("LastLevelOn", level+1);
		}
		else{
			Invoke("LoseLevel", 2f);
		}
		Destroy(col.gameObject);

	}

	void WinLevel(){
			Transform btn_next = gameOverManager.transform.FindChild("txt_playnext");
			Transform txt = gameOverManager.transform.FindChild("txt_winmessage");
			if(ModeManager.Instance.isMultiplayer){
				txt.GetComponent<TextMesh>().text = "Player 1 wins!";	
			}else{
				txt.GetComponent<TextMesh>().text = "You win!";	
			}
			gameOverManager.SetActive(true);
			GUICamera.SetActive(true);
			btn_next.gameObject.SetActive(true);
	}
	void LoseLevel(){
		Transform btn_next = gameOverManager.transform.FindChild("txt_playnext");
		Transform txt = gameOverManager.transform.FindChild("txt_winmessage");
		if(ModeManager.Instance.isMultiplayer){
				txt.GetComponent<TextMesh>().text = "Player 2 wins!";
				gameOverManager.SetActive(true);
				GUICamera.SetActive(true);
				btn_next.gameObject.SetActive(true);
		}else{
				txt.GetComponent<TextMesh>().text = "You lose...";
				gameOverManager.SetActive(true);
				GUICamera.SetActive(true);
				// Only a single-player loss hides the next-level button.
				btn_next.gameObject.SetActive(false);
		}
	}
}
