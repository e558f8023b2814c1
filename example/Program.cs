// The start: builds the card scene and plays an input script, one command a line.
using System;
using System.IO;

if (args.Length != 1)
{
	Console.Error.WriteLine("usage: dotnet run --project example -- SCRIPT");
	return 2;
}
CardScene scene = CardScene.Build();
foreach (string line in File.ReadAllLines(args[0])) scene.Run(line);
return 0;
