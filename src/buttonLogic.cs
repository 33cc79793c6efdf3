/*
 * Drives a menu button: it scales up on select and back on deselect, and on a Selected message it
 * runs an action chosen by the GameObject's name, such as loading a scene, quitting, swapping
 * which menu panel is active, or sending Buy to a purchase handler on the same object.
 */
using UnityEngine;

public class buttonLogic : MonoBehaviour {

	public Vector3 overrideScale = new Vector3(0.15f,0.15f,0.15f);
	private Vector3 prevScale = Vector3.zero;
	// Use this for initialization
	void Start () {
		// Captured once at Start so DeselectButton can restore the scene's own scale after
		// overrideScale was applied.
		prevScale = transform.localScale;
	}
	
	void SelectButton() {       
		transform.localScale = overrideScale;
	}

	void DeselectButton() {
	 	transform.localScale = prevScale;
	}
	
	void Selected() {       //when the "Selected" message is received
			if(this.gameObject.name == "txt_playagain"){
				Application.LoadLevel(Application.loadedLevel);
			}
			if(this.gameObject.name == "txt_menu"){
				Application.LoadLevel("startscreen");
			}
			if(this.gameObject.name == "txt_playnext"){
				Application.LoadLevel(Application.loadedLevel + 1);
			}
			if(this.gameObject.name == "txt_play"){
				Application.LoadLevel(2);
			}
			if(this.gameObject.name == "txt_continue"){
				// Score stores this when player 1 wins; an unset value reads as 0, and anything
				// below 2 falls back to scene 2, so 0 becomes 2.
				int levelTo = PlayerPrefs.GetInt("LastLevelOn");
				if(levelTo < 2){
					levelTo = 2;
				}
				Application.LoadLevel(levelTo);
			}
			if(this.gameObject.name == "txt_quit"){
				Application.Quit();
			}
			if(this.gameObject.name == "txt_select_mp"){
				// Unpaid players get the gui_multiselect panel instead of a game; hiding this
				// button's parent closes the panel it sat in.
				if(ModeManager.Instance.Paid){
					ModeManager.Instance.isMultiplayer = true;
					Application.LoadLevel(2);
				}else{
					GameObject root = this.gameObject.transform.root.gameObject;
					GameObject GUI = root.transform.FindChild("gui_multiselect").gameObject;
					GUI.SetActive(true);
					this.gameObject.transform.parent.gameObject.SetActive(false);
				}
			}
			if(this.gameObject.name == "txt_select_sp"){
					ModeManager.Instance.isMultiplayer = false;
					GameObject root = this.gameObject.transform.root.gameObject;
					GameObject GUI = root.transform.FindChild("gui_newgame").gameObject;
					GUI.SetActive(true);
					this.gameObject.transform.parent.gameObject.SetActive(false);
			}
			if(this.gameObject.name == "txt_backtomenu"){
				GameObject root = this.gameObject.transform.root.gameObject;
				GameObject GUI = root.transform.FindChild("gui_selectmode").gameObject;
				GUI.SetActive(true);
				this.gameObject.transform.parent.gameObject.SetActive(false);
			}
			if(this.gameObject.name == "txt_mpbuy_1"){
				OuyaSDK.Purchasable pc = new OuyaSDK.Purchasable();
				pc.productId = "pb_pay_1";
				// Buy is handled by a component on this same GameObject, such as PurchaseFull; the
				// product id picks what is bought.
				this.gameObject.SendMessage("Buy", pc);
			}
			if(this.gameObject.name == "txt_mpbuy_2"){
				OuyaSDK.Purchasable pc = new OuyaSDK.Purchasable();
				pc.productId = "pb_pay_2";
				this.gameObject.SendMessage("Buy", pc);
			}
			if(this.gameObject.name == "txt_mpbuy_3"){
				OuyaSDK.Purchasable pc = new OuyaSDK.Purchasable();
				pc.productId = "pb_pay_3";
				this.gameObject.SendMessage("Buy", pc);
			}
			if(this.gameObject.name == "txt_mpbuy_4"){
				OuyaSDK.Purchasable pc = new OuyaSDK.Purchasable();
				pc.productId = "pb_pay_4";
				this.gameObject.SendMessage("Buy", pc);
			}
			// Opens the same gui_multiselect panel as the unpaid multiplayer path.
			if(this.gameObject.name == "support"){
				GameObject root = this.gameObject.transform.root.gameObject;
				GameObject GUI = root.transform.FindChild("gui_multiselect").gameObject;
				GUI.SetActive(true);
				this.gameObject.transform.parent.gameObject.SetActive(false);
			}
	}
}
