// Stand-in for the phone: starts the app and reads one command a line (see Android.StandIn.Device), printing the screen after each.
using System;
using Android.StandIn;

string data = null;
for (int i = 0; i < args.Length - 1; i++) if (args[i] == "--data") data = args[i + 1];
Console.Write(Device.Start(data));
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.WriteLine("> " + line);
    Console.Write(Device.Run(line));
}
Device.Stop();
