using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: loads scene 0, then reads commands from standard input, one a line, until its end or
/// Application.Quit.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Player.quit && (line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (FormatException e) { Debug.Log(e.Message); }
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Player.Load(0);
		Player.Frame();
	}

	/// <summary>
	/// "NAME [numbers]" presses a button, "key Escape" presses Escape, "wait SECONDS" runs frames,
	/// "show" prints the scene.
	/// </summary>
	public static void Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		if (word[0] == "key" && word.Length == 2 && word[1] == "Escape")
		{
			Player.PressEscape();
			Player.Frame();
		}
		else if (word[0] == "wait" && word.Length == 2)
		{
			int frames = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) / Player.FrameTime);
			for (int i = 0; i < frames && !Player.quit; i++) Player.Frame();
		}
		else if (word[0] == "show") Show();
		else Press(word);
	}

	/// <summary>
	/// Calls the public method on the first active component that has it, as NGUI's OnClick does,
	/// then runs one frame.
	/// </summary>
	static void Press(string[] word)
	{
		foreach (Component c in Player.Components())
			foreach (MethodInfo method in c.GetType().GetMethods())
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name != word[0] || parameters.Length != word.Length - 1) continue;
				var args = new object[parameters.Length];
				for (int i = 0; i < args.Length; i++)
					args[i] = Convert.ChangeType(word[i + 1], parameters[i].ParameterType, CultureInfo.InvariantCulture);
				try { method.Invoke(c, args); }
				catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
				Player.Frame();
				return;
			}
		Debug.Log("No active component has " + word[0]);
	}

	/// <summary>
	/// Each active object by its path, with its label text, sprite, slider or toggle value, the
	/// direction its tweens last played and its camera's mask; Time.timeScale; Map's board.
	/// </summary>
	static void Show()
	{
		var text = new StringBuilder();
		GameObject last = null;
		foreach (Component c in Player.Components())
		{
			if (c.gameObject != last)
			{
				last = c.gameObject;
				string path = last.name;
				for (Transform t = last.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
				text.Append('\n').Append(path);
			}
			if (c is UILabel) text.Append(" \"" + ((UILabel)c).text + "\"");
			else if (c is UISprite) text.Append(" sprite " + ((UISprite)c).spriteName);
			else if (c is UISlider) text.Append(" value " + ((UISlider)c).value.ToString("0.###", CultureInfo.InvariantCulture));
			else if (c is UIToggle) text.Append(((UIToggle)c).value ? " on" : " off");
			else if (c is UITweener && ((UITweener)c).direction != "") text.Append(" " + c.GetType().Name + " " + ((UITweener)c).direction);
			else if (c is Animator && ((Animator)c).GetBool("Choose")) text.Append(" Choose");
			else if (c is Camera) text.Append(" mask " + ((Camera)c).cullingMask + (((Camera)c).enabled ? " rect " + ((Camera)c).rect : " disabled"));
		}
		Console.WriteLine(text.ToString().Substring(1));
		Console.WriteLine("timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
		if (Application.loadedLevel != 1) return;
		Map map = Map.GamePlay;
		Console.WriteLine("board: level " + (map.Level + 1) + ", score " + map.Score + ", time " + map.TimeGame.ToString("0.#", CultureInfo.InvariantCulture) + " of " + map.TimeMapGame);
		for (int r = 0; r < map.Rows; r++)
		{
			string row = "";
			for (int col = 0; col < map.Columns; col++)
			{
				string cell = map.Things[r, col] == null ? "." : map.Things[r, col].spriteName;
				row += (r == map.ChosenRow && col == map.ChosenColumn ? "*" + cell : cell).PadLeft(8);
			}
			Console.WriteLine(row);
		}
	}
}
