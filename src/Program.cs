/*
 * Starts the 32-bit driver server found in this program's base directory and passes on this
 * program's arguments. It adds Java security-manager options to the child's JAVA_TOOL_OPTIONS,
 * then echoes each line the child writes, prefixed, until the child exits.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Security;
using System.Text.RegularExpressions;

namespace OracleIEDriverLauncher
{
    class Program
    {
        static void Main(string[] args)
        {
            var program = new Program();
            // startProcess has already started the asynchronous reads before it returns, so the
            // handlers keep printing while WaitForExit blocks with no timeout.
            var process = program.startProcess(args);
            process.WaitForExit();
        }

        private Process startProcess(string[] args)
        {
            var curDir = AppDomain.CurrentDomain.BaseDirectory;
            Console.WriteLine("***Current Directory "+curDir);
            var startInfo = new ProcessStartInfo();
            startInfo.FileName = curDir + @"\IEDriverServer_32.exe";
            // Each argument is quoted as the server's command line is parsed, so spaces and quotes survive.
            startInfo.Arguments = String.Join(" ", args.Select(a => a.Length > 0 && a.IndexOfAny(new[] { ' ', '\t', '"' }) < 0 ? a
                : "\"" + Regex.Replace(Regex.Replace(a, @"(\\*)""", @"$1$1\"""), @"(\\+)$", "$1$1") + "\""));
            //redirect I/O so that we can hook into it  
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardOutput = true;
            //just run the process
            startInfo.UseShellExecute = false;
            // An existing value is kept and the options are appended to it; only this branch also
            // sets java.vendor.
            if (startInfo.EnvironmentVariables.ContainsKey("JAVA_TOOL_OPTIONS"))
            {
                startInfo.EnvironmentVariables["JAVA_TOOL_OPTIONS"] = startInfo.EnvironmentVariables["JAVA_TOOL_OPTIONS"]+ " -Djava.vendor=\"Sun Microsystems Inc.\" -Djava.security.manager -Djava.security.policy=\"" + curDir +"\\java.policy\"";
            }
            else
            {
                startInfo.EnvironmentVariables.Add("JAVA_TOOL_OPTIONS", " -Djava.security.manager -Djava.security.policy=\"" + curDir + "\\java.policy\"");
            }
            
            // The handlers are attached after Start, but lines are only delivered once the
            // Begin...ReadLine calls run, so no line is missed.
            Process p = Process.Start(startInfo);
            p.OutputDataReceived += P_OutputDataReceived;
            p.ErrorDataReceived += P_ErrorDataReceived;
            p.BeginErrorReadLine();
            p.BeginOutputReadLine();
            return p;
        }
        void P_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // When the stream closes, e.Data is null, so a last bare "Err: " line is printed; the
            // output handler does the same.
            Console.Error.WriteLine("Err: " + e.Data);
        }

        void P_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            Console.Out.WriteLine("Out: " + e.Data);
        }

    }
}
