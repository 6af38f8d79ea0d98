/*
 * Drives the game scene end to end: each test builds a scene, feeds input through Host.Enter and
 * advances time with Frames. It then checks node text, Modulate colours and visibility. The dealt
 * answer is read from Root's private field by reflection, and Deal redraws rounds until a chosen
 * word comes up, so colour results are fixed.
 */
using Godot;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;

public class JobTests
{
	private static readonly Color WHITE = new Color(1, 1, 1);
	private static readonly Color ORANGE = new Color(1, 0.6f, 0.1f);
	private static readonly Color GREEN = new Color(0.1f, 1, 0.3f);

	/// <summary>
	/// xUnit creates a new JobTests for each test, so every test starts from its own freshly built
	/// scene.
	/// </summary>
	private readonly Root root = Host.BuildScene();
	private GuessBox guessBox => root.GetNode<GuessBox>(new NodePath("GuessBox"));
	private Button resetButton => root.GetNode<Button>(new NodePath("ResetButton"));
	private string answer => (string)typeof(Root).GetField("answer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(root);

	private LineEdit Letter(int row, int i) => root.GetNode<LineEdit>(new NodePath("Guess" + row + "/Letter" + i));
	private string Row(int row) => string.Concat(Enumerable.Range(0, 5).Select(i => Letter(row, i).Text));

	private void Frames(int count)
	{
		for (int frame = 0; frame < count; frame++) {
			Host.Process(root, 0.1);
		}
	}

	/// <summary>
	/// This only ends if word is in WordList's answers, because NewRound must eventually deal it;
	/// "crane" is.
	/// </summary>
	private void Deal(string word)
	{
		while (answer != word) {
			root.NewRound();
		}
	}

	private void AssertNewRound()
	{
		Assert.Contains(answer, (List<string>)typeof(WordList).GetField("answers", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null));
		Assert.All(Enumerable.Range(0, 6), row => Assert.Equal("", Row(row)));
		// Every child of every root child is cast to LineEdit, so those grandchildren must all be
		// letter boxes.
		Assert.All(root.GetChildren().SelectMany(node => node.GetChildren()), letter => Assert.Equal(WHITE, ((LineEdit)letter).Modulate));
		Assert.True(guessBox.Visible && !resetButton.Visible);
	}

	[Fact]
	public void StartDealsAnAnswerOnAnEmptyBoard()
	{
		AssertNewRound();
	}

	[Fact]
	public void GuessRevealsItsLettersOneByOneInColour()
	{
		// GD.Print writes to the console, so redirecting it captures the per-letter messages
		// checked below.
		var log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		Deal("crane");
		Host.Enter(root, "cream");
		Assert.Equal("", guessBox.Text);
		// Each frame is 0.1 s, so four frames (0.4 s) show only the first letter, and by twelve
		// frames all five are shown.
		Frames(4);
		Assert.Equal("c", Row(0));
		Frames(8);
		// Against crane, the c and r of cream are in place (green), e and a are elsewhere
		// (orange), and m is absent (white).
		Assert.Equal(new[] { GREEN, GREEN, ORANGE, ORANGE, WHITE }, Enumerable.Range(0, 5).Select(i => Letter(0, i).Modulate));
		Assert.Contains("crane has not m anywhere.", log.ToString());
	}

	[Fact]
	public void NonWordFlashesRedAndUsesNoRow()
	{
		Host.Enter(root, "zzzzz");
		Frames(1);
		// One frame in, the rejected entry is tinted red; ten more frames fade it back to white,
		// and the text is kept for editing.
		Assert.Equal(new Color(1, 0.1f, 0.1f), guessBox.Modulate);
		Frames(10);
		Assert.Equal(WHITE, guessBox.Modulate);
		Assert.Equal("zzzzz", guessBox.Text);
		Host.Enter(root, answer);
		Frames(12);
		Assert.Equal(answer, Row(0));
	}

	[Fact]
	public void GridKeepsTheBestColourOfEachLetter()
	{
		Deal("crane");
		Host.Enter(root, "cream");
		Frames(12);
		Host.Enter(root, "march");
		Frames(12);
		// cream gives C and R green, but march then places r and c out of position. They stay
		// green because the grid keeps the better colour. M is absent, so it is dimmed to half
		// alpha, and Z was never guessed, so it stays white.
		Assert.Equal(new[] { GREEN, GREEN, ORANGE, new Color(1, 1, 1, 0.5f), WHITE }, "CRAMZ".Select(letter => root.GetNode<LineEdit>(new NodePath("GuessGrid/" + letter)).Modulate));
	}

	[Fact]
	public void WinsInARowCountTheStreak()
	{
		Host.Enter(root, answer);
		Assert.True(!guessBox.Visible && resetButton.Visible);
		Assert.Equal("You Got It!", resetButton.Text);
		// An empty entry after a result starts the next round, as ResetButtonStartsANewRound
		// checks.
		Host.Enter(root, "");
		Host.Enter(root, answer);
		Assert.Equal("2 in a row!", resetButton.Text);
	}

	[Fact]
	public void SixMissesLoseAndEndTheStreak()
	{
		// Winning first makes the streak 1. The six misses below then clear it, so the next win
		// reads "You Got It!" rather than "2 in a row!".
		Host.Enter(root, answer);
		Host.Enter(root, "");
		Deal("crane");
		foreach (string guess in new[] { "cream", "march", "brave", "ghost", "piano", "water" }) {
			Host.Enter(root, guess);
		}
		Assert.False(guessBox.Visible);
		Assert.Equal("Out of Guesses", resetButton.Text);
		Host.Enter(root, "");
		Host.Enter(root, answer);
		Assert.Equal("You Got It!", resetButton.Text);
	}

	[Fact]
	public void ResetButtonStartsANewRound()
	{
		Host.Enter(root, answer);
		Frames(12);
		Host.Enter(root, "");
		AssertNewRound();
	}
}
