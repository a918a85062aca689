// Starts the game as Unity would: lays scene 1 (or the scene the argument names), then takes
// typed commands from standard input until its end.
using System;

Host host = new Host();
host.Run("load " + (args.Length > 0 ? args[0] : "1"));
for (string line; (line = Console.ReadLine()) != null;) host.Run(line);
