// Stand-in for the Godot engine: builds the main scene in code, runs it and draws it in a terminal.
using Godot;
using System;
using System.Threading;

public static class Host
{
	/// <summary>
	/// Names must match private fields of the node; the stub's Set throws on a name it cannot find.
	/// </summary>
	public static Root BuildScene()
	{
		Root root = new Root();
		NodePath[] guessPaths = new NodePath[6];
		for (int i = 0; i < 6; i++) {
			Guess guess = Add(root, new Guess(), "Guess" + i);
			NodePath[] letterPaths = new NodePath[5];
			for (int j = 0; j < 5; j++) {
				letterPaths[j] = new NodePath(Add(guess, new LineEdit(), "Letter" + j).Name);
			}
			guess.Set("letterPaths", letterPaths);
			// Relative to this Guess, one level up to the root, where GuessGrid is added after the
			// loop.
			guess.Set("guessGridPath", new NodePath("../GuessGrid"));
			guess.Set("animationDuration", 0.3);
			guess.Set("letterAnimationOffset", 0.2);
			guessPaths[i] = new NodePath(guess.Name);
		}
		UsedGuesses guessGrid = Add(root, new UsedGuesses(), "GuessGrid");
		for (char letter = 'A'; letter <= 'Z'; letter++) {
			Add(guessGrid, new LineEdit { Text = letter.ToString() }, letter.ToString());
		}
		Add(root, new GuessBox(), "GuessBox");
		Add(root, new Button(), "ResetButton");
		root.Set("guessPaths", guessPaths);
		root.Set("guessGridPath", new NodePath("GuessGrid"));
		root.Set("guessBoxPath", new NodePath("GuessBox"));
		root.Set("resetButtonPath", new NodePath("ResetButton"));
		// Runs only after the whole tree exists, because AddChild here never calls _Ready.
		Ready(root);
		return root;
	}

	public static void Main()
	{
		Root root = BuildScene();
		Draw(root);
		string line;
		while ((line = Console.ReadLine()) != null) {
			Enter(root, line);
			// Fifteen frames of 0.1 s give 1.5 s per entered line.
			for (int frame = 0; frame < 15; frame++) {
				Thread.Sleep(100);
				Console.Write("\x1b[H\x1b[2J");
				Process(root, 0.1);
				Draw(root);
			}
		}
	}

	public static void Enter(Root root, string line)
	{
		GuessBox guessBox = root.GetNode<GuessBox>(new NodePath("GuessBox"));
		if (guessBox.Visible) {
			guessBox.Text = line;
			root.SubmitGuess(guessBox.Text);
		}
		else {
			// With the guess box hidden, any line, even an empty one, starts a new round.
			root.NewRound();
		}
	}

	public static void Process(Node node, double delta)
	{
		node._Process(delta);
		foreach (Node child in node.GetChildren()) {
			Process(child, delta);
		}
	}

	private static T Add<T>(Node parent, T node, string name) where T : Node
	{
		node.Name = name;
		parent.AddChild(node);
		return node;
	}

	private static void Ready(Node node)
	{
		foreach (Node child in node.GetChildren()) {
			Ready(child);
		}
		node._Ready();
	}

	private static void Draw(Root root)
	{
		foreach (Node node in root.GetChildren()) {
			if (node is CanvasItem control && control.Visible) {
				Console.Write(Paint(control, "> " + (node as LineEdit)?.Text + (node as Button)?.Text));
			}
			// Every grandchild is cast to LineEdit, so a child of any other type throws
			// InvalidCastException.
			foreach (LineEdit letter in node.GetChildren()) {
				Console.Write(Paint(letter, "[" + letter.Text.PadLeft(1) + "]"));
			}
			Console.WriteLine();
		}
	}

	private static string Paint(CanvasItem item, string text)
	{
		Color color = item.Modulate;
		// Scales each channel by alpha, so Color(1, 1, 1, 0.5) prints as 127;127;127.
		return $"\x1b[38;2;{(int)(color.R * color.A * 255)};{(int)(color.G * color.A * 255)};{(int)(color.B * color.A * 255)}m{text}\x1b[0m";
	}
}
