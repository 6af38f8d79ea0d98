using Godot;
using System;

public partial class UsedGuesses : Node
{
	private LineEdit[] letters;
	private int[] priorities;
    //to add letters to the existing grid
    public void SubmitLetter(char letter, int priority, Color color)
    {
        for (int i = 0; i < 26; i++)
        {
            if (letters[i].Text.ToLower() == letter.ToString().ToLower())
            {
                // Only a strictly higher priority recolors a letter, so after a reset, priority
                // zero or below never changes it.
                if (priority > priorities[i])
                {
                    letters[i].Modulate = color;
                    priorities[i] = priority;
                }
            }
        }
    }
    //to reset the grid after finishing or restarting a word
    public void ResetGrid()
    {
        //sets all LineEdits in the node 
        letters = new LineEdit[26];
        for (int i = 0; i < 26; i++)
        {
            // The first 26 children must be LineEdits, and this must run before SubmitLetter.
            letters[i] = GetChild<LineEdit>(i);
            letters[i].Modulate = new Color(1f, 1f, 1f);
        }

        // Initialize all priorities to zero
        priorities = new int[26];
    }
}
