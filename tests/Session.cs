using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace nordaren.Tests
{
    /// <summary>
    /// The test run's fresh home folder (tests/run makes it, with the registration key that the
    /// installer writes, before Mono starts).
    /// </summary>
    static class Session
    {
        public static readonly string Home = Environment.GetEnvironmentVariable("HOME");

        /// <summary>Pumps the UI until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        static bool started;

        /// <summary>Runs the start-up screen's steps once, as the program does, up to the licence check.</summary>
        public static frmStartup Start()
        {
            frmStartup startup = new frmStartup();
            startup.Show();
            started = WaitFor(() => startup.btnBuyNow.Visible);
            return startup;
        }

        public static void EnsureStarted()
        {
            if (!started)
            {
                Start().Hide();
            }
        }
    }
}
