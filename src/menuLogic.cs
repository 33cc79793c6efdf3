/*
 * Sends SelectButton, DeselectButton and Selected messages to the panel's buttons, stepping
 * through them in array order.
 */
using UnityEngine;

// On each menu panel: the d-pad moves the highlight, 'O' chooses.
public class menuLogic : MonoBehaviour {

	public GameObject[] buttons;
	/// <summary>
	/// -1 means nothing is highlighted yet; the first Update highlights button 0.
	/// </summary>
	private int selected = -1;

	void Update () {
		if (selected < 0) {
			selected = 0;
			buttons[selected].SendMessage("SelectButton");
		}
		if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_DOWN, OuyaSDK.OuyaPlayer.player1)) {
			Move(1);
		}
		if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_DPAD_UP, OuyaSDK.OuyaPlayer.player1)) {
			// Adding Length - 1 modulo Length steps back by one: with 3 buttons, 0 goes to 2.
			Move(buttons.Length - 1);
		}
		if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_O, OuyaSDK.OuyaPlayer.player1)) {
			buttons[selected].SendMessage("Selected");
		}
	}

	void Move (int by) {
		buttons[selected].SendMessage("DeselectButton");
		do {
			selected = (selected + by) % buttons.Length;
		} while (!buttons[selected].activeSelf);
		buttons[selected].SendMessage("SelectButton");
	}
}
