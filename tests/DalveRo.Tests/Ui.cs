using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalveRo.Tests
{
    /// <summary>
    /// Runs a job on its own UI thread and, from a Windows Forms timer, answers the modal dialogs it opens:
    /// each MessageBox is recorded as "caption: text" and answered (Yes/No questions with <see cref="Yes"/>),
    /// and each other form with a registered action gets that action once.
    /// </summary>
    static class Ui
    {
        public static List<string> Shown = new List<string>();
        public static bool Yes = true;
        static Dictionary<Type, Action<Form>> actions = new Dictionary<Type, Action<Form>>();
        static HashSet<Form> handled = new HashSet<Form>();
        static Exception failure;

        public static void On<T>(Action<T> action) where T : Form => actions[typeof(T)] = f => action((T)f);

        public static void Run(Action job)
        {
            Shown = new List<string>(); Yes = true; handled.Clear(); failure = null;
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 30 };
                timer.Tick += Tick;
                timer.Start();
                try { job(); }
                catch (Exception ex) { failure = failure ?? ex; }
                timer.Stop();
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(60))) throw new TimeoutException("job still open after: " + string.Join(" | ", Shown));
            actions.Clear();
            if (failure != null) throw new Exception("job failed after: " + string.Join(" | ", Shown), failure);
        }

        /// <summary>Shows a form so that its Load handlers run.</summary>
        public static T Open<T>(T form) where T : Form
        {
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static bool Saw(string part) => Shown.Any(s => s.Contains(part));

        /// <summary>Raises a control's event as the user's action would, e.g. Raise(txt, "OnKeyPress", args).</summary>
        public static void Raise(object control, string onEvent, EventArgs e) =>
            control.GetType().GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        /// <summary>Makes the first row whose cell <paramref name="column"/> shows <paramref name="value"/> the current row.</summary>
        public static void Select(DataGridView grid, int column, string value)
        {
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Cells[column].Value.ToString() == value);
            grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
        }

        /// <summary>Types one key into a text box: KeyPress first, then the character unless a handler refused it.</summary>
        public static bool Type(TextBox box, char key)
        {
            var e = new KeyPressEventArgs(key);
            Raise(box, "OnKeyPress", e);
            if (!e.Handled) { box.SelectedText = key.ToString(); }
            return !e.Handled;
        }

        static void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || !handled.Add(f)) continue;
                try
                {
                    if (f.GetType().Name == "MessageBoxForm")
                    {
                        var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                        Shown.Add(f.Text + ": " + text);
                        var buttons = f.Controls.OfType<Button>().ToList();
                        (buttons.FirstOrDefault(b => b.Text == (Yes ? "Yes" : "No")) ?? buttons.First()).PerformClick();
                    }
                    else if (actions.TryGetValue(f.GetType(), out var action))
                    {
                        // Run after this Tick returns: Mono fires no Tick while one runs, and the action may open dialogs.
                        f.BeginInvoke((Action)(() =>
                        {
                            try { action(f); }
                            catch (Exception ex) { failure = failure ?? ex; f.Close(); }
                        }));
                    }
                    else handled.Remove(f);
                }
                catch (Exception ex) { failure = failure ?? ex; f.Close(); }
            }
        }
    }
}
