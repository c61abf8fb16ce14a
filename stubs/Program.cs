// Starts the stand-in for the fast2sms SMS gateway and the school's web service, which can't be
// reached from here: Stubs.exe [port], port 3000 by default.
using System;
using System.Threading;

namespace Stubs
{
    static class Program
    {
        static void Main(string[] args)
        {
            var standIn = new StandIn(args.Length > 0 ? int.Parse(args[0]) : 3000);
            standIn.Start();
            Console.WriteLine($"Stand-in listening on {standIn.Prefix}");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
