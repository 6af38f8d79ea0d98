/*
 * Runs the rounds. Each round picks a random word, gives it to every Guess row and clears the
 * grid. A guess found in the word list fills the current turn's row and advances the turn, while
 * any other guess flashes the input box. Guessing the answer extends the streak, and reaching six
 * turns without it resets the streak to zero.
 */
using Godot;

public partial class Root : Node
{
	[Export]
	private NodePath[] guessPaths = {};
	private Guess[] guesses;
	[Export]
	private int turn;
	[Export]
	private NodePath guessBoxPath;
	private GuessBox guessBox;
	[Export]
	private NodePath resetButtonPath;
	private Button resetButton;
	[Export]
	private NodePath guessGridPath;
	private UsedGuesses guessGrid;

	private string answer;
	private int streak;

	public override void _Ready()
	{
		guesses = new Guess[guessPaths.Length];
		for (int i = 0; i < guessPaths.Length; i++) {
			guesses[i] = GetNode<Guess>(guessPaths[i]);
		}
		guessBox = GetNode<GuessBox>(guessBoxPath);
		resetButton = GetNode<Button>(resetButtonPath);
		guessGrid = GetNode<UsedGuesses>(guessGridPath);
		NewRound();
	}

	public void NewRound() {
		answer = WordList.GetRandomWord();
		foreach (Guess guess in guesses) {
			guess.ResetGuess();
			guess.SetWord(answer);
		}
		turn = 0;
		guessGrid.ResetGrid();
		guessBox.Show();
		resetButton.Hide();
	}

	public void SubmitGuess(string guess) {
		if (WordList.IsWord(guess)) {
			guesses[turn].SubmitGuess(guess);
			turn += 1;
			guessBox.Text = "";
		}
		else {
			guessBox.ShowRed();
		}

		if (guess == answer) {
			guessBox.Hide();
			streak += 1;
			if (streak == 1) {
				resetButton.Text = "You Got It!";
			}
			else {
				// For example, a third consecutive win shows "3 in a row!".
				resetButton.Text = streak + " in a row!";
			}
			resetButton.Show();
		}
		else if (turn >= 6) {
			guessBox.Hide();
			resetButton.Text = "Out of Guesses";
			resetButton.Show();
			streak = 0;
		}
	}
}
