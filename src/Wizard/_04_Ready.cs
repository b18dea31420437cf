/*
 * A wizard page with a fixed notice that setup is ready to install.
 */
using System.Windows.Forms;

namespace Install.Wizard {
	public class _04_Ready : UserControl {

		public _04_Ready() {
			InitializeComponent();
		}

		void InitializeComponent() {
			this.lblText = new Label();
			this.SuspendLayout();
			// lblText
			lblText.Dock = DockStyle.Fill;
			lblText.Name = "lblText";
			lblText.Padding = new Padding(12);
			lblText.Text = "Setup is ready to install the program.\n\nClick Install to start, or Back to change the install folder.";
			// _04_Ready
			Controls.Add(this.lblText);
			Name = "_04_Ready";
			this.ResumeLayout(false);
		}

		Label lblText;
	}
}
