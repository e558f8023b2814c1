/*
 * Gives each test its own built card scene, captured console output and helpers that turn taps and
 * drags at named screen points into script lines.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh example scene a test, with what the code prints.</summary>
public abstract class SceneTest
{
	// Mouse positions (y up from the bottom) on the 720 x 1280 screen.
	protected const string LeftButton0 = "61 1219", RightButton0 = "659 1219", RightButton1 = "659 1117";
	protected const string Share = "659 160", Undo = "659 269", TreeZone0 = "260 1040", Menorah0 = "160 760";
	protected const string Pinyata = "360 490", Dreidel = "360 640";

	/// <summary>
	/// xUnit makes a new instance per test, so every test starts from a freshly built scene.
	/// </summary>
	protected readonly CardScene scene = CardScene.Build();
	protected readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Console output is process-wide, which is why the assembly disables parallel tests; otherwise
	/// one test's prints could land in another's writer.
	/// </summary>
	protected SceneTest() { Console.SetOut(output); }

	protected void Play(params string[] lines) { foreach (string line in lines) scene.Run(line); }

	protected void Tap(string at) { Play("press " + at, "release " + at); }

	protected void Drag(string from, string to) { Play("press " + from, "drag " + to, "release " + to); }

	/// <summary>
	/// Matches exact names among live objects, so instantiated copies are found by their (Clone)
	/// suffix.
	/// </summary>
	protected static List<GameObject> Named(string name) { return Engine.Live().Where(o => o.name == name).ToList(); }

	protected static bool Drawn(string what) { return GUI.drawn.Any(d => d.what == what); }
}
