/*
 * A six-page setup wizard: Back and Next dispatch on _step to a StepN method, which sets the
 * buttons, records its step number and swaps a new page into the right panel of splitContainer2.
 * Choices made on the pages (EULA acceptance, install path, developer password) are kept in form
 * fields, so a page rebuilt by Back or Next starts from them. Step5 runs the install synchronously
 * and refuses to close meanwhile, then shows the finished page. Before that, closing asks for
 * confirmation.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Install.Wizard;

namespace Install {
	public class MainForm : Form {

		bool _eulaAccepted;

		string _installPath;
		string _devPassword;

		/// <summary>
		/// Index of the page shown, 0 to 5. The button handlers switch on it, so it must match the
		/// page in the panel.
		/// </summary>
		int _step;

		public MainForm() {
			InitializeComponent();
			// Each step builds a new page, so the one taken off the panel is disposed.
			splitContainer2.Panel2.ControlRemoved += delegate(object s, ControlEventArgs e) {
				e.Control.Dispose();
			};

			this.Step0();
			FormClosing += MainFormClosing;

			// Default path handed to the location page. It is set after Step0 because only Step3
			// reads it.
			_installPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments),"MyLTB");

			_eulaAccepted = false;
		}

		void BtnNextClick(object sender, EventArgs e) {
			// Step 5 has no case, so Next does nothing once installing has started.
			switch(_step) {
			case 0: this.Step1(); break;
			case 1: this.Step2(); break;
			case 2: this.Step3(); break;
			case 3: this.Step4(); break;
			case 4: this.Step5(); break;
			}
		}

		void BtnBackClick(object sender, EventArgs e) {
			switch(_step) {
			case 1: this.Step0(); break;
			case 2: this.Step1(); break;
			case 3: this.Step2(); break;
			case 4: this.Step3(); break;
			}
		}

		void Step0() {
			var welcome = new _00_Welcome() { Dock = DockStyle.Fill };

			btnBack.Enabled = false;
			btnNext.Enabled = true;
			_step = 0;

			splitContainer2.Panel2.Controls.Clear();
			splitContainer2.Panel2.Controls.Add(welcome);
		}

		void Step1() {
			var eula = new _01_EULA(_eulaAccepted) { Dock = DockStyle.Fill };
			// The page reports each change of the acceptance choice. The stored value keeps Next
			// enabled or disabled when the user returns here with Back.
			eula.AcceptEULA += delegate(object s, bool accepted) {
				btnNext.Enabled = _eulaAccepted = accepted;
			};

			btnBack.Enabled = true;
			btnNext.Enabled = _eulaAccepted;
			_step = 1;

			splitContainer2.Panel2.Controls.Clear();
			splitContainer2.Panel2.Controls.Add(eula);
		}

		void Step2() {
			var login = new _02_Login() { Dock = DockStyle.Fill };

			// All three buttons stay disabled while login.Check runs on the UI thread. Next is
			// enabled only if it returns true.
			btnBack.Enabled = false;
			btnNext.Enabled = false;
			btnCancel.Enabled = false;

			_step = 2;

			splitContainer2.Panel2.Controls.Clear();
			splitContainer2.Panel2.Controls.Add(login);

			if(login.Check())
				btnNext.Enabled = true;

			btnBack.Enabled = true;
			btnCancel.Enabled = true;
		}

		void Step3() {
			var location = new _03_Location(_installPath, _devPassword) { Dock = DockStyle.Fill };
			location.InstallPathChanged += delegate(object s, string path) {
				_installPath = path;
			};
			location.DeveloperPasswordChanged += delegate(object s, string password) {
				_devPassword = password;
			};

			btnBack.Enabled = true;
			btnNext.Enabled = true;
			// Step4 relabels Next to Install, so coming Back from step 4 restores the label here.
			btnNext.Text = "Next >";
			_step = 3;

			splitContainer2.Panel2.Controls.Clear();
			splitContainer2.Panel2.Controls.Add(location);
		}

		void Step4() {
			// Reached from Next on step 3. A non-empty password must equal this fixed string;
			// otherwise an error box shows and _step stays 3.
			if(!string.IsNullOrEmpty(_devPassword) && _devPassword != "DEVELOPER_PASSWORD_PLACEHOLDER") {
				MessageBox.Show("Invalid password","Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}

			var ready = new _04_Ready() { Dock = DockStyle.Fill };

			btnBack.Enabled = true;
			btnNext.Enabled = true;
			btnNext.Text = "Install";
			_step = 4;

			splitContainer2.Panel2.Controls.Clear();
			splitContainer2.Panel2.Controls.Add(ready);
		}

		void Step5() {
			var install = new _05_Install() { Dock = DockStyle.Fill };

			btnBack.Enabled = false;
			btnNext.Enabled = false;
			btnCancel.Enabled = false;
			_step = 5;

			splitContainer2.Panel2.Controls.Clear();
			splitContainer2.Panel2.Controls.Add(install);

			// Cancel confirmation is now pointless
			this.FormClosing -= MainFormClosing;
			this.FormClosing += MainFormDoNotClose;

			// The second argument is true whenever any password was entered. The result is handed
			// to the finished page.
			var cancelled = install.DoInstall(_installPath,!string.IsNullOrEmpty(_devPassword));

			// Prevent pressing Done before we are finished ...
			this.FormClosing -= MainFormDoNotClose;

			// Both closing handlers are detached by now, so Done closes the form without the
			// confirmation prompt.
			btnCancel.Text = "Done";
			btnCancel.Enabled = true;

			var finished = new _06_Finished(cancelled) { Dock = DockStyle.Fill };

			splitContainer2.Panel2.Controls.Clear();
			splitContainer2.Panel2.Controls.Add(finished);
		}

		void BtnCancelClick(object sender, EventArgs e) {
			Close();
		}

		void MainFormClosing(object sender, FormClosingEventArgs e) {
			// Only closes raised by this form are confirmed. Answering No sets e.Cancel and keeps
			// the wizard open.
			if(object.ReferenceEquals(sender,this) == false)
				return;

			if(MessageBox.Show("Are you sure you want to terminate the Setup Wizard?","Cancel Install",
					MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.No)
				e.Cancel = true;
		}

		/// <summary>
		/// Attached only while DoInstall runs, so every close attempt in that time is refused.
		/// </summary>
		static void MainFormDoNotClose(object sender, FormClosingEventArgs e) {
			// Not Cancelable ...
			e.Cancel = true;
		}

#region Windows Forms Designer

		IContainer components;

		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		void InitializeComponent() {
			var resources = new ComponentResourceManager(typeof(MainForm));
			this.splitContainer1 = new SplitContainer();
			this.splitContainer2 = new SplitContainer();
			this.pictureBox1 = new PictureBox();
			this.btnBack = new Button();
			this.btnNext = new Button();
			this.btnCancel = new Button();
			splitContainer1.Panel1.SuspendLayout();
			splitContainer1.Panel2.SuspendLayout();
			splitContainer1.SuspendLayout();
			splitContainer2.Panel1.SuspendLayout();
			splitContainer2.SuspendLayout();
			((ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// splitContainer1
			splitContainer1.BackColor = Color.Gray;
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.IsSplitterFixed = true;
			splitContainer1.Location = new Point(0, 0);
			splitContainer1.Margin = new Padding(4, 4, 4, 4);
			splitContainer1.Name = "splitContainer1";
			splitContainer1.Orientation = Orientation.Horizontal;
			// splitContainer1.Panel1
			splitContainer1.Panel1.BackColor = Color.White;
			splitContainer1.Panel1.Controls.Add(this.splitContainer2);
			// splitContainer1.Panel2
			splitContainer1.Panel2.BackColor = SystemColors.Control;
			splitContainer1.Panel2.Controls.Add(this.btnBack);
			splitContainer1.Panel2.Controls.Add(this.btnNext);
			splitContainer1.Panel2.Controls.Add(this.btnCancel);
			splitContainer1.Size = new System.Drawing.Size(619, 399);
			splitContainer1.SplitterDistance = 347;
			splitContainer1.SplitterWidth = 1;
			splitContainer1.TabIndex = 0;
			splitContainer1.TabStop = false;
			// splitContainer2
			splitContainer2.BackColor = Color.White;
			splitContainer2.Dock = DockStyle.Fill;
			splitContainer2.IsSplitterFixed = true;
			splitContainer2.Location = new Point(0, 0);
			splitContainer2.Margin = new Padding(0);
			splitContainer2.Name = "splitContainer2";
			// splitContainer2.Panel1
			splitContainer2.Panel1.BackColor = Color.White;
			splitContainer2.Panel1.Controls.Add(this.pictureBox1);
			// splitContainer2.Panel2
			splitContainer2.Panel2.BackColor = Color.White;
			splitContainer2.Size = new Size(619, 347);
			splitContainer2.SplitterDistance = 140;
			splitContainer2.SplitterWidth = 1;
			splitContainer2.TabIndex = 0;
			splitContainer2.TabStop = false;
			// pictureBox1
			pictureBox1.BackColor = Color.White;
			pictureBox1.Dock = DockStyle.Fill;
			pictureBox1.Image = (Image)resources.GetObject("pictureBox1.Image");
			pictureBox1.Location = new Point(0, 0);
			pictureBox1.Margin = new Padding(4, 4, 4, 4);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(140, 347);
			pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
			pictureBox1.TabIndex = 0;
			pictureBox1.TabStop = false;
			// btnBack
			btnBack.Enabled = false;
			btnBack.Location = new System.Drawing.Point(284, 11);
			btnBack.Margin = new Padding(4, 4, 4, 4);
			btnBack.Name = "btnBack";
			btnBack.Size = new System.Drawing.Size(100, 28);
			btnBack.TabIndex = 6;
			btnBack.Text = "< Back";
			btnBack.UseVisualStyleBackColor = true;
			btnBack.Click += BtnBackClick;
			// btnNext
			btnNext.Location = new System.Drawing.Point(387, 11);
			btnNext.Margin = new Padding(4, 4, 4, 4);
			btnNext.Name = "btnNext";
			btnNext.Size = new System.Drawing.Size(100, 28);
			btnNext.TabIndex = 7;
			btnNext.Text = "Next >";
			btnNext.UseVisualStyleBackColor = true;
			btnNext.Click += BtnNextClick;
			// btnCancel
			btnCancel.Location = new System.Drawing.Point(503, 11);
			btnCancel.Margin = new Padding(4, 4, 4, 4);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(100, 28);
			btnCancel.TabIndex = 8;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += BtnCancelClick;
			// MainForm
			AutoScaleDimensions = new SizeF(8F, 16F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			ClientSize = new Size(619, 399);
			Controls.Add(this.splitContainer1);
			FormBorderStyle = FormBorderStyle.Fixed3D;
			Icon = (Icon)resources.GetObject("$this.Icon");
			Margin = new Padding(4, 4, 4, 4);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "MainForm";
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Linguistic Toolbox - Setup Wizard";
			splitContainer1.Panel1.ResumeLayout(false);
			splitContainer1.Panel2.ResumeLayout(false);
			splitContainer1.ResumeLayout(false);
			splitContainer2.Panel1.ResumeLayout(false);
			splitContainer2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
		}

		SplitContainer splitContainer1;
		SplitContainer splitContainer2;
		PictureBox pictureBox1;
		Button btnBack;
		Button btnNext;
		Button btnCancel;
#endregion

	}
}
