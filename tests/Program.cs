/*
 * Entry point of the test executable. Without arguments it runs every test in this assembly
 * through the xunit AssemblyRunner, one test at a time, and counts passes and failures from its
 * callbacks. With any argument it runs ExitDuringARun and returns its exit code.
 */
using System;
using System.Reflection;
using System.Threading;
using Xunit.Runners;

namespace _3dInv.Tests
{
    /// <summary>
    /// Runs this assembly's tests one after another and ends with a line "N passed, N failed".
    /// With an argument, it runs the program for ExitDuringARunEndsTheSolver instead.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 0)
                return InversionTests.ExitDuringARun();

            int passed = 0, failed = 0;
            // Set when execution completes; the loop after the wait then holds until the runner is
            // idle, before the runner is disposed.
            ManualResetEvent done = new ManualResetEvent(false);
            using (AssemblyRunner runner = AssemblyRunner.WithoutAppDomain(Assembly.GetExecutingAssembly().Location))
            {
                runner.OnTestPassed = info => { passed++; Console.WriteLine("PASS " + info.TestDisplayName); };
                runner.OnTestFailed = info =>
                {
                    failed++;
                    Console.WriteLine("FAIL " + info.TestDisplayName + ": " + info.ExceptionMessage + Environment.NewLine + info.ExceptionStackTrace);
                };
                // Runner errors also count as failures.
                runner.OnErrorMessage = info => { failed++; Console.WriteLine("ERROR " + info.ExceptionMessage); };
                runner.OnExecutionComplete = info => done.Set();
                runner.Start(parallel: false);
                done.WaitOne();
                while (runner.Status != AssemblyRunnerStatus.Idle)
                    Thread.Sleep(50);
            }
            Console.WriteLine(passed + " passed, " + failed + " failed");
            // Success needs at least one passed test, so a run that found no tests returns 1.
            return failed == 0 && passed > 0 ? 0 : 1;
        }
    }
}
