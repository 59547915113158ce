// A plain stand-in for the Internet Explorer driver server, which needs Windows and Internet
// Explorer. It drives no browser: it echoes its arguments and JAVA_TOOL_OPTIONS, then ends.
using System;

namespace IEDriverServer_32
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("args: " + String.Join("|", args));
            Console.WriteLine("JAVA_TOOL_OPTIONS: " + Environment.GetEnvironmentVariable("JAVA_TOOL_OPTIONS"));
            Console.Error.WriteLine("stand-in server ending");
        }
    }
}
