// Replacement for the studio's PHP server (checktime.php and EltaroDB/*.php): answers the server's date and time, and keeps each user's record in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

public class StudioServer
{
	public static readonly string[] Fields = { "UserID_php", "TotalCoin_php", "LastLogin_php", "CoinTimeStamp_php" };
	public readonly int Port;
	Dictionary<string, string[]> users = new Dictionary<string, string[]>();
	HttpListener listener;
	Thread thread;

	public StudioServer(int port) { Port = port; }

	public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

	public void Start()
	{
		listener = new HttpListener();
		listener.Prefixes.Add(Url);
		listener.Start();
		thread = new Thread(Loop) { IsBackground = true };
		thread.Start();
		Console.WriteLine("StudioServer listening on " + Url);
	}

	public void Stop()
	{
		if (listener == null) return;
		listener.Close();
		listener = null;
		thread.Join(2000);
	}

	void Loop()
	{
		HttpListener l = listener;
		while (l.IsListening)
		{
			HttpListenerContext ctx;
			try { ctx = l.GetContext(); } catch (Exception) { return; }
			int status = 200;
			string text;
			try { text = Handle(ctx.Request, ref status); }
			catch (Exception e) { status = 500; text = "error: " + e.Message; }
			Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery + " -> " + status + " " + text);
			ctx.Response.StatusCode = status;
			ctx.Response.ContentType = "text/plain; charset=utf-8";
			try { ctx.Response.Close(Encoding.UTF8.GetBytes(text), false); } catch (Exception) { } // the client went away
		}
	}

	string Handle(HttpListenerRequest req, ref int status)
	{
		string path = req.Url.AbsolutePath.ToLowerInvariant();
		if (path == "/checktime.php") return CheckTime(DateTime.Now);
		if (path == "/eltarodb/checkidusertb.php") return CheckId(req.QueryString["id_php"]);
		if (path == "/eltarodb/createusertb.php" || path == "/eltarodb/updateusertb.php")
		{
			string text = Store(ParseForm(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd()));
			if (text.StartsWith("missing")) status = 400;
			return text;
		}
		status = 404;
		return "not found: " + req.Url.AbsolutePath;
	}

	// "dd/MM/yyyy = HH:mm:ss = unix seconds", split on '=' by the game: [0] today's date, [1] the time, [2] the Unix time.
	public static string CheckTime(DateTime now)
	{
		long unix = (long)(now.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
		return now.ToString("dd/MM/yyyy = HH:mm:ss", CultureInfo.InvariantCulture) + " = " + unix;
	}

	// "UserID_php=B|TotalCoin_php=700|LastLogin_php=...|CoinTimeStamp_php=...", or "no user: ID".
	public string CheckId(string id)
	{
		string[] r;
		lock (users)
			return id != null && users.TryGetValue(id, out r) ? Format(r) : "no user: " + id;
	}

	// Creates or updates the record of UserID_php (fields not given keep their value): "saved: RECORD", or "missing UserID_php".
	public string Store(Dictionary<string, string> form)
	{
		string id, v;
		if (!form.TryGetValue(Fields[0], out id) || id == "") return "missing UserID_php";
		lock (users)
		{
			string[] r;
			if (!users.TryGetValue(id, out r)) users[id] = r = new string[] { id, "", "", "" };
			for (int i = 1; i < Fields.Length; i++)
				if (form.TryGetValue(Fields[i], out v)) r[i] = v;
			return "saved: " + Format(r);
		}
	}

	static string Format(string[] r)
	{
		string[] parts = new string[Fields.Length];
		for (int i = 0; i < Fields.Length; i++) parts[i] = Fields[i] + "=" + r[i];
		return string.Join("|", parts);
	}

	// application/x-www-form-urlencoded, as WWWForm posts it.
	public static Dictionary<string, string> ParseForm(string body)
	{
		Dictionary<string, string> d = new Dictionary<string, string>();
		foreach (string pair in body.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0) d[Unescape(pair.Substring(0, eq))] = Unescape(pair.Substring(eq + 1));
		}
		return d;
	}

	static string Unescape(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }

	static void Main(string[] args)
	{
		new StudioServer(int.Parse(args[0])).Start();
		Thread.Sleep(Timeout.Infinite);
	}
}
