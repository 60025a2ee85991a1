using UnityEngine;

public class player1 : MonoBehaviour {

	public float health1 = 100.0f;

	// Use this for initialization

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Replaces the attached GUIText content every frame, so text set elsewhere does not
		// persist.
		guiText.text = ("vittu hyvaa iltaa!");
	}
}
