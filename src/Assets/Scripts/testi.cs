//MATIIKKA PELI! 

using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// Two-player turn game: each player picks Attack or Defend, then solves a random arithmetic
/// problem against a 10-second timer, and the time left becomes hit points that Result settles once
/// player 2's turn ends.
/// </summary>
public class testi : MonoBehaviour {

	public string answer = null; // vastaus
	public int number1 = 0; //luku yksi
	public int number2 = 0; //luku kaksi
	/// <summary>
	/// Holds an integer 1 to 4 that picks the operation: 1 addition, 2 subtraction, 3
	/// multiplication, 4 division.
	/// </summary>
	public float laskuTapa = 0; //tyyppi
	/// <summary>
	/// The correct answer that the typed number is compared against.
	/// </summary>
	public float laske = 0; //asiat
	public string ongelma = null; //ongelma
	/// <summary>
	/// guiY is passed as the x coordinate of the text field and guiX as the y coordinate.
	/// </summary>
	public int guiY = 300; //guin x asento
	public int guiX = 240; //guin y asento
	public string hoo = null;
	public bool pl1attack = false;
	public bool pl1defend = false;
	public bool pl2attack = false;
	public bool pl2defend = false;
	public bool timerOn = false;
	/// <summary>
	/// Hit value earned by a correct answer; stays 0 after a wrong answer or a timeout until Result
	/// resets it.
	/// </summary>
	public float player1hits = 0;
	public float player2hits = 0;
	public float pl1health = 100.0f;
	public float pl2health = 100.0f;
	/// <summary>
	/// Either 1 or 2; flips at the end of every turn.
	/// </summary>
	public int whichplayer = 1;
	/// <summary>
	/// Seconds left in the current turn; set back to 10 whenever a turn ends.
	/// </summary>
	public float timer = 10.0f;

	void OnGUI () { // tekstille paikka ja laatikko
		// A maximum length of 2 fits every possible answer, the largest being 8*8 = 64.
		answer = GUI.TextField (new Rect(guiY, guiX, 100, 20), answer, 2);
		answer = Regex.Replace(answer, "[^0-9 ]", string.Empty);
		// Each button records the choice for whichever player's turn it is and starts a new
		// problem and its countdown.
		if (GUI.Button(new Rect(100, 100, 250, 100), "Attack")) {
			if (whichplayer == 1) {
				pl1attack = true;
				StartMatikka();
			}
			else {
				pl2attack = true;
				StartMatikka();
			}
		}
		if (GUI.Button(new Rect(250, 100, 250, 100), "Defend")) {
			if (whichplayer == 1) {
				pl1defend = true;
				StartMatikka();
			}
			else {
				pl2defend = true;
				StartMatikka();
			}
		}
	}

	// Use this for initialization
	void Start () {
	}

	void StartMatikka () { // random satunaisuus asioille
		// Random.Range with ints excludes the upper bound, so this gives 1 to 4 and the operands
		// below 1 to 8.
		laskuTapa = (Random.Range(1,5)); //luvut
		// Redraws until subtraction can't go negative and division divides evenly, e.g. 8/3 is
		// rejected while 6/3 is kept, so the integer division further down is exact.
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
		// Starts the countdown that Update watches.
		timerOn = true;
	}

	// Update is called once per frame
	void Update () {
		if (timerOn) {
			timer -= Time.deltaTime;
			guiText.text = ("Player 1 health: " + pl1health + "\r\nPlayer 2 health: " + pl2health + "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n" + ongelma);

			// Running out of time ends the turn with no hits; after player 2 it also settles the
			// round.
			if(timer < 0.0f) {
				if (whichplayer == 1) {
					timerOn = false;
					whichplayer = 2;
					timer = 10.0f;
					Debug.Log("Player 1 used too much time. Player 2 turn!");
				}
				else {
					timerOn = false;
					whichplayer = 1;
					timer = 10.0f;
					Debug.Log ("Player 2 used too much time.");
					Result();
				}
			}

			if(Input.GetKey(KeyCode.Return)) {
				// A correct answer turns the remaining seconds into hits.
				if (int.Parse(answer) == laske) {
					if (whichplayer == 1) {
						// For example, answering with 6.28 s left gives 31.4, which Result rounds
						// to 31.
						player1hits = timer;
						player1hits *= 5.0f;
						timerOn = false;
						whichplayer = 2;
						timer = 10.0f;
						Debug.Log ("Answer right! Player 2 turn!");
					}
					else {
						player2hits = timer;
						player2hits *= 5.0f;
						timerOn = false;
						whichplayer = 1;
						timer = 10.0f;
						Result();
					}
				}
				else {
					if (whichplayer == 1) {
						timerOn = false;
						whichplayer = 2;
						timer = 10.0f;
						Debug.Log ("Answer wrong. Player 2 turn!");
					}
					else {
						timerOn = false;
						whichplayer = 1;
						timer = 10.0f;
						Result();
					}
				}
			}
		}

		

	}

