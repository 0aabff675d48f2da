using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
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
                try
                {
                    Application.DoEvents();
                }
                catch (ArgumentException ex) when (ex.Message.Contains("GDI+"))
                {
                    // Mono's GDI+ may refuse to measure a label that a worker thread is changing
                    // at the same moment; the next paint draws it.
                }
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
            Restart();
        }

        /// <summary>Collects the message boxes shown in the next seconds until one fits.</summary>
        public static bool MessageShown(Func<string, bool> fits, int seconds = 10)
        {
            var texts = new List<string>();
            return WaitFor(() => { texts.AddRange(Messages()); return texts.Any(fits); }, seconds);
        }

        /// <summary>Opens the main window as the program does after the licence check.</summary>
        public static frmMain OpenMain()
        {
            EnsureStarted();
            if (main.fMain != null && !main.fMain.IsDisposed)
            {
                main.fMain.Dispose();
            }
            Restart();
            main.fMain = new frmMain();
            main.fMain.Show();
            WaitFor(() => Field<StatusStrip>(main.fMain, "ss").Visible);
            return main.fMain;
        }

        /// <summary>
        /// As at a new start after an exit: the database open and the sync not locked. (A method
        /// of its own, so that Database is first touched after the start-up screen has named its
        /// connection.)
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Restart()
        {
            if (answering != null)
            {
                answering.Stop();
            }
            if (Database.dbo.State != System.Data.ConnectionState.Open)
            {
                Database.dbo.Open();
            }
            GlobalVariable.Lock = false;
        }

        /// <summary>A private field of a form, such as a control.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>Runs a private handler of a form, as its control's event does.</summary>
        public static void Handler(object owner, string name)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        /// <summary>The texts of the message boxes open now; each is closed.</summary>
        public static List<string> Messages()
        {
            Application.DoEvents();
            var boxes = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList();
            var texts = boxes.Select(f => f.Text + ": " + Field<string>(f, "msgbox_text")).ToList();
            foreach (Form box in boxes)
            {
                Close(box, DialogResult.OK);
            }
            return texts;
        }

        /// <summary>
        /// Answers a message box on the thread that shows it, as the user's click does (a box
        /// that a worker thread shows runs on that thread).
        /// </summary>
        static void Close(Form box, DialogResult answer)
        {
            box.Invoke(new Action(() => { box.DialogResult = answer; box.Close(); }));
        }

        /// <summary>Runs new SQL of a test, with its values as parameters.</summary>
        public static void Sql(string sql, params object[] values)
        {
            using (var command = new SQLiteCommand(sql, Database.dbo))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs a private handler of a form with the event arguments given.</summary>
        public static void Handler(object owner, string name, EventArgs e)
        {
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, new object[] { owner, e });
        }

        /// <summary>
        /// Answers the message boxes shown in the next seconds (a question, for example) with the
        /// given button; their texts go to the list.
        /// </summary>
        static System.Windows.Forms.Timer answering;

        public static List<string> Answer(DialogResult answer, int seconds = 5)
        {
            var texts = new List<string>();
            if (answering != null)
            {
                answering.Stop();
            }
            var timer = answering = new System.Windows.Forms.Timer { Interval = 300 };
            DateTime end = DateTime.Now.AddSeconds(seconds);
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    texts.Add(box.Text + ": " + Field<string>(box, "msgbox_text"));
                    Close(box, answer);
                }
                if (DateTime.Now > end)
                {
                    timer.Stop();
                }
            };
            timer.Start();
            return texts;
        }
    }
}
