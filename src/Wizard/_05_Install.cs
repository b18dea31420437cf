/*
 * Copies the chosen source folders beside Setup's exe into the target folder on the UI thread. The
 * page's bar and label show the progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Install.Wizard {
	public class _05_Install : UserControl {

		public _05_Install() {
			InitializeComponent();
		}

		/// <summary>
		/// Copies the Files folder beside Setup's exe, and the Developer folder for a developer
		/// install, into path, subfolders kept. Returns true when an error cancelled the install.
		/// </summary>
		public bool DoInstall(string path, bool developer) {
			try {
				var folders = new List<string> { "Files" };
				if(developer)
					folders.Add("Developer");

				// All source and target pairs are listed first, so the bar's Maximum is known
				// before any copy starts.
				var files = new List<KeyValuePair<string,string>>();
				foreach(string folder in folders) {
					string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, folder);
					foreach(string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
						files.Add(new KeyValuePair<string,string>(file, Path.Combine(path, file.Substring(source.Length + 1))));
				}

				progressBar.Maximum = files.Count;
				foreach(var file in files) {
					lblFile.Text = file.Value;
					Directory.CreateDirectory(Path.GetDirectoryName(file.Value));
					File.Copy(file.Key, file.Value, true);
					progressBar.Value++;
					// Lets the label and bar repaint while the copy loop holds the UI thread.
					Application.DoEvents();
				}
				return false;
			} catch(Exception ex) {
				MessageBox.Show(ex.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return true;
			}
		}

		void InitializeComponent() {
			this.lblText = new Label();
			this.progressBar = new ProgressBar();
			this.lblFile = new Label();
			this.SuspendLayout();
			// lblText
			lblText.Location = new Point(12, 16);
			lblText.Name = "lblText";
			lblText.Size = new Size(400, 20);
			lblText.Text = "Please wait while Setup installs the program.";
			// progressBar
			progressBar.Location = new Point(12, 48);
			progressBar.Name = "progressBar";
			progressBar.Size = new Size(400, 24);
			// lblFile
			lblFile.Location = new Point(12, 80);
			lblFile.Name = "lblFile";
			lblFile.Size = new Size(400, 40);
			// _05_Install
			Controls.Add(this.lblText);
			Controls.Add(this.progressBar);
			Controls.Add(this.lblFile);
			Name = "_05_Install";
			this.ResumeLayout(false);
		}

		Label lblText;
		ProgressBar progressBar;
		Label lblFile;
	}
}
