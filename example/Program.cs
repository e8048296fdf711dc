// Starts the game: builds the level, then after each typed line prints what it printed and the state.
using System;

var level = new Level();
for (var line = ""; line != null; line = Console.ReadLine()) Console.WriteLine(level.Type(line));
