using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AudioGame1.Tests
{
    /// <summary>
    /// The game's windows worked as the player works them: boxes filled, handlers called, and the
    /// dialogs the game opens modally answered.
    /// </summary>
    static class Dialogs
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        public static void Fill(Form form, params string[] boxAndText)
        {
            for (int i = 0; i < boxAndText.Length; i += 2)
                ((Control)form.GetType().GetField(boxAndText[i], Any).GetValue(form)).Text = boxAndText[i + 1];
        }

        /// <summary>Calls a form's private event handler, with (sender, args) as the form would.</summary>
        public static void Press(Form form, string handler, EventArgs args = null)
        {
            try { form.GetType().GetMethod(handler, Any).Invoke(form, new object[] { form, args ?? EventArgs.Empty }); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static KeyValuePair<Type, System.Action<Form>> Answer<T>(System.Action<T> answer) where T : Form
        {
            return new KeyValuePair<Type, System.Action<Form>>(typeof(T), f => answer((T)f));
        }

        /// <summary>
        /// Calls the form's submit handler. Each dialog the game shows modally meanwhile is
        /// answered, once it is up, by the answer for its type, and must close when answered. A
        /// dialog with no answer, or that stays open a second after its answer, is closed and fails
        /// the test.
        /// </summary>
        public static void Submit(Form form, string handler, params KeyValuePair<Type, System.Action<Form>>[] answers)
        {
            Submit(() => Press(form, handler), answers);
        }

        /// <summary>As above, for a step that opens the first dialog itself.</summary>
        public static void Submit(System.Action step, params KeyValuePair<Type, System.Action<Form>>[] answers)
        {
            var seen = new HashSet<Form>();
            var answered = new Dictionary<Form, DateTime>();
            var faults = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    DateTime at;
                    if (answered.TryGetValue(f, out at) && DateTime.Now - at > TimeSpan.FromSeconds(1))
                    {
                        faults.Add(f.GetType().Name + " stayed open");
                        answered.Remove(f);
                        f.Close();
                    }
                    if (!seen.Add(f)) continue;
                    System.Action<Form> answer = answers.Where(a => a.Key == f.GetType()).Select(a => a.Value).FirstOrDefault()
                        ?? (x => { faults.Add(x.GetType().Name + " was not expected"); x.Close(); });
                    // Posted, so that a dialog the answer opens runs its own loop outside this tick.
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        try { answer(f); }
                        catch (Exception x) { faults.Add(f.GetType().Name + ": " + x.Message); }
                        answered[f] = DateTime.Now;
                    }));
                }
            };
            timer.Start();
            try { step(); }
            finally { timer.Dispose(); }
            Assert.Empty(faults);
        }
    }
}
