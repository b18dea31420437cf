/*
 * These xUnit tests drive a shown MainForm by clicking buttons and setting controls found by name.
 * They then check the current page, the button states and the copied files. Each test gets a fresh
 * form and a unique temp path, and both are removed in Dispose. A message box blocks the click
 * that opens it, so Answer arms a timer beforehand that answers the next other open form and
 * records its caption.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Install;
using Install.Wizard;
using Xunit;

// Windows Forms under Mono wants one thread.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Install.Tests {
	public class MainFormTests : IDisposable {

		/// <summary>
		/// xUnit builds one instance per test, so every test starts on the welcome page.
		/// </summary>
		readonly MainForm _form = new MainForm();
		readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		Timer _timer;
		string _answered;

		public MainFormTests() {
			_form.Show();
		}

		public void Dispose() {
			if(_timer != null)
				_timer.Dispose();
			_form.Dispose();
			// The error test puts a plain file at _dir, so both a folder and a file are cleaned
			// up.
			if(Directory.Exists(_dir))
				Directory.Delete(_dir, true);
			if(File.Exists(_dir))
				File.Delete(_dir);
		}

		T Find<T>(string name) where T : Control {
			// Searches nested controls, and throws when no control has the name, because index 0
			// of an empty array is read.
			return (T)_form.Controls.Find(name, true)[0];
		}

		Control Page {
			// The current page is the first control in the second panel of splitContainer2.
			get { return Find<SplitContainer>("splitContainer2").Panel2.Controls[0]; }
		}

		void Click(string button) {
			Find<Button>(button).PerformClick();
		}

		/// <summary>
		/// Answers the next message box with result, keeping its caption in _answered.
		/// </summary>
		void Answer(DialogResult result) {
			// Must be armed before the click that opens the box. Ticks still run while the box is
			// shown, and any open form other than _form is taken as the box. Stopping after one
			// answer leaves later boxes alone.
			_timer = new Timer { Interval = 50 };
			_timer.Tick += delegate {
				foreach(Form box in Application.OpenForms) {
					if(box != _form) {
						_answered = box.Text;
						box.DialogResult = result;
						_timer.Stop();
						return;
					}
				}
			};
			_timer.Start();
		}

		/// <summary>
		/// Goes through welcome, licence (accepted) and login with three Next clicks, which assumes
		/// the login check passes.
		/// </summary>
		void GoToLocation() {
			Click("btnNext");
			Find<CheckBox>("chkAccept").Checked = true;
			Click("btnNext");
			Click("btnNext");
		}

		/// <summary>
		/// The second Next click is the ready page's Install button.
		/// </summary>
		string Install(string password) {
			string path = Path.Combine(_dir, "MyLTB");
			GoToLocation();
			Find<TextBox>("txtPath").Text = path;
			Find<TextBox>("txtPassword").Text = password;
			Click("btnNext");
			Click("btnNext");
			return path;
		}

		[Fact]
		public void StartShowsWelcomeWithBanner() {
			Assert.EndsWith("- Setup Wizard", _form.Text);
			Assert.NotNull(Find<PictureBox>("pictureBox1").Image);
			Assert.IsType<_00_Welcome>(Page);
			Assert.False(Find<Button>("btnBack").Enabled);
			Assert.True(Find<Button>("btnNext").Enabled);
		}

		[Fact]
		public void LicenceGatesNextAndKeepsTheAnswer() {
			Click("btnNext");
			Assert.IsType<_01_EULA>(Page);
			Assert.False(Find<Button>("btnNext").Enabled);
			Find<CheckBox>("chkAccept").Checked = true;
			Assert.True(Find<Button>("btnNext").Enabled);
			Find<CheckBox>("chkAccept").Checked = false;
			Assert.False(Find<Button>("btnNext").Enabled);

			Find<CheckBox>("chkAccept").Checked = true;
			Control licence = Page;
			Click("btnBack");
			// Going back disposes the page, so the tick seen afterwards sits on a newly built
			// page.
			Assert.True(licence.IsDisposed);
			Click("btnNext");
			Assert.True(Find<CheckBox>("chkAccept").Checked);
			Assert.True(Find<Button>("btnNext").Enabled);
		}

		[Fact]
		public void LoginLetsRootGoOn() {
			Click("btnNext");
			Find<CheckBox>("chkAccept").Checked = true;
			Click("btnNext");
			Assert.IsType<_02_Login>(Page);
			Assert.True(Find<Button>("btnNext").Enabled);
			Assert.True(Find<Button>("btnCancel").Enabled);
		}

		[Fact]
		public void LocationKeepsPathAndPasswordAfterBack() {
			GoToLocation();
			Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "MyLTB"), Find<TextBox>("txtPath").Text);
			Find<TextBox>("txtPath").Text = _dir;
			Find<TextBox>("txtPassword").Text = "secret";
			Click("btnBack");
			Click("btnNext");
			Assert.Equal(_dir, Find<TextBox>("txtPath").Text);
			Assert.Equal("secret", Find<TextBox>("txtPassword").Text);
		}

		[Fact]
		public void WrongPasswordStaysOnLocation() {
			GoToLocation();
			Find<TextBox>("txtPassword").Text = "wrong";
			// The error box opens inside Click, so the answer must be armed first.
			Answer(DialogResult.OK);
			Click("btnNext");
			Assert.Equal("Error", _answered);
			Assert.IsType<_03_Location>(Page);
		}

		[Fact]
		public void ReadyReadsInstallAndBackRestoresNext() {
			GoToLocation();
			Click("btnNext");
			Assert.IsType<_04_Ready>(Page);
			Assert.Equal("Install", Find<Button>("btnNext").Text);
			Click("btnBack");
			Assert.IsType<_03_Location>(Page);
			Assert.Equal("Next >", Find<Button>("btnNext").Text);
		}

		[Fact]
		public void NormalInstallCopiesFilesOnlyAndDoneClosesWithoutAsking() {
			// Adds a nested file beside the test binary to check that subfolders are kept.
			string sub = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Files", "Sub");
			Directory.CreateDirectory(sub);
			File.WriteAllText(Path.Combine(sub, "Nested.txt"), "nested");

			string path = Install("");
			Assert.True(File.Exists(Path.Combine(path, "ReadMe.txt")));
			Assert.True(File.Exists(Path.Combine(path, "Sub", "Nested.txt")));
			Assert.False(File.Exists(Path.Combine(path, "Developer.txt")));
			Assert.IsType<_06_Finished>(Page);
			Assert.False(Find<Button>("btnBack").Enabled);
			Assert.Equal("Done", Find<Button>("btnCancel").Text);

			Answer(DialogResult.No);
			Click("btnCancel");
			// Null shows that no box appeared, because Done closes without the cancel question.
			Assert.Null(_answered);
			Assert.True(_form.IsDisposed);
		}

		[Fact]
		public void DeveloperInstallCopiesDeveloperFilesToo() {
			string path = Install("DEVELOPER_PASSWORD_PLACEHOLDER");
			Assert.True(File.Exists(Path.Combine(path, "ReadMe.txt")));
			Assert.True(File.Exists(Path.Combine(path, "Developer.txt")));
		}

		[Fact]
		public void InstallErrorShowsItAndEndsCancelled() {
			// A file at _dir makes creating the MyLTB folder under it fail, so the install hits an
			// error.
			File.WriteAllText(_dir, "a file where a folder is wanted");
			Answer(DialogResult.OK);
			Install("");
			Assert.Equal("Error", _answered);
			Assert.Contains("cancelled", Find<Label>("lblText").Text);
		}

		[Fact]
		public void CancelAsksAndNoKeepsTheWizard() {
			Click("btnNext");
			// No keeps the wizard on the licence page, and Yes then closes and disposes the form.
			Answer(DialogResult.No);
			Click("btnCancel");
			Assert.Equal("Cancel Install", _answered);
			Assert.False(_form.IsDisposed);
			Assert.IsType<_01_EULA>(Page);

			Answer(DialogResult.Yes);
			Click("btnCancel");
			Assert.True(_form.IsDisposed);
		}
	}
}
