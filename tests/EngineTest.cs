using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a clean engine and empty PlayerPrefs, and reads what the stand-ins print.
public abstract class EngineTest : IDisposable {
	TextWriter console = Console.Out;
	StringWriter output = new StringWriter ();

	protected EngineTest () {
		PlayerLoop.Reset ();
		Console.SetOut (output);
	}
	public void Dispose () {
		Console.SetOut (console);
	}
	protected bool Printed (string line) {
		return output.ToString ().Contains (line + "\n");
	}
}
