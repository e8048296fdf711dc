// Starts the game: a level, then a line of state for each typed line.
using System;

var level = new Level();
for (var line = ""; line != null; line = Console.ReadLine()) Console.WriteLine(level.Type(line));
