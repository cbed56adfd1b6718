// Plays the phone's part for the app: starts its MainLauncher activity, then passes taps, typing and the back
// key from standard input, one command a line, and prints the screen after each.
using System;
using Android.App;

Host.Launch(typeof(eu.oblavia.apps.lorlabex.Resource).Assembly);
Console.Write(Host.Screen());
string line;
while ((line = Console.ReadLine()) != null && line != "quit")
{
    var words = line.Split(' ', 3);
    try
    {
        switch (words[0])
        {
            case "tap": Host.Tap(line[4..]); break;
            case "type": Host.Type(words[1], words.Length > 2 ? words[2] : ""); break;
            case "back": Host.Back(); break;
            case "open": Host.Open(words[1]); break;
            default: Console.WriteLine("commands: tap ID, type ID TEXT, back, open URL, quit"); continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
    Console.Write("> " + line + "\n" + Host.Screen());
}
