extern alias promo;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One booted game for all tests, as on a device: the promo server stand-in on 127.0.0.1, then Splash to the main menu.</summary>
public class Game
{
	public Game()
	{
		int port = ((IPEndPoint)promo::Program.Start(0).LocalEndpoint).Port;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		WWW warmUp = new WWW("http://promo.example/landscape.png");
		while (!warmUp.isDone)
			Thread.Sleep(10);
		Scenes.Register();
		Host.LoadScene("Splash");
		while (Host.SceneName == "Splash")
		{
			Host.Frame();
			Thread.Sleep((int)(Host.Step * 1000));
		}
		Frames(2);
		PromoShownAtBoot = Active("CrossPromoPanel");
	}

	/// <summary>The cross promotion shows on the first main menu only, as GameManager starts once.</summary>
	public static bool PromoShownAtBoot;

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	/// <summary>A fresh save and the main menu, loaded as from Splash.</summary>
	public static void Fresh(string scene = "MainMenu")
	{
		PlayerPrefs.DeleteAll();
		DataManager.Instance.isGameOverState = false;
		Load(scene);
	}

	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Frames(2);
	}

	/// <summary>Runs the example's commands, a frame after each, and returns what the game printed meanwhile.</summary>
	public static string Run(params string[] commands)
	{
		return Output(() =>
		{
			foreach (string command in commands)
			{
				Program.Run(command);
				Host.Frame();
			}
		});
	}

	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public static GameManager.State State => GameManager.Instance.GetCurrentActiveState;
}

[CollectionDefinition("game")]
public class GameCollection : ICollectionFixture<Game>
{
}
