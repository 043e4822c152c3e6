using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObveDex.Tests
{
    /// <summary>
    /// Drives modal dialogs from a test: each step runs on a timer tick inside whatever modal loop
    /// is open then, after the forms that the step before opened have shown.
    /// </summary>
    internal static class Dialogs
    {
        /// <summary>True while WaitUntil lets the forms work: the steps of Run wait meanwhile.</summary>
        private static bool s_Waiting;

        /// <summary>
        /// Runs the action (which opens a modal dialog) and then the steps, one a tick. Each step has
        /// a timer of its own, as a step that opens a dialog does not return until the dialog closes.
        /// </summary>
        public static void Run(Action action, params Action[] steps)
        {
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            Exception failure = null;
            int done = 0;
            List<Timer> timers = new List<Timer>();
            Action closeOpened = () =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => !before.Contains(x)).Reverse().ToList())
                    form.Close();
            };
            Action<int> schedule = null;
            schedule = i =>
            {
                Timer timer = new Timer() { Interval = i < steps.Length ? 150 : 5000 };
                timers.Add(timer);
                if (i >= steps.Length)
                {
                    // A dialog still open well after the last step fails the test instead of hanging it.
                    timer.Tick += (sender, e) =>
                    {
                        if (s_Waiting)
                            return;
                        timer.Dispose();
                        List<Form> open = Application.OpenForms.Cast<Form>().Where(x => !before.Contains(x)).Reverse().ToList();
                        if (open.Count > 0 && failure == null)
                            failure = new InvalidOperationException("still open after the last step: " + string.Join(", ", open.Select(x => x.GetType().Name + " " + x.Text)));
                        closeOpened();
                    };
                    timer.Start();
                    return;
                }
                timer.Tick += (sender, e) =>
                {
                    if (s_Waiting)
                        return;
                    timer.Dispose();
                    if (failure != null)
                        return;
                    schedule(i + 1);
                    try
                    {
                        steps[i]();
                        done++;
                    }
                    catch (Exception ex)
                    {
                        // A failed step closes every form the test opened, then and while the run
                        // lasts (a closed page may open a message), so the dialog returns.
                        failure = ex;
                        Timer closer = new Timer() { Interval = 150 };
                        closer.Tick += (s, a) => closeOpened();
                        timers.Add(closer);
                        closer.Start();
                        closeOpened();
                    }
                };
                timer.Start();
            };
            schedule(0);
            action();
            foreach (Timer timer in timers)
                timer.Dispose();
            // Messages that close themselves (a recorded point's) are let close before the next test.
            DateTime until = DateTime.Now.AddSeconds(5);
            while (Application.OpenForms.Cast<Form>().Any(x => !before.Contains(x) && x.Visible) && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            if (failure != null)
                throw new InvalidOperationException("a step failed", failure);
            if (done < steps.Length)
                throw new InvalidOperationException((steps.Length - done) + " steps did not run");
        }

        /// <summary>
        /// Lets the forms work until the condition holds, for five seconds at most; a step that
        /// waits so keeps the next step from running before it has done.
        /// </summary>
        public static void WaitUntil(Func<bool> condition)
        {
            bool outer = s_Waiting;
            s_Waiting = true;
            try
            {
                DateTime until = DateTime.Now.AddSeconds(5);
                while (!condition() && DateTime.Now < until)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            finally
            {
                s_Waiting = outer;
            }
        }

        /// <summary>
        /// Runs the action and closes each message box or form that it opens.
        /// </summary>
        /// <returns>the number of forms closed</returns>
        public static int Dismiss(Action action)
        {
            HashSet<Form> before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            int closed = 0;
            using (Timer timer = new Timer() { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    Form opened = Application.OpenForms.Cast<Form>().LastOrDefault(x => !before.Contains(x) && x.Visible);
                    if (opened != null)
                    {
                        opened.Close();
                        closed++;
                    }
                };
                timer.Start();
                action();
            }
            return closed;
        }
    }
}
