using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as the host does (the start scene on a clean world) and drives it with taps and frames.
/// The game keeps its state in statics, so every static of the game is put back as it was when the game was loaded.
/// </summary>
public abstract class GameTest : IDisposable
{
	static readonly List<(FieldInfo field, object value)> initialStatics = typeof(GameAssets).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
		.Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToList();
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		StandIn.Reset();
		foreach ((FieldInfo field, object value) in initialStatics)
			if (!field.IsInitOnly) field.SetValue(null, value is Array array ? array.Clone() : value);
			else if (value is IList list && !list.IsFixedSize) list.Clear();
		UnityEngine.Random.InitState(7);
		Console.SetOut(output);
		GameAssets.Install();
		UnityEngine.SceneManagement.SceneManager.LoadScene(GameAssets.StartScene);
		StandIn.Frame();
	}

	public void Dispose() { Console.SetOut(console); }

	/// <summary>What the game printed so far; each call starts afresh.</summary>
	protected string Printed()
	{
		string text = output.ToString();
		output.GetStringBuilder().Clear();
		return text;
	}

	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	/// <summary>A tap on a button: the method runs, then a frame.</summary>
	protected static void Tap(Action tap)
	{
		tap();
		StandIn.Frame();
	}

	protected static void Run(float seconds) { StandIn.Run(seconds); }

	/// <summary>Main menu, quick start, Easy, the level on the map: the versus menu.</summary>
	protected static void OpenMapLevel(int level)
	{
		Tap(Find<MainMenuListener>().quickStartButtonClicked);
		Tap(Find<EpisodeMenuSelection>().EasyButton);
		Tap(() => Find<Assets.Plugins.SmartLevelsMap.Scripts.LevelsMap>().SelectLevel(level));
	}

	/// <summary>From the versus menu through the warm-up to a running fight.</summary>
	protected static void Fight()
	{
		Tap(Find<VersusMenuListener>().nextMatchButtonClicked);
		Run(30);
	}

	/// <summary>Player 1 takes the first enemy under half life, its partner comes in, and player 1 knocks it out.</summary>
	protected static void WinFight()
	{
		UFE.Hit(1, UFE.config.player2Character.lifePoints * 0.6f);
		Run(1);
		UFE.Hit(1, 100000);
		Run(0.1f);
	}

	protected static void LoseFight()
	{
		UFE.Hit(2, 100000);
		Run(0.1f);
	}
}
