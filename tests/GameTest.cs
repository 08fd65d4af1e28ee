using System;
using System.IO;
using System.Linq;
using Railee;
using Railee.UI;
using RalveNia;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The tests share the engine's static state: each starts from a fresh "MainMenu" load with
/// PlayerPrefs cleared and time running, and reads what the stand-ins were asked from the console.
/// </summary>
public abstract class GameTest : IDisposable
{
	private readonly TextWriter _console = Console.Out;
	private readonly StringWriter _log = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		Billing.paying = false;
		Console.SetOut(_log);
		Application.LoadLevel("MainMenu");
	}

	public void Dispose()
	{
		Console.SetOut(_console);
	}

	protected string log
	{
		get { return _log.ToString(); }
	}

	protected static GameController.State state
	{
		get { return GameController.Instance.state; }
	}

	protected static SkinChooser chooser
	{
		get { return MainMenu.Instance.skinChooser; }
	}

	/// <summary>
	/// Clicks the one active button of that name, as the host does.
	/// </summary>
	protected static void Click(string name)
	{
		UnityEngine.Object.FindObjectsOfType<tk2dUIItem>(false).Single(item => item.name == name).Click();
	}

	protected static void Run(float seconds)
	{
		for (var frames = Math.Ceiling(seconds / 0.05f); frames > 0; frames--)
		{
			Application.Frame(0.05f);
		}
	}

	protected static bool Active(Component component)
	{
		return component.gameObject.activeInHierarchy;
	}
}
