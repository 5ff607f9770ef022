/*
 * Shows a small modal dialog that asks for one line of text. Show fills in the caption, the prompt
 * and the starting text, then runs the form modally. It copies the edited text back through the
 * ref parameter whichever way the dialog closed, and disposes the form. The ok and cancel buttons
 * carry DialogResult values, so clicking either one closes the dialog without any click handler.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    public class InputBox : System.Windows.Forms.Form 
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button ok;
        private System.Windows.Forms.Button cancel;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.TextBox text;
        
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.ok = new System.Windows.Forms.Button();
            this.cancel = new System.Windows.Forms.Button();
            this.label = new System.Windows.Forms.Label();
            this.text = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // ok
            // 
            this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ok.Location = new System.Drawing.Point(43, 61);
            this.ok.Name = "ok";
            this.ok.Size = new System.Drawing.Size(64, 20);
            this.ok.TabIndex = 0;
            this.ok.Text = "Ok";
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.Location = new System.Drawing.Point(113, 61);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(60, 20);
            this.cancel.TabIndex = 1;
            this.cancel.Text = "Cancel";
            // 
            // label
            // 
            this.label.Location = new System.Drawing.Point(3, 9);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(170, 20);
            this.label.Text = "label1";
            // 
            // text
            // 
            this.text.Location = new System.Drawing.Point(3, 32);
            this.text.Name = "text";
            this.text.Size = new System.Drawing.Size(170, 23);
            this.text.TabIndex = 3;
            this.text.Text = "textBox1";
            // 
            // InputBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(178, 89);
            this.Controls.Add(this.text);
            this.Controls.Add(this.label);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.ok);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.Text = "InputBox";
            this.ResumeLayout(false);
        }

		public InputBox()
		{
			InitializeComponent();
		}

        public static bool Show(string caption, string message, ref string value)
        {
            InputBox box = new InputBox();
            box.text.Text = value;
            box.Text = caption;
            box.label.Text = message;
            System.Windows.Forms.DialogResult result = box.ShowDialog();
            // The value is overwritten even when the user cancels, so callers should check the
            // return value before trusting it.
            value = box.text.Text;
            box.Dispose();
            // Returns true only when the dialog was closed through the Ok button.
            return result == System.Windows.Forms.DialogResult.OK;
        }
    }
}
