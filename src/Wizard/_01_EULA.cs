/*
 * A licence page that shows read-only text and raises AcceptEULA with the checkbox state each time
 * the checkbox changes.
 */
using System;
using System.Windows.Forms;

namespace Install.Wizard {
	public class _01_EULA : UserControl {

		public event EventHandler<bool> AcceptEULA;

		public _01_EULA(bool accepted) {
			InitializeComponent();
			// Restores an earlier answer. No handler is subscribed yet, so this raises nothing.
			chkAccept.Checked = accepted;
		}

		void ChkAcceptCheckedChanged(object sender, EventArgs e) {
			if(AcceptEULA != null)
				AcceptEULA(this, chkAccept.Checked);
		}

		void InitializeComponent() {
			this.txtLicense = new TextBox();
			this.chkAccept = new CheckBox();
			this.SuspendLayout();
			// txtLicense
			txtLicense.Dock = DockStyle.Fill;
			txtLicense.Multiline = true;
			txtLicense.Name = "txtLicense";
			txtLicense.ReadOnly = true;
			txtLicense.ScrollBars = ScrollBars.Vertical;
			txtLicense.Text = "Licence agreement\r\n\r\nThe program's own licence terms are not part of this repository; this text stands in for them.\r\n\r\nThe program is provided as is, without warranty of any kind.";
			// chkAccept
			chkAccept.Dock = DockStyle.Bottom;
			chkAccept.Name = "chkAccept";
			chkAccept.Text = "I accept the terms of the licence agreement";
			chkAccept.CheckedChanged += ChkAcceptCheckedChanged;
			// _01_EULA
			Controls.Add(this.txtLicense);
			Controls.Add(this.chkAccept);
			Name = "_01_EULA";
			this.ResumeLayout(false);
		}

		TextBox txtLicense;
		CheckBox chkAccept;
	}
}