	void Result() {
		player1hits = Mathf.Round (player1hits);
		player2hits = Mathf.Round (player2hits);
		Debug.Log ("Hit: Player 1: " + player1hits + " Player 2: " + player2hits);
		// Defending cancels the attack unless the attacker scored more; then only the difference
		// lands, e.g. 40 against 30 deals 10.
		if (pl1attack && pl2defend) {
			if (player1hits > player2hits) {
				pl2health -= (player1hits - player2hits);
				Debug.Log ("Player 1 Attacked. Player 2 Defended. Player 2 takes reduced damage.");
			} 
			else {
				Debug.Log ("Player 1 Attacked. Player 2 Defended. Player 2 blocks attack!");
			}
		}
		else if (pl1defend && pl2attack) {
			if (player1hits < player2hits) {
				pl1health -= (player2hits - player1hits);
				Debug.Log ("Player 1 Defended. Player 2 Attacked. Player 1 takes reduced damage.");
			} 
			else {
				Debug.Log ("Player 1 Defended. Player 2 Attacked. Player 1 blocks attack!");
			}
		}
		else if (pl1attack && pl2attack) {
			// When both attack, each player loses half of the smaller hit value, so 40 and 30 cost
			// both players 15.
			if (player1hits <= player2hits) {
				pl1health -= Mathf.Round (player1hits/2);
				pl2health -= Mathf.Round (player1hits/2);
				Debug.Log ("Player 1 Attacked. Player 2 Attacked. Both players take damage " + Mathf.Round (player1hits/2));
			} 
			else {
				pl1health -= Mathf.Round (player2hits/2);
				pl2health -= Mathf.Round (player2hits/2);
				Debug.Log ("Player 1 Attacked. Player 2 Attacked. Both players take damage " + Mathf.Round (player2hits/2));
			} 
		}
		else {
			// Any other flag combination lands here; the larger hit value deals a quarter of
			// itself to the other player, and ties go to player 1.
			if (player1hits >= player2hits) {
				pl2health -= Mathf.Round (player1hits/4);
				Debug.Log ("Player 1 Defended. Player 2 Defended. Player 1 hits Player 2. Player 2 takes damage " + Mathf.Round (player1hits/4));
			} 
			else {
				pl1health -= Mathf.Round (player2hits/4);
				Debug.Log ("Player 1 Defended. Player 2 Defended. Player 2 hits Player 1. Player 1 takes damage " + Mathf.Round (player2hits/4));
			} 
		}
		// Reporting a death does not stop play, so health can keep dropping below zero.
		if (pl2health < 0.0f) {
			Debug.Log ("Player 2 died. Player 1 wins!");
		}
		if (pl1health < 0.0f) {
			Debug.Log ("Player 1 died. Player 2 wins!");
		}
		// Clears the choices and hits so the next round starts fresh; whichplayer is already back
		// at 1 here.
		pl1attack = false;
		pl1defend = false;
		pl2attack = false;
		pl2defend = false;
		player1hits = 0;
		player2hits = 0;
		guiText.text = ("Player 1 health: " + pl1health + "\r\nPlayer 2 health: " + pl2health + "\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n" + ongelma);
		Debug.ClearDeveloperConsole ();
		Debug.Log ("Next round!");
}
}
