/*
 * A page that checks whether the current Windows login is in the Administrators role. It writes
 * the login name into its label, and adds advice when the login is not an administrator.
 */
using System.Security.Principal;
using System.Windows.Forms;

namespace Install.Wizard {
	public class _02_Login : UserControl {

		public _02_Login() {
			InitializeComponent();
		}

		/// <summary>
		/// Whether the login running Setup has administrator rights. The page tells why not.
		/// </summary>
		public bool Check() {
			var identity = WindowsIdentity.GetCurrent();
			bool admin = new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);

			// Plain assignment replaces any earlier text, so calling Check again does not stack
			// the advice.
			lblText.Text = "Setup runs as " + identity.Name + ".";
			if(!admin)
				lblText.Text += "\n\nSetup needs an administrator's login to install the program. Click Cancel, then start Setup again as an administrator.";
			return admin;
		}

		void InitializeComponent() {
			this.lblText = new Label();
			this.SuspendLayout();
			// lblText
			lblText.Dock = DockStyle.Fill;
			lblText.Name = "lblText";
			lblText.Padding = new Padding(12);
			// _02_Login
			Controls.Add(this.lblText);
			Name = "_02_Login";
			this.ResumeLayout(false);
		}

		Label lblText;
	}
}
