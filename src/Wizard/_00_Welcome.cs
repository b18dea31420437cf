/*
 * A wizard page that shows a fixed welcome text filling the whole page.
 */
using System.Windows.Forms;

namespace Install.Wizard {
	public class _00_Welcome : UserControl {

		public _00_Welcome() {
			InitializeComponent();
		}

		void InitializeComponent() {
			this.lblText = new Label();
			this.SuspendLayout();
			// lblText
			lblText.Dock = DockStyle.Fill;
			lblText.Name = "lblText";
			lblText.Padding = new Padding(12);
			lblText.Text = "Welcome to the Setup Wizard.\n\nSetup copies the program's files into a folder that you choose.\n\nClick Next to continue, or Cancel to exit Setup.";
			// _00_Welcome
			Controls.Add(this.lblText);
			Name = "_00_Welcome";
			this.ResumeLayout(false);
		}

		Label lblText;
	}
}
