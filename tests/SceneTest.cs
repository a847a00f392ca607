using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from a fresh install: no prefs, time running, sound on, a reward video
/// ready; and collects what the game prints.</summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected SceneTest()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		AudioListener.pause = false;
		AdsControl.Instance.rewardAvailable = true;
		AdsControl.Instance.rewardWatched = true;
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}
}
