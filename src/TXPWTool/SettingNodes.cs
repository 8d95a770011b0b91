/*
 * A modal dialog with one multi-line text box and OK and Cancel buttons. Load copies the public
 * list into the box, one entry per line, and OK rebuilds that list from the box's trimmed
 * non-blank lines before closing. Cancel closes the dialog without touching the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TXPWTool
{
    /// <summary>
    /// Edits the target nodes, one "(x,y)" or "SlaveN" per line. The caller fills lststrNodes
    /// before ShowDialog; on OK it holds the edited list.
    /// </summary>
    public class SettingNodes : Form
    {
        /// <summary>
        /// OK clears this list and refills the same object, so any reference the caller kept to it
        /// sees the edited entries.
        /// </summary>
        public List<string> lststrNodes = new List<string>();
        private TextBox m_txtNodes = new TextBox();
        private Button m_btnOK = new Button();
        private Button m_btnCancel = new Button();

        public SettingNodes()
        {
            m_txtNodes.Multiline = true;
            m_txtNodes.ScrollBars = ScrollBars.Vertical;
            m_txtNodes.Dock = DockStyle.Fill;
            m_btnOK.Text = "OK";
            m_btnOK.Dock = DockStyle.Bottom;
            m_btnOK.Click += m_btnOK_Click;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.Dock = DockStyle.Bottom;
            // Setting DialogResult on the button closes the modal dialog with Cancel, so no click
            // handler is needed.
            m_btnCancel.DialogResult = DialogResult.Cancel;
            // Docking goes in reverse collection order. The fill box is added first, so it is
            // docked last and gets only the space the buttons leave. Cancel is added last, so it
            // sits at the very bottom with OK just above it.
            Controls.Add(m_txtNodes);
            Controls.Add(m_btnOK);
            Controls.Add(m_btnCancel);
            // Esc presses Cancel.
            CancelButton = m_btnCancel;
            Text = "Target Nodes";
            StartPosition = FormStartPosition.CenterParent;
            Load += SettingNodes_Load;
        }

        private void SettingNodes_Load(object sender, EventArgs e)
        {
            // Load runs inside ShowDialog, so the list only has to be filled before that call, not
            // before the constructor runs.
            m_txtNodes.Text = String.Join(Environment.NewLine, lststrNodes);
        }

        private void m_btnOK_Click(object sender, EventArgs e)
        {
            lststrNodes.Clear();
            // Splitting on both '\r' and '\n' and dropping empty pieces turns "a\r\n\r\nb" into
            // "a" and "b". A line holding only spaces survives the split but is dropped by the
            // Trim check below.
            foreach (string strLine in m_txtNodes.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (strLine.Trim() != "")
                {
                    lststrNodes.Add(strLine.Trim());
                }
            }
            // Setting DialogResult closes the modal form, and ShowDialog returns OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
