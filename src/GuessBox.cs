/*
 * Flashes the input box red. ShowRed zeroes a timer, and each frame the green and blue channels
 * follow that timer clamped to 0..1, so the box fades back to white over one second.
 */
using Godot;
using System;

public partial class GuessBox : LineEdit
{
    private readonly Color WHITE = new Color(1, 1, 1, 1);
    private readonly Color ORANGE = new Color(1, 0.6f, 0.1f, 1);

    private double animationTimeStamp;

	public override void _Ready()
	{
		animationTimeStamp = 1;
	}

	public override void _Process(double delta)
	{
		animationTimeStamp += delta;
		Modulate = new Color(1, Math.Clamp((float)animationTimeStamp, 0, 1), Math.Clamp((float)animationTimeStamp, 0, 1), 1);
	}

	public void ShowRed() {
		animationTimeStamp = 0;
	}
}
