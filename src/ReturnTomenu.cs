using UnityEngine;

// This script simply returns you to the menu if you press the 'O' button.
public class ReturnTomenu : MonoBehaviour
{
	void Update()
	{
		// Only player one's O button is checked; other controllers are ignored.
		if (OuyaExampleCommon.GetButtonDown(OuyaSDK.KeyEnum.BUTTON_O, OuyaSDK.OuyaPlayer.player1))
		{
			Application.LoadLevel("startscreen");
		}
	}
}
