using System;

// The start: builds the level and plays one frame per line of standard input.
var level = new Level();
string line;
while ((line = Console.ReadLine()) != null)
    level.Run(line);
