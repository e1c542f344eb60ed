using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine: no scene, no saved preferences, the start's scenes.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		Host.sceneBuilder = Scenes.Build;
	}

	// Runs frames until the scene has loaded; fails after a simulated minute.
	protected static void RunUntilLoaded(string scene)
	{
		Assert.True(Host.RunUntil(() => Application.loadedLevelName == scene, 3600), "never reached " + scene + ", at " + Application.loadedLevelName);
	}

	// A second after an endless crash the extra life is offered; "no" opens its game-over board.
	protected static GameOver_ScoreBoard DeclineExtraLife()
	{
		Assert.True(Host.RunUntil(() => SceneKit.Find<ExtraLife_Script>() != null));
		Host.Click(760, 360);
		Host.Frame();
		return Host.SceneObjects().Select(go => go.GetComponent<GameOver_ScoreBoard>()).First(b => b != null && b.gameObject.activeSelf);
	}
}
