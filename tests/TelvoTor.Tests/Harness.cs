using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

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

        /// <summary>Whether the file holds a JPEG image (its first bytes are the JPEG start marker).</summary>
        internal static bool IsJpeg(string FileName)
        {
            byte[] B = File.ReadAllBytes(FileName);
            return B.Length > 100 && B[0] == 0xFF && B[1] == 0xD8;
        }

        /// <summary>Runs the call with the thread's culture set to the one given, then puts the old one back.</summary>
        internal static void InCulture(System.Globalization.CultureInfo Culture, Action Run)
        {
            System.Globalization.CultureInfo Before = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = Culture;
            try
            {
                Run();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = Before;
            }
        }

        internal GlobalProperties Props
        {
            get { return Form.GlobalProps; }
        }

        /// <summary>Counts pulses, then closes the minute as the next tick after its end does.</summary>
        internal void CloseMinute(int Counts)
        {
            GeigerCounterForm G = Form.GCounterForm;
            if (Counts > 0)
                G.UpdateFromPulse(Counts);
            ECTime End = (ECTime)Priv.Get(G, "EndOfMinute");
            End.SetToNow();
            End.AddSeconds(-1);
            Priv.Call(G, "UpdateCPMChanges");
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
            return Field(Target, Name).GetValue(Target);
        }

        internal static void Set(object Target, string Name, object Value)
        {
            Field(Target, Name).SetValue(Target, Value);
        }

        /// <summary>The field of that name on the target's type or on one of its base types.</summary>
        static FieldInfo Field(object Target, string Name)
        {
            for (Type T = Target.GetType(); T != null; T = T.BaseType)
            {
                FieldInfo F = T.GetField(Name, All);
                if (F != null)
                    return F;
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

        /// <summary>
        /// Runs Call and lets Fill work on the modal T it opens (Fill normally clicks its OK).
        /// Any other modal window is answered OK.
        /// </summary>
        internal static List<string> AnswerWith<T>(Action Call, Action<T> Fill) where T : Form
        {
            bool Shown = false;
            List<string> Seen = Answer(Call, F =>
            {
                if (!(F is T)) return;
                Shown = true;
                Fill((T)F);
            });
            Assert.True(Shown, typeof(T).Name + " was shown");
            return Seen;
        }

        /// <summary>Runs the message loop until Done or until Milliseconds have passed, so timers and workers can finish.</summary>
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

    /// <summary>
    /// A TCP server on 127.0.0.1: for each connection it reads one request with Read, keeps it,
    /// and writes what Reply gives for it. The connection stays open until Dispose unless
    /// CloseAfterReply.
    /// </summary>
    sealed class LocalServer : IDisposable
    {
        readonly TcpListener Listener;
        readonly List<TcpClient> Clients = new List<TcpClient>();
        readonly List<string> Received = new List<string>();

        internal LocalServer(int Port, Func<Stream, string> Read, Func<string, string> Reply, bool CloseAfterReply = false)
        {
            // A fixed port (the program's 2014) may still be held by another test run for a moment.
            DateTime Until = DateTime.Now.AddSeconds(20);
            for (;;)
            {
                try
                {
                    Listener = new TcpListener(IPAddress.Loopback, Port);
                    Listener.Start();
                    break;
                }
                catch (SocketException) when (DateTime.Now < Until)
                {
                    Thread.Sleep(200);
                }
            }
            Thread Accepting = new Thread(() =>
            {
                try
                {
                    for (;;)
                    {
                        TcpClient C = Listener.AcceptTcpClient();
                        lock (Clients) Clients.Add(C);
                        NetworkStream S = C.GetStream();
                        string Request = Read(S);
                        lock (Received) Received.Add(Request);
                        byte[] Bytes = Encoding.UTF8.GetBytes(Reply(Request));
                        S.Write(Bytes, 0, Bytes.Length);
                        if (CloseAfterReply) C.Close();
                    }
                }
                catch (Exception)
                {
                    // Listener stopped.
                }
            });
            Accepting.IsBackground = true;
            Accepting.Start();
        }

        internal int Port
        {
            get { return ((IPEndPoint)Listener.LocalEndpoint).Port; }
        }

        internal List<string> Requests
        {
            get { lock (Received) return Received.ToList(); }
        }

        /// <summary>A port on 127.0.0.1 that nothing listens on.</summary>
        internal static int FreePort()
        {
            TcpListener L = new TcpListener(IPAddress.Loopback, 0);
            L.Start();
            int Port = ((IPEndPoint)L.LocalEndpoint).Port;
            L.Stop();
            return Port;
        }

        /// <summary>Reads header lines up to the blank line.</summary>
        internal static string ReadHeaders(Stream S)
        {
            StringBuilder B = new StringBuilder();
            while (!B.ToString().EndsWith("\r\n\r\n"))
            {
                int C = S.ReadByte();
                if (C < 0) break;
                B.Append((char)C);
            }
            return B.ToString();
        }

        public void Dispose()
        {
            Listener.Stop();
            lock (Clients) Clients.ForEach(c => c.Close());
        }
    }

    /// <summary>
    /// The web, reached as the program's HTTP proxy on 127.0.0.1: serves Pages by the end of
    /// the requested path, 404 for anything else, and keeps each request's method and address.
    /// </summary>
    sealed class FakeWeb : IDisposable
    {
        readonly IWebProxy OldProxy = WebRequest.DefaultWebProxy;
        readonly LocalServer Server;
        internal readonly Dictionary<string, string> Pages = new Dictionary<string, string>();

        internal FakeWeb()
        {
            Server = new LocalServer(0, LocalServer.ReadHeaders, Reply, true);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Server.Port);
        }

        internal List<string> Requests
        {
            get { return Server.Requests.Select(r => string.Join(" ", r.Split(' ').Take(2))).ToList(); }
        }

        string Reply(string Request)
        {
            string[] First = Request.Split(' ');
            string Body = null;
            lock (Pages)
                foreach (KeyValuePair<string, string> Page in Pages)
                    if (First.Length > 1 && First[1].EndsWith(Page.Key))
                        Body = Page.Value;
            return (Body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Type: text/plain\r\nContent-Length: " +
                Encoding.UTF8.GetByteCount(Body ?? "") + "\r\nConnection: close\r\n\r\n" + Body;
        }

        public void Dispose()
        {
            WebRequest.DefaultWebProxy = OldProxy;
            Server.Dispose();
        }
    }

    /// <summary>
    /// The network server on 127.0.0.1: it keeps each request's header lines and answers
    /// with the station marker and the given header values, each encrypted with the station
    /// key in the message's cipher, then "X-CysaNiaLast: Last". The connection stays open until Dispose.
    /// </summary>
    sealed class NetworkServer : IDisposable
    {
        internal const string Key20 = "ABCDEFGHIJ0123456789";

        readonly LocalServer Server;
        readonly CFBEncrypt Cipher;

        /// <param name="UseCipher">The cipher of the message class that talks to it.</param>
        /// <param name="NamesAndValues">Header name, value, name, value, ...</param>
        internal NetworkServer(CFBEncrypt UseCipher, params string[] NamesAndValues)
        {
            Cipher = UseCipher;
            Cipher.SetKey(Key20);
            StringBuilder Reply = new StringBuilder("X-CysaNiaStation: " + Cipher.EncryptString("1;Plain text.;Server") + "\r\n");
            for (int i = 0; i < NamesAndValues.Length; i += 2)
                Reply.Append(NamesAndValues[i] + ": " + Cipher.EncryptString(NamesAndValues[i + 1]) + "\r\n");
            Reply.Append("X-CysaNiaLast: Last\r\n\r\n");
            Server = new LocalServer(0, LocalServer.ReadHeaders, R => Reply.ToString());
        }

        /// <summary>The worker info a message starter fills in, with this server's port.</summary>
        internal RNWorkerInfo Info(string Data)
        {
            return new RNWorkerInfo
            {
                ServerIP = "127.0.0.1", ServerPort = Server.Port,
                StationName = "Test Station", Password = Key20, MachineName = "Test Machine",
                VersionNumber = MainForm.VersionNumber, CysaNia1 = Data
            };
        }

        internal List<string> Requests
        {
            get { return Server.Requests; }
        }

        internal string Decrypt(string Value)
        {
            return Cipher.DecryptString(Value);
        }

        /// <summary>The value of one header line of a request.</summary>
        internal static string Header(string Request, string Name)
        {
            return Request.Split(new[] { "\r\n" }, StringSplitOptions.None)
                .Single(l => l.StartsWith(Name + ":")).Substring(Name.Length + 1).Trim();
        }

        /// <summary>
        /// Runs one message class in a background worker as the message form's workers do:
        /// Connect, ExchangeMessages, FreeEverything; then reads its result.
        /// </summary>
        internal static TResult Exchange<TMessage, TResult>(Func<BackgroundWorker, TMessage> Make, Func<TMessage, TResult> Result)
        {
            BackgroundWorker Worker = new BackgroundWorker { WorkerReportsProgress = true };
            TMessage Message = default(TMessage);
            bool Done = false;
            List<string> Progress = new List<string>();
            Worker.ProgressChanged += (s, e) => Progress.Add((string)e.UserState);
            Worker.DoWork += delegate
            {
                Message = Make(Worker);
                try { Done = (bool)Priv.Call(Message, "Connect") && (bool)Priv.Call(Message, "ExchangeMessages"); }
                finally { Priv.Call(Message, "FreeEverything"); }
            };
            Worker.RunWorkerAsync();
            Dialogs.PumpUntil(() => !Worker.IsBusy, 10000);
            Assert.True(Done, string.Join("\n", Progress));
            return Result(Message);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>A program the test writes: a shell script, made executable.</summary>
    static class ShellScript
    {
        internal static void Write(string FileName, string Commands)
        {
            File.WriteAllText(FileName, "#!/bin/sh\n" + Commands + "\n");
            ProcessStartInfo Chmod = new ProcessStartInfo("chmod", "+x \"" + FileName + "\"");
            Chmod.UseShellExecute = false;
            Process.Start(Chmod).WaitForExit();
        }
    }

    /// <summary>
    /// A fake xdg-open first on PATH that records what the program opens. Mono may instead fail
    /// to start any handler; the program then shows an error box that names it, which Launched
    /// collects too.
    /// </summary>
    sealed class FakeOpener : IDisposable
    {
        readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string OldPath = Environment.GetEnvironmentVariable("PATH");

        internal FakeOpener()
        {
            Directory.CreateDirectory(Dir);
            ShellScript.Write(Dir + "/xdg-open",
                "printf '%s\\n' \"$1\" > \"" + Dir + "/url.tmp\" && mv \"" + Dir + "/url.tmp\" \"" + Dir + "/url.txt\"");
            Environment.SetEnvironmentVariable("PATH", Dir + ":" + OldPath);
        }

        /// <summary>
        /// The texts of the windows Call showed, then what it opened; empty when it did neither
        /// within Milliseconds.
        /// </summary>
        internal string Launched(Action Call, int Milliseconds = 5000)
        {
            string Log = Dir + "/url.txt";
            File.Delete(Log);
            List<string> Seen = Dialogs.Answer(Call);
            Dialogs.PumpUntil(() => Seen.Count > 0 || File.Exists(Log), Milliseconds);
            return string.Join("\n", Seen) + (File.Exists(Log) ? File.ReadAllText(Log) : "");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", OldPath);
            Directory.Delete(Dir, true);
        }
    }
}
