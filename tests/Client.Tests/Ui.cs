/*
 * Hosts a hidden control on a background STA thread that runs a message loop, so tests can marshal
 * work onto that UI thread with Run and poll conditions with WaitFor. A WinForms timer on the same
 * thread calls Sweep every 100 ms. Sweep queues Answer for each visible, not-yet-handled form
 * other than MainForm. Answer records the form's texts in Shown, then clicks, saves or closes the
 * form. Shown is locked because Answer writes it on the UI thread while Seen and WaitShown read it
 * from test threads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BLL.Client;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// The tests' UI thread. A timer on it answers every open form but the main window (a message
    /// box with its first button, a save dialog into SaveDir, others closed), noting its texts in Shown.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Lets reflection reach non-public fields. GetField returns null on forms that lack the
        /// field, and the ?. in Answer turns that into a null value.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private static readonly Control Pump;
        /// <summary>
        /// Touched only on the UI thread, so it needs no lock. Add returning false is what keeps a
        /// form that stays open across ticks from being answered twice.
        /// </summary>
        private static readonly HashSet<Form> Handled = new HashSet<Form>();
        public static readonly List<string> Shown = new List<string>();
        /// <summary>
        /// While this is null, save dialogs fall through to Close instead of being filled in.
        /// </summary>
        public static string SaveDir;

        static Ui()
        {
            Control pump = null;
            // Invoke needs the control's handle to exist, so the static constructor blocks on this
            // event until the thread has created it.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                pump = new Control();
                // Creating the handle here binds the control, and every later Invoke, to this
                // thread.
                pump.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => Sweep();
                timer.Start();
                ready.Set();
                // Application.Run with no form pumps messages for the timer and for Invoke until
                // the thread ends. Because the thread is a background thread, it does not keep the
                // test process alive.
                Application.Run();
            }) { IsBackground = true };
            // Must be set before Start; WinForms dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            Pump = pump;
        }

        /// <summary>
        /// Invoke blocks the caller until func has run on the UI thread and returns its result as
        /// object, hence the cast.
        /// </summary>
        public static T Run<T>(Func<T> func) { return (T)Pump.Invoke(func); }

        public static void Run(Action action) { Pump.Invoke(action); }

        /// <summary>Waits up to 30 s for the condition (checked on the UI thread).</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Each poll evaluates the condition through Run, so it can read controls safely. On
            // timeout the Assert message lists every text recorded so far.
            while (!Run(condition))
            {
                Assert.True(watch.Elapsed.TotalSeconds < 30, "timed out waiting for " + what + "; shown: " + string.Join(" / ", Seen()));
                Thread.Sleep(50);
            }
        }

        public static string[] Seen() { lock (Shown) return Shown.ToArray(); }

        public static void WaitShown(params string[] parts)
        {
            // Succeeds once a single recorded text contains every part. For example, parts "Error"
            // and "file" match "Error|cannot open file|".
            WaitFor(() => Seen().Any(s => parts.All(s.Contains)), string.Join(" ", parts));
        }

        private static IEnumerable<Control> All(Control root)
        {
            // Depth first; yields every descendant but not root itself.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>The first control of the type (and name) under root, breadth first.</summary>
        public static T Find<T>(Control root, string name = null) where T : Control
        {
            // Seeded with root's children, so root itself is never returned.
            Queue<Control> queue = new Queue<Control>(root.Controls.Cast<Control>());
            while (queue.Count > 0)
            {
                Control c = queue.Dequeue();
                if (c is T && (name == null || c.Name == name)) return (T)c;
                foreach (Control d in c.Controls) queue.Enqueue(d);
            }
            throw new InvalidOperationException("no " + typeof(T).Name + " " + name);
        }

        private static void Sweep()
        {
            // Snapshot, because answering a form can close it and change OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form is MainForm || form.IsDisposed || !form.Visible || !Handled.Add(form)) continue;
                // later, outside the timer's tick, so that a box opened by the answer is answered too
                form.BeginInvoke((Action)(() => Answer(form)));
            }
        }

        private static void Answer(Form form)
        {
            // Format is title|msgbox_text|label texts joined by "|". A form without msgbox_text
            // contributes an empty middle part, because null concatenates as "".
            string text = form.Text + "|" + form.GetType().GetField("msgbox_text", Private)?.GetValue(form)
                + "|" + string.Join("|", All(form).OfType<Label>().Select(l => l.Text));
            lock (Shown) Shown.Add(text);
            Button[] buttons = form.GetType().GetField("buttons", Private)?.GetValue(form) as Button[];
            // The exact-type and DropDown-style checks pick the editable file-name box and skip
            // derived or drop-down-list combos.
            ComboBox name = All(form).OfType<ComboBox>().FirstOrDefault(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
            Button save = All(form).OfType<Button>().FirstOrDefault(b => b.Text == "Save");
            if (buttons != null)
            {
                buttons[0].PerformClick();
            }
            else if (SaveDir != null && name != null && save != null)
            {
                // Path.Combine keeps the typed name unchanged if it is already rooted; otherwise
                // it is placed under SaveDir.
                name.Text = Path.Combine(SaveDir, name.Text);
                save.PerformClick();
            }
            else
            {
                form.Close();
            }
        }
    }
}
