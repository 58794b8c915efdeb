// stand-in for OpenNETCF.Windows.Forms.FolderBrowserDialog (the Windows Mobile folder dialog):
// only what wmDownloader calls, handing on to System.Windows.Forms.FolderBrowserDialog.
using System;
using System.Windows.Forms;

namespace OpenNETCF.Windows.Forms {
	public class FolderBrowserDialog
	{
		public string SelectedPath = "";

		public DialogResult ShowDialog()
		{
			using ( System.Windows.Forms.FolderBrowserDialog fd = new System.Windows.Forms.FolderBrowserDialog() )
			{
				fd.SelectedPath = SelectedPath;
				DialogResult result = fd.ShowDialog();
				SelectedPath = fd.SelectedPath;
				return result;
			}
		}
	}
}
