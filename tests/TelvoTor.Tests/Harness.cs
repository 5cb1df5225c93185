using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace TelvoTor.Tests
{
    /// <summary>
    /// The program as a test starts it: a new MainForm on an empty data folder under HOME
    /// (tests/run.sh points HOME at a new temporary folder), with the given settings lines.
    /// </summary>
    sealed class TestProgram : IDisposable
    {
        internal MainForm Form;

        internal static string DataDir
        {
            get { return Environment.GetEnvironmentVariable("HOME") + "/GGStdData/"; }
        }

        internal TestProgram(params string[] Settings)
        {
            if (Directory.Exists(DataDir))
                Directory.Delete(DataDir, true);
            Directory.CreateDirectory(DataDir + "ProgramDataOnly");
            // The close prompt would wait for an answer when a test closes the window. The
            // program's own loop-back setting keeps its server messages on this machine, and web
            // downloads go to a closed local port unless a test points them at its own listener.
            File.WriteAllLines(DataDir + "ProgramDataOnly/GlobalProperties.txt",
                new[] { "WarnOnProgramClose: No", "UseLocalLoopBack: Yes" }.Concat(Settings));
            if (!(System.Net.WebRequest.DefaultWebProxy is System.Net.WebProxy))
                System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
            Dialogs.Answer(() => Form = new MainForm());
            // The 2-second server-list check would start a download whenever a test runs the
            // message loop; a test of that job calls its handler itself.
            ((System.Windows.Forms.Timer)Priv.Get(Form, "IPCheckTimer")).Stop();
        }

        internal GlobalProperties Props
        {
            get { return Form.GlobalProps; }
        }

        public void Dispose()
        {
            Mutex Single = (Mutex)Priv.Get(Form, "SingleInstanceMutex");
            if (!Form.IsDisposed)
            {
                Priv.Call(Form, "FreeEverything");
                Form.Dispose();
            }
            // The next test's MainForm must be the single instance again.
            if (Single != null)
            {
                Single.ReleaseMutex();
                Single.Close();
            }
        }
    }

    /// <summary>
    /// Reaches the private handlers and fields that the program's own controls call.
    /// </summary>
    static class Priv
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        internal static object Call(object Target, string Name, params object[] Args)
        {
            Type T = Target as Type ?? Target.GetType();
            MethodInfo M = T.GetMethods(All).First(m => m.Name == Name && m.GetParameters().Length == Args.Length);
            try
            {
                return M.Invoke(Target is Type ? null : Target, Args);
            }
            catch (TargetInvocationException Ex)
            {
                throw Ex.InnerException;
            }
        }

        /// <summary>Calls an event handler with (null, EventArgs.Empty).</summary>
        internal static void Click(object Target, string Handler)
        {
            Call(Target, Handler, null, EventArgs.Empty);
        }

        internal static object Get(object Target, string Name)
        {
            for (Type T = Target.GetType(); T != null; T = T.BaseType)
            {
                FieldInfo F = T.GetField(Name, All);
                if (F != null)
                    return F.GetValue(Target);
            }
            throw new MissingFieldException(Target.GetType().Name, Name);
        }

        internal static void Set(object Target, string Name, object Value)
        {
            for (Type T = Target.GetType(); T != null; T = T.BaseType)
            {
                FieldInfo F = T.GetField(Name, All);
                if (F != null)
                {
                    F.SetValue(Target, Value);
                    return;
                }
            }
            throw new MissingFieldException(Target.GetType().Name, Name);
        }
    }

    /// <summary>
    /// Answers every modal window (message boxes and dialogs) that a call opens, the way a user
    /// would, and keeps their texts.
    /// </summary>
    static class Dialogs
    {
        internal static List<string> Answer(Action Call, DialogResult Reply = DialogResult.OK)
        {
            return Answer(Call, null, Reply);
        }

        /// <summary>
        /// The same, but each modal window is first handed to Fill, which may fill it in and
        /// press its own OK; a window still open after that is answered with Reply.
        /// </summary>
        internal static List<string> Answer(Action Call, Action<Form> Fill, DialogResult Reply = DialogResult.OK)
        {
            List<string> Seen = new List<string>();
            using (System.Windows.Forms.Timer T = new System.Windows.Forms.Timer())
            {
                T.Interval = 50;
                T.Tick += delegate
                {
                    foreach (Form F in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!F.Modal || F.DialogResult != DialogResult.None)
                            continue;
                        Seen.Add(F.Text + ": " + TextOf(F));
                        if (Fill != null)
                            Fill(F);
                        if (!F.IsDisposed && F.DialogResult == DialogResult.None)
                            F.DialogResult = Reply;
                    }
                };
                T.Start();
                Call();
            }
            return Seen;
        }

        /// <summary>Runs the message loop for a while, so timers and workers can finish.</summary>
        internal static void Pump(int Milliseconds)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
            while (DateTime.Now < End)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        internal static void PumpUntil(Func<bool> Done, int Milliseconds = 20000)
        {
            DateTime End = DateTime.Now.AddMilliseconds(Milliseconds);
            while (!Done() && DateTime.Now < End)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static string TextOf(Form F)
        {
            // Mono's message box keeps its text in a field; other dialogs show it in controls.
            FieldInfo Field = F.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (Field != null)
                return (string)Field.GetValue(F);
            return string.Join(" ", AllControls(F).Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t)));
        }

        internal static IEnumerable<Control> AllControls(Control Parent)
        {
            foreach (Control C in Parent.Controls)
            {
                yield return C;
                foreach (Control Child in AllControls(C))
                    yield return Child;
            }
        }
    }
}
