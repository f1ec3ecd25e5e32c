// The start: loads the main menu scene, then plays a frame per input line until the game quits or
// the input ends.
using System;
using UnityEngine;

bool quit = false;
Application.quitting += () => quit = true;
MainMenuScene.Load();
for (string line; !quit && (line = Console.ReadLine()) != null;)
    MainMenuScene.Run(line);
