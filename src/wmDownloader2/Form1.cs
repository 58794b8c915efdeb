/*
 * Keeps a list of rapidshare.com links and downloads them one after another on a Windows Mobile
 * device. The list lives in RSfiles and is stored as files.txt inside the download folder, and
 * that folder path is stored in the registry. Adding, removing and reloading links each change
 * RSfiles, then rewrite files.txt and rebuild FilesList. Start runs Worker on a background thread:
 * it takes the first link, reads the free-download form and waits for the ticket time, then
 * streams the file to disk through downloadFile. Worker touches the UI only through Invoke (log,
 * updateDownload, removeLink, activateStart), so links are removed on the UI thread even though
 * the worker also reads RSfiles.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Net;

using MichyPrima.ManilaDotNetSDK;
using OpenNETCF.Windows.Forms;

namespace wmDownloader2 {
	public class Form1 : Form
	{
		// images
		Image rsImage;

		#region Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.TabControl Tabs;
		private System.Windows.Forms.TabPage Status;
		private System.Windows.Forms.TabPage Files;
		private System.Windows.Forms.TabPage Config;
		private MichyPrima.ManilaDotNetSDK.ManilaTextBox FileURLTB;
		private MichyPrima.ManilaDotNetSDK.ManilaButton AddB;
		private MichyPrima.ManilaDotNetSDK.ManilaButton manilaButton2;
		private System.Windows.Forms.Label StaticLBL1;
		private MichyPrima.ManilaDotNetSDK.ManilaTextBox DownFolder;
		private System.Windows.Forms.TabPage Logs;
		private System.Windows.Forms.TextBox LogText;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private MichyPrima.ManilaDotNetSDK.ManilaButton manilaButton1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private MichyPrima.ManilaDotNetSDK.ManilaProgressBar RSProgress;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label RSInfoL;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Holds one header separator, one checkbox item per link and a trailing separator, all
		/// rebuilt by filesToUI.
		/// </summary>
		private MichyPrima.ManilaDotNetSDK.KListControl FilesList;

		#endregion
		
		public Form1()
		{
			// Must run first, because the following lines use pictureBox1 and DownFolder.
			InitializeComponent();
			// load app resources
			rsImage = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("wmDownloader.Images.RS.png"));
			this.pictureBox1.Image = rsImage;
			// reg stuf
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\wmDownloader");
			// CreateSubKey opens the key or creates it, so a first run gets the default "\\"
			// folder.
			string folder = (string) regKey.GetValue("folder","\\");
			DownFolder.Text = folder;
			regKey.Close();
			// The folder must be set before this call, because loadFileList reads files.txt from
			// DownFolder.Text.
			loadFileList();
			filesToUI();
		}

		private void manilaButton2_Click(object sender, EventArgs e)
		{
			// Only the text box changes here; the registry is written only by the Save button
			// (manilaButton1_Click).
			OpenNETCF.Windows.Forms.FolderBrowserDialog fd = new OpenNETCF.Windows.Forms.FolderBrowserDialog();
			if( DialogResult.OK == fd.ShowDialog())
			{
				DownFolder.Text = fd.SelectedPath;
			}
		}

		/// <summary>
		/// Order matters: Worker always downloads index 0. Both the UI thread and the worker thread
		/// use this list.
		/// </summary>
		ArrayList RSfiles = new ArrayList();

		private void saveFileList()
		{
			// CreateText overwrites any existing files.txt. Exceptions are not caught here, so
			// they reach the calling handler.
			using ( System.IO.StreamWriter sw = System.IO.File.CreateText(DownFolder.Text + @"\files.txt")) {
				foreach(string S in RSfiles){
					sw.WriteLine(S);
				}
				sw.Close();
			}
		}

		private void loadFileList()
		{
			// Cleared first so a reload replaces the list instead of appending to it.
			RSfiles.Clear();
			try {
				System.IO.StreamReader sr = new System.IO.StreamReader(DownFolder.Text + @"\files.txt");
				string line = null;
				while( (line = sr.ReadLine()) != null)
				{
					line = line.Trim();
					if ( System.Text.RegularExpressions.Regex.IsMatch(line,@"^http://rapidshare.com") )
					{
						RSfiles.Add(line);
					}
				}
				sr.Close();
				
			}catch(Exception){}
		}

		private void filesToUI()
		{
			// Items get consecutive YIndex values: with two links, the header is 0, the links 1
			// and 2, the trailing separator 3.
			int Y = 0;
			FilesList.Clear();
			ManilaPanelSeparatorItem M;
			ManilaPanelCheckBoxItem MS;
			M = new ManilaPanelSeparatorItem();
			M.YIndex = Y++;
			M.Text = "Rapidshare";
			FilesList.AddItem(M);
			foreach(string S in RSfiles)
			{
				MS = new ManilaPanelCheckBoxItem();
				MS.YIndex = Y++;
				MS.MainText = "";
				// Only the part after the last '/' is shown, e.g. ".../files/1/a.zip" gives
				// "a.zip". menuItem5_Click uses this text to find the link again.
				MS.SecondaryText = S.Substring(S.LastIndexOf('/')+1);
				MS.ShowSeparator = true;
				MS.Image = rsImage;
				FilesList.AddItem(MS);
			}
			M = new ManilaPanelSeparatorItem();
			M.YIndex = Y++;
			M.Text = "";
			FilesList.AddItem(M);
		}

		private void AddB_Click(object sender, EventArgs e)
		{
			string newValue = this.FileURLTB.Text;
			// Same prefix test as loadFileList. Duplicate links are accepted.
			if ( System.Text.RegularExpressions.Regex.IsMatch(newValue,@"^http://rapidshare.com") )
			{
				RSfiles.Add(newValue);
				saveFileList();
				filesToUI();
			}
			else
				MichyPrima.ManilaDotNetSDK.ManilaMessageBoxHelper.MessageBoxShow("Error","Unsupported link","OK");
			
			// The box is reset whether or not the link was accepted.
			this.FileURLTB.Text = "http://";
		}

		private void FilesList_Click(object sender, EventArgs e)
		{
			
		}

		private void FilesList_DoubleClick(object sender, EventArgs e)
		{
			// The context menu's only item is wired to menuItem5_Click, so this offers "Remove
			// selected".
			this.contextMenu1.Show(this.FilesList,new Point(2,2));
		}

		private void manilaButton1_Click(object sender, EventArgs e)
		{
			Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\wmDownloader");
			// Later saves and loads of files.txt use whatever DownFolder.Text holds at that
			// moment, saved or not.
			regKey.SetValue("folder",DownFolder.Text);
			regKey.Close();
		}

		private void menuItem3_Click(object sender, EventArgs e)
		{
		}

		private void menuItem4_Click(object sender, EventArgs e)
		{
			loadFileList();
			filesToUI();
		}

		private void menuItem2_Click(object sender, EventArgs e)
		{
			// Keeps a second worker from starting; activateStart enables it again when Worker
			// ends.
			menuItem2.Enabled = false;
			System.Threading.Thread T = new System.Threading.Thread(new System.Threading.ThreadStart(this.Worker));
			T.IsBackground = true; // exit doesn't wait for the worker
			T.Start();
		}

		private void menuItem5_Click(object sender, EventArgs e)
		{
			for(int i=0;i<FilesList.Count;i++)
			{
				if ( FilesList[i] is ManilaPanelCheckBoxItem)
				{
					ManilaPanelCheckBoxItem C = (ManilaPanelCheckBoxItem) FilesList[i] ;
					if (C.Checked)
					{
						string link=null;
						foreach(string s in RSfiles)
						{
							// A checked item is matched back to its link by the file-name suffix;
							// if several links share that suffix, the last one in RSfiles is
							// removed.
							if ( s.Substring(s.LastIndexOf('/')+1).Equals(C.SecondaryText) )
							{
								link = s;
							}
						}
						if ( link != null )
						{
							RSfiles.Remove(link);
						}
					}
				}
			}
			// Runs even if nothing was checked; it rewrites the file and rebuilds the view.
			saveFileList();
			filesToUI();
		}

		private void menuItem6_Click(object sender, EventArgs e)
		{
			// Separator items are skipped; only checkbox items get checked.
			for(int i=0;i<FilesList.Count;i++)
			{
				if ( FilesList[i] is ManilaPanelCheckBoxItem)
				{
					((ManilaPanelCheckBoxItem) FilesList[i]).Checked = true;
				}
			}
			FilesList.Refresh();
		}

		// url downloadles
		public string getURL(string adr,string param)
		{
			string result;
			HttpWebRequest req;

			req = (HttpWebRequest) WebRequest.Create(adr);
			// A null param sends a GET; otherwise the request is a form POST of param.
			if ( param != null )
			{
				req.Method = "POST";
				req.ContentType = "application/x-www-form-urlencoded";
				// ASCII writes one byte per character, so the length matches, e.g. "dl.start=Free"
				// is 13 bytes.
				req.ContentLength = param.Length;
				System.IO.StreamWriter postData = new System.IO.StreamWriter(req.GetRequestStream(), Encoding.ASCII);
				postData.Write(param);
				postData.Close();
			}
			// The whole body is read into one string. Failures such as WebException propagate to
			// Worker's catch.
			System.IO.StreamReader stream = new System.IO.StreamReader(req.GetResponse().GetResponseStream()); 
			result = stream.ReadToEnd(); 
			stream.Close(); 
			return result;
		}

		// Downloads a file into the download folder.
		public bool downloadFile(string adr)
		{
			// 20 KB per read.
			const int bufferSize = 20480;

			bool ok = false;
			System.IO.Stream inputStream =null;
			System.IO.FileStream outputStream = null;

			
			double speed=0;
			try
			{
				string fileName;
				HttpWebRequest req;
				WebResponse res;
				long contentLength;

				int bytesRead;
				byte[] b;
				int start;
				
				// get file
				fileName = System.IO.Path.GetFileName(adr.Substring(adr.LastIndexOf(@"/")+1));
				// Rejects empty names and names made only of dots, such as "..". The exception is
				// caught below, so the method returns false.
				if ( fileName == null || fileName.Trim().Length == 0 || fileName.Trim('.').Length == 0 )
					throw new ArgumentException("Invalid file name in download link");
				// create request
				req = (HttpWebRequest) WebRequest.Create(adr);
				req.Credentials = CredentialCache.DefaultCredentials;
				// get response
				res = req.GetResponse();
				inputStream = res.GetResponseStream();
				contentLength = res.ContentLength; // Size of response.
                            
				// Create a target for the downloaded file.
				outputStream = new System.IO.FileStream(DownFolder.Text +  @"\" + fileName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.None); // Disallow any shares.

				bytesRead = 0;
				b = new byte[bufferSize];
				// Masking with int.MaxValue clears the sign bit of TickCount.
				start = System.Environment.TickCount&(int.MaxValue);
				int refresh = 0;
				while ((bytesRead = inputStream.Read(b,0,b.Length)) > 0)
				{
					// Bytes already written, divided by elapsed seconds, then /1024 for KB/s and
					// /128 for megabits per second. Example: 262144 bytes after 2 s gives 131072
					// B/s, which is 128 KB/s and 1.00 Mb/s.
					speed = ((outputStream.Length)/(((System.Environment.TickCount&(int.MaxValue))-start)/1000.0))/1024/128;
					outputStream.Write(b,0,bytesRead);
					// The UI is updated on the 1st, 11th, 21st... read, which keeps cross-thread
					// Invoke calls infrequent.
					if ( (refresh++)%10==0)
						this.Invoke(new DUpdateDownload(this.updateDownload),new object[]{(int)contentLength,(int)outputStream.Length,"Downloading: " + String.Format("{0:0.00}",speed) + "Mb/s"});
				}
				ok = true;
			}
			catch(Exception e){
				this.Invoke(new DLog(this.log),new object[]{"ERROR: " + e.Message});
			}
			finally
			{
				if (inputStream != null)
					inputStream.Close();
				if (outputStream != null)
					outputStream.Close();
			}

			// Runs after both outcomes, once the streams are closed; only the returned ok tells
			// Worker whether the download worked.
			this.Invoke(new DUpdateDownload(this.updateDownload),new object[]{100,0,"Download successful"});
			return ok;
		}

		// ---------- Bg Worker ----------
		private void Worker()
		{
			// make sure invoke method is invoked synchroniously
			Invoke(new DLog(this.log),new object[]{"Init"});

			// Each path that leaves the inner retry loop first removes the link, so this loop ends
			// once every link has been handled.
			while(RSfiles.Count>0)
			{
				// read first link
				string link = (string) RSfiles[0];

				// start downloader
				while ( true )
				{
					// The retry delay in milliseconds: 2 minutes by default, 60 s when the IP is
					// already downloading.
					int wait=120000;
					try
					{
						// get proper page
						string RS = getURL(link,null);

						// Without the hidden Free field the page is treated as a dead link, and
						// the link is removed below.
						if ( System.Text.RegularExpressions.Regex.IsMatch(RS,@"<input type=""hidden"" name=""dl.start"" value=""Free"" />") )
						{
							// try to detect form URI
							System.Text.RegularExpressions.Match dlA = System.Text.RegularExpressions.Regex.Match(RS,@"<form action=""(.+)"" method=""post"">");
							// check if properly detected form start
							if ( dlA.Success ) 
							{
								// The captured form action is posted with dl.start=Free to ask for
								// a free slot.
								string dlURL = dlA.Groups[1].Value;
								// go to free download
								string dl = getURL(dlURL,"dl.start=Free");
								// check errors
								if (System.Text.RegularExpressions.Regex.IsMatch(dl,@"<h1>Error</h1>"))
								{
									// Both "no slot" messages keep the default 2-minute wait.
									if (System.Text.RegularExpressions.Regex.IsMatch(dl,@"There are no more download slots available for free users right now.")
										|| System.Text.RegularExpressions.Regex.IsMatch(dl,@"Currently a lot of users are downloading files"))
									{
										this.Invoke(new DLog(this.log),new object[]{"No free slots available !"});
									}
									else if ( System.Text.RegularExpressions.Regex.IsMatch(dl,@"is already downloading a file.  Please wait until"))
									{
										this.Invoke(new DLog(this.log),new object[]{"Your IP already downloading."});
										wait = 60*1000; // try to get file soon
									}
									else
									{
										this.Invoke(new DLog(this.log),new object[]{"Rapidshare error !"});
									}
								}
								else
								{
									System.Text.RegularExpressions.Match ticketW = System.Text.RegularExpressions.Regex.Match(dl,"var c=(.+); ");
									// ticketW captures the wait in seconds. The mirror capture
									// carries two characters at each end that the Substring below
									// strips; a 10-character capture yields 6 characters from
									// index 2.
									System.Text.RegularExpressions.Match mirror = System.Text.RegularExpressions.Regex.Match(dl,"name=\"mirror\" onclick=\"document.dlf.action=(.+);");
									// check that we got information about mirror and time to wait
									if ( mirror.Success && ticketW.Success )
									{
										// get downloads URL
										string dlzURL = mirror.Groups[1].Value;
										// remove javascript prefix
										string downloadURL  = dlzURL.Substring(2,dlzURL.Length-2/*prefix*/-2/*suffix*/);
										// calculate wait time
										int waitTime = (Convert.ToInt32(ticketW.Groups[1].Value) + 1) * 1000;
										// waitTime is (c + 1) seconds; for c = 45 that is 46000
										// ms, logged as "46s".
										this.Invoke(new DLog(this.log),new object[]{"Wait for ticket " + waitTime/1000 + "s"});
										// wait for ticket
										System.Threading.Thread.Sleep(waitTime);
										// log status
										this.Invoke(new DLog(this.log),new object[]{"Downloading... "});
										this.Invoke(new DLog(this.log),new object[]{downloadURL});
										// download file
										if ( downloadFile(downloadURL) )
										{
											// if downloaded succesfully remove file from download list
											this.Invoke(new DRemoveLink(this.removeLink),new object[]{RSfiles.IndexOf(link)});
											// The link has already been removed on the UI thread.
											// break leaves the retry loop, so the outer loop takes
											// the new first link.
											this.Invoke(new DLog(this.log),new object[]{"Download completed"});
											break;
										}
										else // error when downlaoding
										{
											// Falls through to the retry delay and then tries the
											// same link again.
											this.Invoke(new DLog(this.log),new object[]{"error when downloading"});
										}										
									}
									else
									{
										this.Invoke(new DLog(this.log),new object[]{"no mirror"});
									}
								}
							}
						}
						else // no download start - may be deleted link
						{
							// IndexOf gives -1 if the user already removed the link; removeLink
							// ignores -1.
							this.Invoke(new DRemoveLink(this.removeLink),new object[]{RSfiles.IndexOf(link)});
							this.Invoke(new DLog(this.log),new object[]{"File deleted or wrong link ?"});
							break;
						}
					}
					catch(Exception E)
					{
						// the form is gone if the user exits meanwhile
						if ( this.IsDisposed )
							return;
						// Logged, then the retry delay runs and the same link is tried again.
						this.Invoke(new DLog(this.log),new object[]{"APP ERROR: " + E.Message});
					}
					// eg. retry delay
					wait = wait/100;
					// The wait is counted in 100 ms steps: 120000 ms gives 1200 steps. The
					// progress bar runs to wait+1, and the label shows the time left.
					for(int i=0;i<wait;i++)
					{
						this.Invoke(new DUpdateDownload(this.updateDownload),new object[]{wait+1,i+1,"Wait " + toTime((wait-i)*100)});
						System.Threading.Thread.Sleep(100);
					}
				}
			}

			// make job done
			this.Invoke(new DLog(this.log),new object[]{"All jobs done"});
			// Re-enables Start for the next run.
			this.Invoke(new DNoParam(this.activateStart));
		}

		private string toTime(int time)
		{
			// Takes milliseconds; 90000 gives "1:30". Seconds are not zero-padded, so 65000 gives
			// "1:5".
			time /= 1000;
			int min = time / 60;
			int sec = time - min*60;
			return min+":"+sec;
		}

		// delegates
		public delegate void DUpdateDownload(int max,int val,string msg);
		/// <summary>
		/// Signatures for the methods Worker passes to Invoke so they run on the UI thread.
		/// </summary>
		public delegate void DLog(string S);
		public delegate void DNoParam();
		public delegate void DRemoveLink(int id);

		public void updateDownload(int max,int val,string msg)
		{
			this.RSInfoL.Text = msg;
			// Maximum_ is set only when it changes; Value_ and the repaint happen on every call.
			if ( RSProgress.Maximum_ != max )
				RSProgress.Maximum_ = max;
			RSProgress.Value_ = val;
			this.RSProgress.Refresh();
		}

		public void log(string s)
		{
			// Appends each message as a new line and shows the latest one on the status label.
			LogText.Text += s+"\r\n";
			this.RSInfoL.Text = s;
			this.Refresh();
		}

		private void removeLink(int id)
		{
			// the link may be removed by the user meanwhile
			if ( id >= 0 )
				RSfiles.RemoveAt(id);
			// Runs even when id is -1, rewriting files.txt and rebuilding the list view.
			saveFileList();
			filesToUI();
		}

		private void activateStart()
		{
			this.menuItem2.Enabled = true;
		}

		private void label3_ParentChanged(object sender, EventArgs e)
		{
		
		}

		private void menuItem7_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.Tabs = new System.Windows.Forms.TabControl();
			this.Status = new System.Windows.Forms.TabPage();
			this.RSInfoL = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.RSProgress = new MichyPrima.ManilaDotNetSDK.ManilaProgressBar();
			this.Files = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.FilesList = new MichyPrima.ManilaDotNetSDK.KListControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.FileURLTB = new MichyPrima.ManilaDotNetSDK.ManilaTextBox();
			this.AddB = new MichyPrima.ManilaDotNetSDK.ManilaButton();
			this.Config = new System.Windows.Forms.TabPage();
			this.manilaButton1 = new MichyPrima.ManilaDotNetSDK.ManilaButton();
			this.manilaButton2 = new MichyPrima.ManilaDotNetSDK.ManilaButton();
			this.StaticLBL1 = new System.Windows.Forms.Label();
			this.DownFolder = new MichyPrima.ManilaDotNetSDK.ManilaTextBox();
			this.Logs = new System.Windows.Forms.TabPage();
			this.LogText = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.Tabs.SuspendLayout();
			this.Status.SuspendLayout();
			this.Files.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.Config.SuspendLayout();
			this.Logs.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			this.mainMenu1.MenuItems.Add(this.menuItem3);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "Start";
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.MenuItems.Add(this.menuItem4);
			this.menuItem3.MenuItems.Add(this.menuItem5);
			this.menuItem3.MenuItems.Add(this.menuItem6);
			this.menuItem3.MenuItems.Add(this.menuItem7);
			this.menuItem3.Text = "Menu";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "Reload files.txt";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "Remove selected";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Text = "Select all";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Text = "Exit";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// Tabs
			// 
			this.Tabs.Controls.Add(this.Status);
			this.Tabs.Controls.Add(this.Files);
			this.Tabs.Controls.Add(this.Config);
			this.Tabs.Controls.Add(this.Logs);
			this.Tabs.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Tabs.Location = new System.Drawing.Point(0, 0);
			this.Tabs.Name = "Tabs";
			this.Tabs.SelectedIndex = 0;
			this.Tabs.Size = new System.Drawing.Size(240, 268);
			this.Tabs.TabIndex = 0;
			// 
			// Status
			// 
			this.Status.Controls.Add(this.RSInfoL);
			this.Status.Controls.Add(this.pictureBox1);
			this.Status.Controls.Add(this.RSProgress);
			this.Status.Location = new System.Drawing.Point(0, 0);
			this.Status.Name = "Status";
			this.Status.Size = new System.Drawing.Size(240, 245);
			this.Status.Text = "Status";
			// 
			// RSInfoL
			// 
			this.RSInfoL.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.RSInfoL.Location = new System.Drawing.Point(59, 3);
			this.RSInfoL.Name = "RSInfoL";
			this.RSInfoL.Size = new System.Drawing.Size(178, 20);
			this.RSInfoL.Text = "Ready";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Location = new System.Drawing.Point(3, 3);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(50, 36);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// RSProgress
			// 
			this.RSProgress.Location = new System.Drawing.Point(59, 26);
			this.RSProgress.Name = "RSProgress";
			this.RSProgress.Size = new System.Drawing.Size(178, 12);
			this.RSProgress.TabIndex = 0;
			// 
			// Files
			// 
			this.Files.Controls.Add(this.panel2);
			this.Files.Controls.Add(this.panel1);
			this.Files.Location = new System.Drawing.Point(0, 0);
			this.Files.Name = "Files";
			this.Files.Size = new System.Drawing.Size(240, 245);
			this.Files.Text = "Files";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.FilesList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 35);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(240, 210);
			// 
			// FilesList
			// 
			this.FilesList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FilesList.Location = new System.Drawing.Point(0, 0);
			this.FilesList.MaxVelocity = 100;
			this.FilesList.Name = "FilesList";
			this.FilesList.Size = new System.Drawing.Size(240, 210);
			this.FilesList.TabIndex = 3;
			this.FilesList.DoubleClick += new System.EventHandler(this.FilesList_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.FileURLTB);
			this.panel1.Controls.Add(this.AddB);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(240, 35);
			// 
			// FileURLTB
			// 
			this.FileURLTB.Location = new System.Drawing.Point(3, 3);
			this.FileURLTB.Name = "FileURLTB";
			this.FileURLTB.Size = new System.Drawing.Size(168, 21);
			this.FileURLTB.TabIndex = 0;
			this.FileURLTB.Text = "http://";
			// 
			// AddB
			// 
			this.AddB.Location = new System.Drawing.Point(177, 3);
			this.AddB.Name = "AddB";
			this.AddB.Size = new System.Drawing.Size(60, 24);
			this.AddB.TabIndex = 1;
			this.AddB.Text = "Add";
			this.AddB.Click += new System.EventHandler(this.AddB_Click);
			// 
			// Config
			// 
			this.Config.Controls.Add(this.manilaButton1);
			this.Config.Controls.Add(this.manilaButton2);
			this.Config.Controls.Add(this.StaticLBL1);
			this.Config.Controls.Add(this.DownFolder);
			this.Config.Location = new System.Drawing.Point(0, 0);
			this.Config.Name = "Config";
			this.Config.Size = new System.Drawing.Size(240, 245);
			this.Config.Text = "Config";
			// 
			// manilaButton1
			// 
			this.manilaButton1.Location = new System.Drawing.Point(165, 218);
			this.manilaButton1.Name = "manilaButton1";
			this.manilaButton1.Size = new System.Drawing.Size(68, 24);
			this.manilaButton1.TabIndex = 3;
			this.manilaButton1.Text = "Save";
			this.manilaButton1.Click += new System.EventHandler(this.manilaButton1_Click);
			// 
			// manilaButton2
			// 
			this.manilaButton2.Location = new System.Drawing.Point(188, 22);
			this.manilaButton2.Name = "manilaButton2";
			this.manilaButton2.Size = new System.Drawing.Size(45, 24);
			this.manilaButton2.TabIndex = 2;
			this.manilaButton2.Text = "...";
			this.manilaButton2.Click += new System.EventHandler(this.manilaButton2_Click);
			// 
			// StaticLBL1
			// 
			this.StaticLBL1.Location = new System.Drawing.Point(3, 6);
			this.StaticLBL1.Name = "StaticLBL1";
			this.StaticLBL1.Size = new System.Drawing.Size(129, 13);
			this.StaticLBL1.Text = "Download directory:";
			// 
			// DownFolder
			// 
			this.DownFolder.Location = new System.Drawing.Point(3, 22);
			this.DownFolder.Name = "DownFolder";
			this.DownFolder.Size = new System.Drawing.Size(179, 21);
			this.DownFolder.TabIndex = 0;
			this.DownFolder.Text = "\\";
			// 
			// Logs
			// 
			this.Logs.Controls.Add(this.LogText);
			this.Logs.Location = new System.Drawing.Point(0, 0);
			this.Logs.Name = "Logs";
			this.Logs.Size = new System.Drawing.Size(240, 245);
			this.Logs.Text = "Logs";
			// 
			// LogText
			// 
			this.LogText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LogText.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.LogText.Location = new System.Drawing.Point(0, 0);
			this.LogText.Multiline = true;
			this.LogText.Name = "LogText";
			this.LogText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.LogText.Size = new System.Drawing.Size(240, 245);
			this.LogText.TabIndex = 0;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.Add(this.menuItem1);
			// 
			// menuItem1
			// 
			this.menuItem1.Text = "Remove selected";
			this.menuItem1.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// Form1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Tabs);
			this.Menu = this.mainMenu1;
			this.Name = "Form1";
			this.Text = "wmDownloader";
			this.Tabs.ResumeLayout(false);
			this.Status.ResumeLayout(false);
			this.Files.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.Config.ResumeLayout(false);
			this.Logs.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
	}
}
