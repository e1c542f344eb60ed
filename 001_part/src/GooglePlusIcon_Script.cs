/*
 * Shows a plus button for a fixed profile while the component is enabled, and hides it when it is
 * disabled or destroyed.
 */
using UnityEngine;

public class GooglePlusIcon_Script : MonoBehaviour {

	private AN_PlusButton PlusButton;

	void OnEnable () {
		PlusButton = new AN_PlusButton("https://social.example/profile/000000000000000000000", AN_PlusBtnSize.SIZE_TALL, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);

		// Position scales with the screen: at 1920x1080, x = (int)(1920*0.0938) = 180 and y = 756.
		int x = (int)(Screen.width * 0.0938f);
		int y = (int)(Screen.height * 0.7f);
		
		PlusButton.Show();
		PlusButton.SetPosition(x, y);
	}

	void OnDisable(){
		PlusButton.Hide();
	}

	void OnDestroy(){
		PlusButton.Hide();
	}
}
