// Stand-in for the DynamicLink module launcher, which starts the other modules of the suite.
// That host is not part of this project; this only reports what it was asked to start.
using System;

namespace DynamicLink
{
    public static class Launcher
    {
        public static void StartModule(string module, string argument)
        {
            Console.WriteLine("DynamicLink: start module " + module + " with " + argument);
        }
    }
}
