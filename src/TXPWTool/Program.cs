/*
 * Starts the Windows Forms app: it turns on visual styles and GDI+ text rendering, then runs the
 * TXPWTool form until that form closes.
 */
using System;
using System.Windows.Forms;

namespace TXPWTool
{
    public static class Program
    {
        /// <summary>
        /// 程式進入點
        /// </summary>
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new TXPWTool());
        }
    }
}
