// Stand-in for the Godot engine's C# API, which needs the native engine: only the members this project calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Godot
{
	public class ExportAttribute : Attribute { }

	public record struct Color(float R, float G, float B, float A = 1);

	public record NodePath(string Path);

	public static class GD
	{
		public static void Print(params object[] what) => Console.WriteLine(string.Concat(what));
		public static int RandRange(int from, int to) => Random.Shared.Next(from, to + 1);
	}

	public class Node
	{
		public string Name;
		private Node parent;
		private readonly List<Node> children = new List<Node>();

		public virtual void _Ready() { }
		public virtual void _Process(double delta) { }

		public void AddChild(Node node)
		{
			node.parent = this;
			children.Add(node);
		}

		public List<Node> GetChildren() => children;
		public T GetChild<T>(int idx) where T : Node => (T)children[idx];

		public T GetNode<T>(NodePath path) where T : Node
		{
			Node node = this;
			foreach (string name in path.Path.Split('/')) {
				node = name == ".." ? node.parent : node.children.Find(child => child.Name == name);
			}
			return (T)node;
		}

		// Assigns an [Export] field, as Godot's Set does.
		public void Set(string property, object value)
		{
			// Only non-public instance fields are found here, and an unknown name throws. Godot's
			// Set also reaches properties and public members, and ignores names it does not know.
			GetType().GetField(property, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(this, value);
		}
	}

	public class CanvasItem : Node
	{
		public Color Modulate = new Color(1, 1, 1);
		public bool Visible = true;
		public void Show() => Visible = true;
		public void Hide() => Visible = false;
	}

	public class LineEdit : CanvasItem
	{
		public string Text = "";
	}

	public class Button : CanvasItem
	{
		public string Text = "";
	}
}
