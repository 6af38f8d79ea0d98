/*
 * Shows a submitted five-letter guess in a row of letter boxes, revealing one box at a time
 * against the answer. SubmitGuess clears the row and restarts the timer. Each frame, _Process then
 * advances the timer, and every box whose delay has passed shows its letter. The letter is
 * coloured green when it is in the right spot, orange when it is elsewhere in the answer, or left
 * white, and it is reported to the used-letter grid. SetWord must be called before a guess
 * animates, because the comparison reads the answer.
 */
using Godot;
using System;

public partial class Guess : Node
{
	[Export]
	private NodePath[] letterPaths = {};
	private string answer;
	private string currentGuess;
	private LineEdit[] letters;

	private readonly Color WHITE = new Color(1, 1, 1, 1);
	private readonly Color GREY = new Color(1, 1, 1, 0.5f);
	private readonly Color ORANGE = new Color(1, 0.6f, 0.1f, 1);
	private readonly Color GREEN = new Color(0.1f, 1, 0.3f, 1);

	private double animationTimeStamp;
	[Export]
	private double animationDuration;
	[Export]
	private double letterAnimationOffset;

	
	[Export]
	private NodePath guessGridPath;
	private UsedGuesses guessGrid;

	public override void _Ready()
	{
		letters = new LineEdit[letterPaths.Length];
		for (int i = 0; i < letterPaths.Length; i++) {
			letters[i] = GetNode<LineEdit>(letterPaths[i]);
		}
		guessGrid = GetNode<UsedGuesses>(guessGridPath);
	}

	public void SubmitGuess(string guess) {
		ResetGuess();
		animationTimeStamp = 0;
		currentGuess = guess;
	}

	public void ResetGuess() {
		currentGuess = "";
		foreach (LineEdit letter in letters) {
			letter.Modulate = WHITE;
			letter.Text = "";
		}
	}

	public void SetWord(string word) {
		this.answer = word;
	}

	public override void _Process(double delta)
	{
		// ResetGuess leaves an empty string, so a cleared row stays idle until a five-letter guess
		// arrives.
		if (currentGuess != null && currentGuess.Length == 5) {
			animationTimeStamp += delta;
			for (int i = 0; i < letters.Length; i++)
			{
				// Box i reveals after a staggered delay: with a duration of 0.5 and an offset of
				// 0.2, box 2 appears after 0.9 seconds.
				if (animationTimeStamp > animationDuration + (letterAnimationOffset * i)) {
					letters[i].Text = currentGuess[i].ToString();
					if (currentGuess[i] == answer[i]) {
						letters[i].Modulate = GREEN;
						GD.Print(answer + " has " + currentGuess[i] + " in the " + i + "th spot.");
						guessGrid.SubmitLetter(currentGuess[i], 2, GREEN);
					}
					else if (answer.Contains(currentGuess[i])) {
						letters[i].Modulate = ORANGE;
						GD.Print(answer + " has " + currentGuess[i] + " not in the " + i + "th spot.");
						guessGrid.SubmitLetter(currentGuess[i], 1, ORANGE);
					}
					else {
						letters[i].Modulate = WHITE;
						GD.Print(answer + " has not " + currentGuess[i] + " anywhere.");
						guessGrid.SubmitLetter(currentGuess[i], 1, GREY);
					}
				}
			}
		}
	}
}
