using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MyTool
{
    /// <summary>
    /// Shared helpers: the temporary log beside the exe, the window message post and the enum
    /// description text.
    /// </summary>
    public class Tool
    {
        private static object obLogLock = new object();

        /// <summary>
        /// 暫存Log: appends one time-stamped line to tmp_Log.txt beside the exe. The monitor
        /// thread and the UI both write, so the append is locked.
        /// </summary>
        public static void Save_tmp_Log(string strMessage)
        {
            string strPath = System.IO.Path.Combine(Application.StartupPath, "tmp_Log.txt");
            lock (obLogLock)
            {
                System.IO.File.AppendAllText(strPath, String.Format("{0:yyyy/MM/dd HH:mm:ss.fff} {1}{2}", DateTime.Now, strMessage, Environment.NewLine));
            }
        }

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// 取列舉描述: the DescriptionAttribute text of the member, else its name.
        /// </summary>
        public static string GetEnumDescription(Enum value)
        {
            FieldInfo fiField = value.GetType().GetField(value.ToString());
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fiField.GetCustomAttributes(typeof(DescriptionAttribute), false);
            if (attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            return value.ToString();
        }
    }
}
