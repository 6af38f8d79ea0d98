/*
 * Checks guesses against one word list and draws random answers from a separate answer list.
 */
using Godot;
using System.Collections.Generic;

public static partial class WordList
{
	private static List<string> words;
	private static List<string> answers;

	public static bool IsWord(string test)
    {
		return words.Contains(test);
    }

	public static string GetRandomWord()
    {
		// GD.RandRange includes both bounds, so Count - 1 keeps the index within the list.
		return answers[GD.RandRange(0, answers.Count - 1)];
	}
}
