// Plays the host's part: loads the main menu, prints what is on screen, and turns each line read
// from standard input into clicks, a touch or frames.
using System.Linq;
using Railee;
using Railee.UI;
using UnityEngine;

internal static class Program
{
	private const float _frame = 1f / 30f;

	private static void Main()
	{
		Application.LoadLevel("MainMenu");
		Print();
		string line;
		while ((line = System.Console.ReadLine()) != null && line.Trim() != "quit")
		{
			var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words[0])
				{
					case "click":
					var button = Object.FindObjectsOfType<tk2dUIItem>(false).FirstOrDefault(item => item.name == words[1]);
					if (button == null)
					{
						Debug.Log("No active button named " + words[1]);
					}
					else
					{
						button.Click();
					}
					Run(0.5f);
					break;
					case "swipe":
					Touch(float.Parse(words[1]), TouchPhase.Began);
					Touch(float.Parse(words[2]), TouchPhase.Moved);
					Touch(float.Parse(words[2]), TouchPhase.Ended);
					Run(0.5f);
					break;
					case "wait":
					Run(float.Parse(words[1]));
					break;
					default:
					throw new System.FormatException();
				}
			}
			catch (System.Exception e) when (e is System.FormatException || e is System.IndexOutOfRangeException)
			{
				Debug.Log("Commands: click NAME, swipe X1 X2, wait SECONDS, quit");
			}
			Print();
		}
	}

	/// <summary>
	/// One frame with a single touch at mid height.
	/// </summary>
	private static void Touch(float x, TouchPhase phase)
	{
		Input.touches = new[] { new Touch { position = new Vector2(x, Screen.height / 2f), phase = phase } };
		Application.Frame(_frame);
		Input.touches = new Touch[0];
	}

	private static void Run(float seconds)
	{
		for (var time = 0f; time < seconds; time += _frame)
		{
			Application.Frame(_frame);
		}
	}

	/// <summary>
	/// The game state, then every active window with its texts and buttons.
	/// </summary>
	private static void Print()
	{
		Debug.Log("== State: " + GameController.Instance.state);
		foreach (var window in Object.FindObjectsOfType<MonoBehaviour>(false).Where(IsWindow))
		{
			Debug.Log("[" + window.name + "]");
			foreach (var text in window.GetComponentsInChildren<tk2dTextMesh>(false).Where(text => text.text != ""))
			{
				Debug.Log("  " + text.name + ": " + text.text.Replace("\n", " / "));
			}
			Debug.Log("  Buttons: " + string.Join(", ", window.GetComponentsInChildren<tk2dUIItem>(false).Select(item => item.name)));
		}
	}

	private static bool IsWindow(MonoBehaviour behaviour)
	{
		for (var type = behaviour.GetType(); type != null; type = type.BaseType)
		{
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(UIWindow<>))
			{
				return true;
			}
		}
		return false;
	}
}
