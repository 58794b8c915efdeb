// stand-in of the Rapidshare server, which can't be reached here: serves the files of one folder
// as free links http://rapidshare.com/files/ID/NAME to a program that takes it as its http proxy.
// usage: RapidshareServer FOLDER PORT [WAIT seconds, 0] [free SLOTS, 1]
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace RapidshareServer {
	class Program
	{
		static string folder;
		static int wait = 0;
		static int slots = 1;
		// addresses of the clients that download now, one a running download
		static ArrayList downloading = new ArrayList();

		static void Main(string[] args)
		{
			folder = args[0];
			if ( args.Length > 2 )
				wait = Convert.ToInt32(args[2]);
			if ( args.Length > 3 )
				slots = Convert.ToInt32(args[3]);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://*:" + args[1] + "/");
			listener.Start();
			while ( true )
			{
				HttpListenerContext c = listener.GetContext();
				// a client may leave while a file is sent to it
				new Thread(delegate() { try { answer(c); } catch ( IOException ) { } }).Start();
			}
		}

		static void answer(HttpListenerContext c)
		{
			Match m = Regex.Match(c.Request.Url.AbsolutePath, "^/files/([^/]+)/([^/]+)$");
			string id = m.Groups[1].Value;
			string name = m.Groups[2].Value;
			string file = Path.Combine(folder, name);
			string client = c.Request.RemoteEndPoint.Address.ToString();
			if ( c.Request.HttpMethod == "POST" )
				page(c, ticket(client, id, name));
			else if ( c.Request.Url.Host != "rapidshare.com" )
				send(c, client, file);
			else if ( m.Success && File.Exists(file) )
				page(c, "<form action=\"http://rs" + id + ".rapidshare.com/files/" + id + "/" + name + "\" method=\"post\">\n"
					+ "<input type=\"hidden\" name=\"dl.start\" value=\"Free\" />\n<input type=\"submit\" value=\"Free user\" />\n</form>");
			else
				page(c, "<h1>Error</h1>\nThe file could not be found.");
		}

		// the free download page: the wait and the mirror, or why there is none
		static string ticket(string client, string id, string name)
		{
			lock ( downloading )
			{
				if ( downloading.Contains(client) )
					return "<h1>Error</h1>\nYour IP address " + client + " is already downloading a file.  Please wait until the download is completed.";
				if ( downloading.Count >= slots )
					return "<h1>Error</h1>\nThere are no more download slots available for free users right now.";
			}
			return "var c=" + wait + "; \n<input type=\"radio\" name=\"mirror\" onclick=\"document.dlf.action=\\'http://rs" + id + "tl.rapidshare.com/files/" + id + "/" + name + "\\';\" /> Mirror";
		}

		static void page(HttpListenerContext c, string body)
		{
			byte[] b = Encoding.ASCII.GetBytes("<html><body>\n" + body + "\n</body></html>");
			c.Response.ContentType = "text/html";
			c.Response.ContentLength64 = b.Length;
			c.Response.OutputStream.Write(b, 0, b.Length);
			c.Response.Close();
		}

		// the file from a mirror, holding a slot while it sends
		static void send(HttpListenerContext c, string client, string file)
		{
			if ( !File.Exists(file) )
			{
				c.Response.StatusCode = 404;
				c.Response.Close();
				return;
			}
			lock ( downloading )
				downloading.Add(client);
			try
			{
				using ( FileStream fs = File.OpenRead(file) )
				{
					c.Response.ContentLength64 = fs.Length;
					fs.CopyTo(c.Response.OutputStream);
				}
				c.Response.Close();
			}
			finally
			{
				lock ( downloading )
					downloading.Remove(client);
			}
		}
	}
}
