using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace ThermalSeller
{
    /// <summary>
    /// Basic form template class
    /// </summary>
    public class FrmBase : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmBase";
        }

        public FrmBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Check for esc pressed on every form instance
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape is caught here, before any focused control sees it, so every derived form
            // closes with Cancel on Escape. Only key-down (WM_KEYDOWN, 256) counts, so the key-up
            // of the same press is not handled twice.
            if (msg.Msg == 256 /*WM_KEYDOWN*/ && keyData == Keys.Escape)
            {
                // Setting DialogResult on a modal form closes it, so no separate Close call is
                // needed.
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return true;
            }
            // Other keys go to the base, so derived overrides that call base keep this Escape
            // handling.
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
