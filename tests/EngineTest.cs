using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts with no objects and no saved preferences, kept in a file of the tests' own, and no web request
// leaves this machine.
public abstract class EngineTest
{
	static EngineTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
	}

	protected EngineTest()
	{
		Host.Reset();
		PlayerPrefs.DeleteAll();
		Environment.SetEnvironmentVariable("WWW_BASE_URL", "http://127.0.0.1:9");
	}

	protected static string Output(Action action)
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
		return output.ToString().Replace(Environment.NewLine, "|");
	}
}
