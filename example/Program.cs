// The start: builds the scenes of one build (parking, translator or pay), loads scene 0 and hands
// standard input to the player as host commands. "service PORT" runs the stand-in translation
// web service instead.
using System;
using System.Threading;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 2 && args[0] == "service")
        {
            var service = new TranslationService(int.Parse(args[1]));
            Console.WriteLine("translation service on 127.0.0.1:" + service.Port);
            Thread.Sleep(Timeout.Infinite);
        }
        Host.Start(Scenes.Build(args.Length > 0 ? args[0] : "parking"));
        Host.Run(Console.In);
    }
}
