using System.Drawing;
using System.Windows.Forms;

namespace PTEMEAMS.Designs
{
    /// <summary>
    /// The R/W display: hexadecimal or ASCII. A click on a control updates the one Options
    /// object; a program that sets Options sets the controls to match.
    /// </summary>
    public class ReadWriteOptionsPanel : System.Windows.Forms.UserControl
    {
        public class ReadWriteOptions
        {
            public bool HexadecimalDisplay { get; set; }

            public bool ASCIIDisplay
            {
                get { return !HexadecimalDisplay; }
            }
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _rbHexadecimal;
        private System.Windows.Forms.RadioButton _rbASCII;
        private ReadWriteOptions options = new ReadWriteOptions();

        public ReadWriteOptions Options
        {
            get { return options; }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this._rbHexadecimal = new System.Windows.Forms.RadioButton();
            this._rbASCII = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 20);
            this.label1.Text = "Display";
            // 
            // _rbHexadecimal
            // 
            this._rbHexadecimal.Checked = true;
            this._rbHexadecimal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._rbHexadecimal.Location = new System.Drawing.Point(55, 1);
            this._rbHexadecimal.Name = "_rbHexadecimal";
            this._rbHexadecimal.Size = new System.Drawing.Size(95, 20);
            this._rbHexadecimal.TabIndex = 0;
            this._rbHexadecimal.Text = "Hexadecimal";
            this._rbHexadecimal.Click += new System.EventHandler(this.Options_Changed);
            // 
            // _rbASCII
            // 
            this._rbASCII.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._rbASCII.Location = new System.Drawing.Point(156, 1);
            this._rbASCII.Name = "_rbASCII";
            this._rbASCII.Size = new System.Drawing.Size(62, 20);
            this._rbASCII.TabIndex = 1;
            this._rbASCII.Text = "ASCII";
            this._rbASCII.Click += new System.EventHandler(this.Options_Changed);
            // 
            // ReadWriteOptionsPanel
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this._rbHexadecimal);
            this.Controls.Add(this._rbASCII);
            this.Name = "ReadWriteOptionsPanel";
            this.Size = new System.Drawing.Size(224, 39);
            this.ResumeLayout(false);
        }

        public ReadWriteOptionsPanel()
        {
            InitializeComponent();
            Options_Changed(this, System.EventArgs.Empty);
        }

        private void Options_Changed(object sender, System.EventArgs e)
        {
            options.HexadecimalDisplay = _rbHexadecimal.Checked;
        }
    }
}
