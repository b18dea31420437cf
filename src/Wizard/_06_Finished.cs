/*
 * The last page. It shows success, or a cancelled notice when the constructor's flag is true.
 */
using System.Windows.Forms;

namespace Install.Wizard {
	public class _06_Finished : UserControl {

		public _06_Finished(bool cancelled) {
			InitializeComponent();
			if(cancelled)
				lblText.Text = "Setup was cancelled. The program is not fully installed.\n\nClick Done to close Setup.";
		}

		void InitializeComponent() {
			this.lblText = new Label();
			this.SuspendLayout();
			// lblText
			lblText.Dock = DockStyle.Fill;
			lblText.Name = "lblText";
			lblText.Padding = new Padding(12);
			lblText.Text = "Setup has finished installing the program.\n\nClick Done to close Setup.";
			// _06_Finished
			Controls.Add(this.lblText);
			Name = "_06_Finished";
			this.ResumeLayout(false);
		}

		Label lblText;
	}
}
