// The start: loads the scene with progress kept in PlayerPrefs.txt in the working folder, then reads
// commands, one a line, until the input ends or the game quits.
using System;
using System.Reflection;
using UnityEngine;

Scene.Load("PlayerPrefs.txt");
Engine.Frame();
Console.Write(Scene.Show());
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	try
	{
		switch (words.Length > 0 ? words[0] : "")
		{
		case "frames":
			for (int i = 0; i < int.Parse(words[1]) && !Engine.quit; i++)
				Engine.Frame();
			break;
		case "wait":
			Engine.Run(float.Parse(words[1]));
			break;
		case "key":
			Input.PressKey(Enum.Parse<KeyCode>(words[1]));
			Engine.Frame();
			break;
		case "swipe":
			Scene.Swipe(float.Parse(words[1]), float.Parse(words[2]));
			break;
		case "click":
			Scene.Click(words[1], words.Length > 2 ? words[2] : null);
			break;
		case "put":
			Scene.Put(words[1], int.Parse(words[2]), float.Parse(words[3]));
			break;
		case "show":
			Console.Write(Scene.Show());
			break;
		case "":
			break;
		default:
			Console.WriteLine("commands: frames N | wait SECONDS | key W|A|S|D|Escape | swipe DX DY | click METHOD [ARG] | put TAG LANE DISTANCE | show");
			break;
		}
	}
	catch (Exception e)
	{
		Console.WriteLine((e is TargetInvocationException ? e.InnerException : e).Message);
	}
}
