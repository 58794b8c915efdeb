/*
 * xUnit tests that drive Form1 through its private fields, read by reflection, and check what it
 * lists, saves and downloads. Each test writes a new temporary folder with a files.txt of links
 * and stores that folder under HKCU\Software\wmDownloader before building a Form1, which reads the
 * setting when it is constructed. Buttons and menu items are clicked with PerformClick, and the
 * Files tab is read back from the text of its check box rows. The download tests run an HTTP
 * server on a free local port and make it WebRequest.DefaultWebProxy, then pump the message loop
 * until the log or status label shows the expected text.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using MichyPrima.ManilaDotNetSDK;
using Xunit;

// the tests share the registry's download folder
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace wmDownloader2.Tests {
	public class Form1Tests
	{
		/// <summary>
		/// The tests expect each link to be listed by its last path segment: a.zip, b.rar and
		/// c.zip.
		/// </summary>
		const string A = "http://rapidshare.com/files/1/a.zip";
		const string B = "http://rapidshare.com/files/2/b.rar";
		const string C = "http://rapidshare.com/files/3/c.zip";

		// a new folder whose files.txt holds the links
		static string folder(params string[] links)
		{
			// A random name gives every test its own folder, and folder() with no links leaves an
			// empty files.txt.
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			File.WriteAllLines(Path.Combine(dir, "files.txt"), links);
			return dir;
		}

		// the download folder that the next start reads
		static void setting(string dir)
		{
			// CreateSubKey opens the key when it already exists, so each call replaces the folder
			// that the last test saved.
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\wmDownloader");
			regKey.SetValue("folder", dir);
			regKey.Close();
		}

		// a port that nothing listens on
		static int freePort()
		{
			// Port 0 lets the system pick an unused port, and stopping the listener frees it for
			// the server that binds it next.
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint) free.LocalEndpoint).Port;
			free.Stop();
			return port;
		}

		// runs the form's messages until done, or to the end
		static void pumpUntil(Func<bool> done, DateTime end)
		{
			// Returns silently at the deadline; the caller's asserts then report the failure. The
			// 10 ms sleep keeps the loop from spinning.
			while ( !done() && DateTime.Now < end )
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		static T field<T>(Form1 f, string name)
		{
			// GetField gives null for an unknown name, so a renamed field fails here with a
			// NullReferenceException.
			return (T) typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
		}

		// the form shown on one tab, where its buttons can be clicked
		static Form1 show(string tab)
		{
			Form1 f = new Form1();
			// Button.PerformClick clicks only a button that can be selected, so the form must be
			// shown and the button's tab selected; menu items need neither.
			f.Show();
			field<TabControl>(f, "Tabs").SelectedTab = field<TabPage>(f, tab);
			// Lets the pending show and tab-change messages run before the test clicks.
			Application.DoEvents();
			return f;
		}

		// the file names that the Files tab lists
		static string listed(Form1 f)
		{
			KListControl list = field<KListControl>(f, "FilesList");
			string names = "";
			for ( int i = 0; i < list.Count; i++ )
			{
				// Separator rows are skipped, and an empty list gives "".
				if ( list[i] is ManilaPanelCheckBoxItem )
					names += ((ManilaPanelCheckBoxItem) list[i]).SecondaryText + " ";
			}
			return names.Trim();
		}

		/// <summary>
		/// Sets Checked directly rather than by a mouse click, and checks every row with that name.
		/// </summary>
		static void check(Form1 f, string name)
		{
			KListControl list = field<KListControl>(f, "FilesList");
			for ( int i = 0; i < list.Count; i++ )
			{
				if ( list[i] is ManilaPanelCheckBoxItem && ((ManilaPanelCheckBoxItem) list[i]).SecondaryText == name )
					((ManilaPanelCheckBoxItem) list[i]).Checked = true;
			}
		}

		[Fact]
		public void StartShowsSavedFolderAndListsItsRapidshareLinks()
		{
			string dir = folder(A, "http://example.com/files/other.zip", B);
			setting(dir);
			using ( Form1 f = new Form1() )
			{
				Assert.Equal(dir, field<ManilaTextBox>(f, "DownFolder").Text);
				// The example.com link is left out of the list.
				Assert.Equal("a.zip b.rar", listed(f));
			}
		}

		[Fact]
		public void AddSavesRapidshareLinksAndRefusesOthers()
		{
			string dir = folder();
			setting(dir);
			using ( Form1 f = show("Files") )
			{
				ManilaTextBox url = field<ManilaTextBox>(f, "FileURLTB");
				ManilaButton add = field<ManilaButton>(f, "AddB");
				url.Text = A;
				add.PerformClick();
				Assert.Equal("a.zip", listed(f));
				Assert.Equal(new string[] { A }, File.ReadAllLines(Path.Combine(dir, "files.txt")));
				Assert.Equal("http://", url.Text);

				// the modal message box is closed once it shows
				Form shown = null;
				// PerformClick blocks inside the modal box's message loop, and a Windows Forms
				// timer ticks in that loop. It finds the modal form and closes it so PerformClick
				// can return; without it the test would hang.
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 100;
				timer.Tick += delegate {
					foreach ( Form box in Application.OpenForms )
					{
						if ( box.Modal )
							shown = box;
					}
					if ( shown != null )
						shown.Close();
				};
				timer.Start();
				url.Text = "http://example.com/files/other.zip";
				add.PerformClick();
				timer.Stop();
				// Fails with a NullReferenceException if no modal box appeared.
				Assert.Equal("Error", shown.Text);
				Assert.Equal("a.zip", listed(f));
				Assert.Equal("http://", url.Text);
			}
		}

		[Fact]
		public void RemoveSelectedFromMenuAndContextMenu()
		{
			string dir = folder(A, B, C);
			setting(dir);
			using ( Form1 f = new Form1() )
			{
				check(f, "a.zip");
				// menuItem5 and menuItem1 each remove the checked rows, and each rewrites
				// files.txt.
				field<MenuItem>(f, "menuItem5").PerformClick();
				Assert.Equal("b.rar c.zip", listed(f));
				check(f, "c.zip");
				field<MenuItem>(f, "menuItem1").PerformClick();
				Assert.Equal("b.rar", listed(f));
				Assert.Equal(new string[] { B }, File.ReadAllLines(Path.Combine(dir, "files.txt")));
			}
		}

		[Fact]
		public void SelectAllChecksEveryRow()
		{
			setting(folder(A, B));
			using ( Form1 f = new Form1() )
			{
				// menuItem6 checks all rows, so the removal after it empties the list.
				field<MenuItem>(f, "menuItem6").PerformClick();
				field<MenuItem>(f, "menuItem5").PerformClick();
				Assert.Equal("", listed(f));
			}
		}

		[Fact]
		public void ReloadListsEachLinkOfFilesTxtOnce()
		{
			string dir = folder(A);
			setting(dir);
			using ( Form1 f = new Form1() )
			{
				// files.txt is rewritten after start, so A is already listed and must not show up
				// twice after the reload.
				File.WriteAllLines(Path.Combine(dir, "files.txt"), new string[] { A, B });
				field<MenuItem>(f, "menuItem4").PerformClick();
				Assert.Equal("a.zip b.rar", listed(f));
			}
		}

		[Fact]
		public void SaveKeepsFolderForNextStart()
		{
			setting(folder(A));
			string dir = folder(B);
			using ( Form1 f = show("Config") )
			{
				field<ManilaTextBox>(f, "DownFolder").Text = dir;
				field<ManilaButton>(f, "manilaButton1").PerformClick();
			}
			// A new form reads the saved folder and that folder's files.txt.
			using ( Form1 f = new Form1() )
			{
				Assert.Equal(dir, field<ManilaTextBox>(f, "DownFolder").Text);
				Assert.Equal("b.rar", listed(f));
			}
		}

		[Fact]
		public void StartDownloadsServedLinksAndDropsMissingOnes()
		{
			string served = folder();
			// c.zip is not served, so its link gets the server's "file not found" page.
			File.WriteAllText(Path.Combine(served, "a.zip"), "bytes of a.zip");
			File.WriteAllText(Path.Combine(served, "b.rar"), "bytes of b.rar");
			int port = freePort();
			// a ticket wait of one second
			Thread server = new Thread(delegate() {
				// Runs the server's Main in this process, with a one-second ticket wait. Its
				// accept loop never ends, so the thread is a background thread.
				Assembly.Load("RapidshareServer").EntryPoint.Invoke(null, new object[] { new string[] { served, port.ToString(), "1" } });
			});
			server.IsBackground = true;
			server.Start();
			// The proxy is process-wide and stays set after the test.
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
			string dir = folder(A, B, C);
			setting(dir);
			using ( Form1 f = show("Logs") )
			{
				TextBox log = field<TextBox>(f, "LogText");
				field<MenuItem>(f, "menuItem2").PerformClick();
				// A single 60-second deadline covers both waits.
				DateTime end = DateTime.Now.AddSeconds(60);
				pumpUntil(delegate { return log.Text.Contains("Wait for ticket"); }, end);
				// the link that downloads is removed meanwhile, the others stay to be done
				check(f, "a.zip");
				// a.zip is removed while its ticket wait runs. The test still expects a.zip on
				// disk, so removing a row does not cancel a download that has started.
				field<MenuItem>(f, "menuItem5").PerformClick();
				pumpUntil(delegate { return log.Text.Contains("All jobs done"); }, end);
				Assert.Equal("bytes of a.zip", File.ReadAllText(Path.Combine(dir, "a.zip")));
				Assert.Equal("bytes of b.rar", File.ReadAllText(Path.Combine(dir, "b.rar")));
				// Empty because a.zip was removed from the menu, b.rar finished and c.zip was
				// dropped as missing.
				Assert.Empty(File.ReadAllLines(Path.Combine(dir, "files.txt")));
				Assert.Contains("Download completed", log.Text);
				Assert.Contains("File deleted or wrong link ?", log.Text);
			}
		}

		[Fact]
		public void StartWaitsBeforeItAsksAgainForAPageWithoutMirror()
		{
			int port = freePort();
			HttpListener server = new HttpListener();
			server.Prefixes.Add("http://*:" + port + "/");
			server.Start();
			int asked = 0;
			// each page has the free form and no mirror
			Thread pages = new Thread(delegate() {
				while ( true )
				{
					HttpListenerContext c = server.GetContext();
					asked++;
					// No mirror radio follows the form.
					byte[] b = Encoding.ASCII.GetBytes("<form action=\"http://rs1.rapidshare.com/files/1/a.zip\" method=\"post\">\n<input type=\"hidden\" name=\"dl.start\" value=\"Free\" />");
					c.Response.OutputStream.Write(b, 0, b.Length);
					c.Response.Close();
				}
			});
			pages.IsBackground = true;
			pages.Start();
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
			setting(folder(A));
			// the worker goes on waiting on this form to the end of the run
			Form1 f = show("Status");
			// Read after the click, when the form is waiting.
			Label status = field<Label>(f, "RSInfoL");
			field<MenuItem>(f, "menuItem2").PerformClick();
			DateTime end = DateTime.Now.AddSeconds(10);
			pumpUntil(delegate { return status.Text.StartsWith("Wait"); }, end);
			// When the wait starts, exactly two requests have reached the server and no third has
			// come yet.
			Assert.Equal("Wait 2:0", status.Text);
			Assert.Equal(2, asked);
		}
	}
}
