/*
 * A page for the install folder and an optional masked developer password. It is seeded with
 * earlier values and raises an event with the full text on every edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Install.Wizard {
	public class _03_Location : UserControl {

		public event EventHandler<string> InstallPathChanged;
		public event EventHandler<string> DeveloperPasswordChanged;

		public _03_Location(string path, string password) {
			InitializeComponent();
			// The seeding fires TextChanged before anyone subscribes to the events, so no event is
			// raised.
			txtPath.Text = path;
			txtPassword.Text = password;
		}

		void TxtPathTextChanged(object sender, EventArgs e) {
			if(InstallPathChanged != null)
				InstallPathChanged(this, txtPath.Text);
		}

		void TxtPasswordTextChanged(object sender, EventArgs e) {
			if(DeveloperPasswordChanged != null)
				DeveloperPasswordChanged(this, txtPassword.Text);
		}

		void InitializeComponent() {
			this.lblPath = new Label();
			this.txtPath = new TextBox();
			this.lblPassword = new Label();
			this.txtPassword = new TextBox();
			this.SuspendLayout();
			// lblPath
			lblPath.Location = new Point(12, 16);
			lblPath.Name = "lblPath";
			lblPath.Size = new Size(400, 20);
			lblPath.Text = "Install the program into this folder:";
			// txtPath
			txtPath.Location = new Point(12, 40);
			txtPath.Name = "txtPath";
			txtPath.Size = new Size(400, 22);
			txtPath.TextChanged += TxtPathTextChanged;
			// lblPassword
			lblPassword.Location = new Point(12, 90);
			lblPassword.Name = "lblPassword";
			lblPassword.Size = new Size(400, 20);
			lblPassword.Text = "Developer password (leave empty for a normal install):";
			// txtPassword
			txtPassword.Location = new Point(12, 114);
			txtPassword.Name = "txtPassword";
			txtPassword.PasswordChar = '*';
			txtPassword.Size = new Size(400, 22);
			txtPassword.TextChanged += TxtPasswordTextChanged;
			// _03_Location
			Controls.Add(this.lblPath);
			Controls.Add(this.txtPath);
			Controls.Add(this.lblPassword);
			Controls.Add(this.txtPassword);
			Name = "_03_Location";
			this.ResumeLayout(false);
		}

		Label lblPath;
		TextBox txtPath;
		Label lblPassword;
		TextBox txtPassword;
	}
}
