using System;
using UnityEngine;

// The start: builds the menu scene, then runs each typed command until the input ends or the game
// quits.
Scene.Build();
string line;
while (!Host.Quitting && (line = Console.ReadLine()) != null)
{
	Commands.Run(line);
}
