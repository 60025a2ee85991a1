using System;
using System.IO;
using Xunit;

// One class, so that the tests, which share the stand-in's static input, run one at a time.
public class ScriptTests {
	StringWriter output = new StringWriter();

	public ScriptTests() {
		// Every assertion on text reads this writer, and each test gets a new one because xUnit
		// makes a new instance per test.
		Console.SetOut(output);
	}

	// One player's turn of testi: click, then answer right after the seconds given; a negative
	// number answers wrong, more than 10 lets the time run out.
	static void Turn(Player player, string button, float seconds) {
		var game = (testi)player.script;
		player.Frame(0, button);
		if (seconds > 10) {
			// One frame with no input and more than 10 seconds of deltaTime lets the time run out.
			player.Frame(seconds, null);
			return;
		}
		// laske is read after the click frame, which draws the problem. A negative number types
		// laske plus one, so a laske of 12 with -2 types 13 after 2 seconds. The typed line holds
		// Return in the next frame, which checks the answer.
		player.Frame(Math.Abs(seconds), (game.laske + (seconds < 0 ? 1 : 0)).ToString());
		player.Frame(0, null);
	}

	[Fact]
	public void TestiRoundAttackAgainstDefend() {
		var player = new Player("testi");
		var game = (testi)player.script;
		Turn(player, "Attack", 2);
		Assert.Contains("Answer right! Player 2 turn!", output.ToString());
		Turn(player, "Defend", 5);
		Assert.Equal(100, game.pl1health);
		Assert.Equal(85, game.pl2health);
		Assert.Equal(1, game.whichplayer);
		Assert.Contains("Next round!", output.ToString());
	}

	[Theory]
	[InlineData("Attack", 2, "Attack", 5, 88, 88)] // both take half of 25, rounded to even
	[InlineData("Defend", 2, "Attack", 5, 100, 100)] // a defender with more hits blocks
	[InlineData("Defend", 5, "Defend", 2, 90, 100)] // player 2 has more hits: a quarter of 40
	[InlineData("Defend", -2, "Attack", 5, 75, 100)] // a wrong answer gives no hits
	[InlineData("Attack", 2, "Defend", 11, 100, 60)] // nor does a timeout
	public void TestiResultRules(string button1, float seconds1, string button2, float seconds2, float health1, float health2) {
		var player = new Player("testi");
		var game = (testi)player.script;
		Turn(player, button1, seconds1);
		Assert.Equal(2, game.whichplayer);
		Turn(player, button2, seconds2);
		Assert.Equal(health1, game.pl1health);
		Assert.Equal(health2, game.pl2health);
		Assert.Equal(1, game.whichplayer);
	}

	[Fact]
	public void TestiAnswerFieldKeepsOnlyDigits() {
		var player = new Player("testi");
		var game = (testi)player.script;
		player.Frame(0, "Attack");
		player.Frame(0, "x");
		player.Frame(0, null); // Enter on an empty field: the script throws, the frames go on
		Assert.Contains("FormatException", output.ToString());
		Assert.Equal(1, game.whichplayer);
		player.Frame(0, "x7");
		Assert.Equal("7", game.answer);
	}

	[Fact]
	public void TestiBackupTellsRightFromWrong() {
		var player = new Player("testi_backup");
		var game = (testi_backup)player.script;
		Assert.Equal(game.ongelma, game.guiText.text);
		player.Frame(0, game.laske.ToString());
		player.Frame(0, null);
		Assert.Contains("right answer", output.ToString());
		player.Frame(0, (game.laske + 1).ToString());
		player.Frame(0, null);
		Assert.Contains("OLET VÄÄRÄSSÄ SINÄ PASKA!", output.ToString());
	}

	[Fact]
	public void TestiBackup2DrawsANewProblemOnEnter() {
		var player = new Player("testi_backup_2");
		var game = (testi_backup_2)player.script;
		Assert.Equal("Player 1 health: 100\r\nPlayer 2 health: 100\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n" + game.ongelma, game.guiText.text);
		// Setting ongelma to null means NotNull below holds only if Enter drew a new problem.
		game.ongelma = null;
		player.Frame(0, "0");
		player.Frame(0, null);
		Assert.NotNull(game.ongelma);
	}

	[Fact]
	public void Player1ShowsItsGreeting() {
		Assert.Equal("vittu hyvaa iltaa!", new Player("player1").script.guiText.text);
	}

	// A new problem comes from a click for testi, from Enter for testi_backup_2 and from Start for testi_backup.
	[Theory]
	[InlineData("testi", "Attack")]
	[InlineData("testi_backup_2", "0")]
	[InlineData("testi_backup", null)]
	public void ProblemsTakeAllFourOperationsAndDivideEvenly(string name, string draw) {
		var player = new Player(name);
		string seen = "";
		// Two hundred draws make it all but certain that each of the four operations turns up.
		for (int i = 0; i < 200; i++) {
			if (draw == null) {
				// testi_backup draws its problem only in Start, so each draw needs a new player.
				player = new Player(name);
			}
			else {
				player.Frame(0, draw);
				player.Frame(0, null);
			}
			dynamic game = player.script;
			string[] numbers = game.ongelma.Split('+', '-', '*', '/');
			int a = int.Parse(numbers[0]), b = int.Parse(numbers[1]);
			// The operation is the character right after the first number.
			char operation = game.ongelma[numbers[0].Length];
			Assert.True(operation != '/' || a % b == 0, game.ongelma);
			int expected = operation == '+' ? a + b : operation == '-' ? a - b : operation == '*' ? a * b : a / b;
			Assert.Equal(expected, (float)game.laske);
			seen += operation;
		}
		Assert.All("+-*/", operation => Assert.Contains(operation, seen));
	}
}
