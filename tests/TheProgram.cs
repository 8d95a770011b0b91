using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GlobeVariable;
using IxbenixBridge;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The program started once, as the launcher starts it: the stand-in bridge plugged in as
    /// the HID handle, then Program.Main on its own UI thread. The window is never closed, since
    /// closing it ends the process.
    /// </summary>
    internal static class TheProgram
    {
        public static IxbenixBridgeDevice Bridge;
        public static TXPWTool.TXPWTool Window;
        private static readonly object obStartLock = new object();

        public static void Start()
        {
            lock (obStartLock)
            {
                if (Window != null)
                {
                    return;
                }
                Bridge = new IxbenixBridgeDevice();
                AppState.Globe.HIDHandle = Bridge;
                // A background thread lets the test process end while this message loop is still
                // running.
                Thread thUi = new Thread(() => TXPWTool.Program.Main()) { IsBackground = true };
                thUi.SetApartmentState(ApartmentState.STA);
                thUi.Start();
                // Invoke needs a window handle, so this wait comes before any Ui or Get call.
                WaitUntil(() => OpenForms().OfType<TXPWTool.TXPWTool>().Any(f => f.IsHandleCreated), 30000);
                Window = OpenForms().OfType<TXPWTool.TXPWTool>().First();
                WaitUntil(() => Ui(() => Get<TextBox>("m_txtLogPath").Text.EndsWith("TXPW_Data")), 30000);
            }
        }

        public static T Get<T>(string strField)
        {
            return (T)typeof(TXPWTool.TXPWTool).GetField(strField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Window);
        }

        public static object Call(string strMethod, params object[] args)
        {
            return typeof(TXPWTool.TXPWTool).GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(Window, args);
        }

        public static void Ui(Action action)
        {
            Window.Invoke(action);
        }

        public static R Ui<R>(Func<R> func)
        {
            return (R)Window.Invoke(func);
        }

        /// <summary>
        /// Queues an action on the UI thread without waiting, for actions that open a box.
        /// </summary>
        public static void Post(Action action)
        {
            Window.BeginInvoke(action);
        }

        public static Form[] OpenForms()
        {
            // Enumerating OpenForms from this thread can throw if the UI thread changes the
            // collection meanwhile; the exception is swallowed for i from 0 to 9, so the eleventh
            // failure propagates.
            for (int i = 0; ; i++)
            {
                try
                {
                    return Application.OpenForms.Cast<Form>().ToArray();
                }
                catch (InvalidOperationException) when (i < 10)
                {
                }
            }
        }

        /// <summary>
        /// Waits for a message box, closes it and returns its text.
        /// </summary>
        public static string CloseMessageBox(int inTimeout_ms = 60000)
        {
            Form box = null;
            WaitUntil(() => (box = OpenForms().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && !f.IsDisposed && f.Visible)) != null, inTimeout_ms);
            string strText = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            // Setting DialogResult on a modal form closes it; it is done on the box's own thread.
            box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
            WaitUntil(() => !box.Visible, 10000);
            return strText;
        }

        public static void WaitUntil(Func<bool> condition, int inTimeout_ms)
        {
            DateTime dtEnd = DateTime.Now.AddMilliseconds(inTimeout_ms);
            while (!condition())
            {
                // Checked only after the condition was false, so a condition that holds on its
                // last poll still passes.
                Assert.True(DateTime.Now < dtEnd, "timed out");
                Thread.Sleep(20);
            }
        }
    }
}
