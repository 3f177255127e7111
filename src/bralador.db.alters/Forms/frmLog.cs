using System;
using System.Windows.Forms;

namespace bralador.db.alters.Forms
{
    public partial class frmLog : Form
    {
        public frmLog(string text)
        {
            InitializeComponent();
            richTextBox1.Text = text;
        }

        private void frmLog_Resize(object sender, EventArgs e)
        {
            // Form.Width and Height include the borders and title bar, so fixed margins are
            // subtracted to keep the box inside the window.
            richTextBox1.Width = this.Width - 20;
            richTextBox1.Height = this.Height - 70;
        }

        private void richTextBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Show COPY context menu on right click
            if (e.Button == MouseButtons.Right)
            {
                // A new menu replaces the previous one on every right click, and the previous one is
                // disposed.
                ContextMenu cm = new ContextMenu();
                MenuItem mi = new MenuItem("Copiar");
                mi.Click += CopyAction;
                cm.MenuItems.Add(mi);

                richTextBox1.ContextMenu?.Dispose();
                richTextBox1.ContextMenu = cm;
            }
        }

        private void CopyAction(object sender, EventArgs e)
        {
            // The clipboard refuses an empty string, so nothing is copied without a selection.
            if (richTextBox1.SelectedText.Length > 0)
                Clipboard.SetText(richTextBox1.SelectedText);
        }
    }
}
