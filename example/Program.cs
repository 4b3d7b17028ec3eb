// The start: loads a scene (the main menu when none is named), then reads one command a line from
// standard input and prints what the screen shows after each.
using System;

start.load(args.Length > 0 ? args[0] : "mainMenuScene");
Console.WriteLine(start.screen());
for (string line; (line = Console.ReadLine()) != null;)
{
    start.command(line);
    Console.WriteLine(start.screen());
}
