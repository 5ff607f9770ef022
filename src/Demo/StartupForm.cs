using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// The splash screen shown while the device and the reader are started.
    /// </summary>
    public class StartupForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label;

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label.Location = new System.Drawing.Point(3, 110);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(232, 40);
            this.label.Text = "Elnovex RFID Reader DEMO\nStarting...";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartupForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(238, 277);
            this.Controls.Add(this.label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "StartupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "StartupForm";
            this.ResumeLayout(false);
        }

        public StartupForm()
        {
            InitializeComponent();
        }
    }
}
