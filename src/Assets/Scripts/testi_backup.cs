using UnityEngine;
using System.Text.RegularExpressions;

public class testi_backup : MonoBehaviour {

	public string answer = null;
	public int number1 = 0; //luku yksi
	public int number2 = 0; //luku kaksi
	public float laskuTapa = 0; //tyyppi
	public float laske = 0; //asiat
	public string ongelma = null; //ongelma
	public int guiY = 300; //guin x asento
	public int guiX = 240; //guin y asento

	void OnGUI () { // tekstille paikka ja laatikko
		answer = GUI.TextField (new Rect(guiY, guiX, 100, 20), answer, 2);
		answer = Regex.Replace(answer, "[^0-9 ]", string.Empty);

		
	}

	// Use this for initialization
	void Start () {
		// The problem is drawn once in Start, so each scene load gets a single problem.
		laskuTapa = (Random.Range(1,5)); //luvut
		// The first number must be at least the second for subtraction, and division must have no
		// remainder.
		do {
		number1 = Random.Range(1,9);
		number2 = Random.Range(1,9);
		} while ((laskuTapa == 2 && number1 < number2) || (laskuTapa == 4 && number1 % number2 != 0));

		if (laskuTapa == 3) { //kertominen
			laske = number1 * number2;
			ongelma = number1 + "*" + number2;
		}
		
		if (laskuTapa == 2) { //vähennys
			laske = number1 - number2;
			ongelma = number1 + "-" + number2;
		}

		if (laskuTapa == 1) { //yhteenlasku ----------------
			laske = number1 + number2;
			ongelma = number1 + "+" + number2;
			
		}

		if (laskuTapa == 4) { //jako
			laske = number1 / number2;
			ongelma = number1 + "/" + number2;
		}
	}
	
	// Update is called once per frame
	void Update () {
		guiText.text = ongelma;

		// GetKey is true on every frame the key is held, so the check repeats for as long as
		// Return stays down.
		if(Input.GetKey(KeyCode.Return)) {
			if (int.Parse(answer) == laske) {
				print ("right answer");
			} else {
				print ("OLET VÄÄRÄSSÄ SINÄ PASKA!");
			}
		}
	}
}
