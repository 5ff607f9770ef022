using System.Drawing;
using System.Windows.Forms;

namespace PTEMEAMS.Designs
{
    /// <summary>
    /// The Read ID options: continuous read, and a beep on each detection or on each new tag. A
    /// click on a control updates the one Options object; a program that sets Options sets the
    /// controls to match.
    /// </summary>
    public class ReadIDOptionsPanel : System.Windows.Forms.UserControl
    {
        public class ReadIDOptions
        {
            public bool ContinuousRead { get; set; }
            public bool BeepEachDetection { get; set; }
            public bool BeepEachDifferentTag { get; set; }
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox _cbContinuousRead;
        private System.Windows.Forms.CheckBox _cbBeep;
        private System.Windows.Forms.RadioButton _rbDifferentTag;
        private System.Windows.Forms.RadioButton _rbDetection;
        private ReadIDOptions options = new ReadIDOptions();

        public ReadIDOptions Options
        {
            get { return options; }
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._cbContinuousRead = new System.Windows.Forms.CheckBox();
            this._cbBeep = new System.Windows.Forms.CheckBox();
            this._rbDifferentTag = new System.Windows.Forms.RadioButton();
            this._rbDetection = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(0, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 20);
            this.label1.Text = "Mode";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.label2.Location = new System.Drawing.Point(0, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 20);
            this.label2.Text = "Beep";
            // 
            // _cbContinuousRead
            // 
            this._cbContinuousRead.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbContinuousRead.Location = new System.Drawing.Point(55, 0);
            this._cbContinuousRead.Name = "_cbContinuousRead";
            this._cbContinuousRead.Size = new System.Drawing.Size(160, 18);
            this._cbContinuousRead.TabIndex = 0;
            this._cbContinuousRead.Text = "Continuous read";
            this._cbContinuousRead.Click += new System.EventHandler(this.Options_Changed);
            // 
            // _cbBeep
            // 
            this._cbBeep.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._cbBeep.Location = new System.Drawing.Point(55, 18);
            this._cbBeep.Name = "_cbBeep";
            this._cbBeep.Size = new System.Drawing.Size(160, 18);
            this._cbBeep.TabIndex = 1;
            this._cbBeep.Text = "Active";
            this._cbBeep.Click += new System.EventHandler(this.Options_Changed);
            // 
            // _rbDifferentTag
            // 
            this._rbDifferentTag.Checked = true;
            this._rbDifferentTag.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._rbDifferentTag.Location = new System.Drawing.Point(55, 36);
            this._rbDifferentTag.Name = "_rbDifferentTag";
            this._rbDifferentTag.Size = new System.Drawing.Size(80, 18);
            this._rbDifferentTag.TabIndex = 2;
            this._rbDifferentTag.Text = "New tag";
            this._rbDifferentTag.Click += new System.EventHandler(this.Options_Changed);
            // 
            // _rbDetection
            // 
            this._rbDetection.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this._rbDetection.Location = new System.Drawing.Point(140, 36);
            this._rbDetection.Name = "_rbDetection";
            this._rbDetection.Size = new System.Drawing.Size(80, 18);
            this._rbDetection.TabIndex = 3;
            this._rbDetection.Text = "Each read";
            this._rbDetection.Click += new System.EventHandler(this.Options_Changed);
            // 
            // ReadIDOptionsPanel
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._cbContinuousRead);
            this.Controls.Add(this._cbBeep);
            this.Controls.Add(this._rbDifferentTag);
            this.Controls.Add(this._rbDetection);
            this.Name = "ReadIDOptionsPanel";
            this.Size = new System.Drawing.Size(224, 54);
            this.ResumeLayout(false);
        }

        public ReadIDOptionsPanel()
        {
            InitializeComponent();
        }

        private void Options_Changed(object sender, System.EventArgs e)
        {
            options.ContinuousRead = _cbContinuousRead.Checked;
            options.BeepEachDetection = _cbBeep.Checked && _rbDetection.Checked;
            options.BeepEachDifferentTag = _cbBeep.Checked && _rbDifferentTag.Checked;
        }
    }
}
