// Stand-in for the game's share server (not its code): the web server behind share.cgi (chat rooms,
// "ghosts" = other players' positions, gifts between players) and kuji.cgi (the lottery). It listens on
// 127.0.0.1 (port from the first argument, else SHARE_PORT, else 8080) as the target of http_proxy, so
// it gets the game's URLs as written ("GET http://game-share.example/share.cgi?act=... HTTP/1.1") and
// answers by the URL's file name, in the plain-text formats the game's code parses. State is in memory.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;

class Program
{
	const int ChatLines = 20;
	static readonly TimeSpan GhostLifetime = TimeSpan.FromMinutes(10);

	static readonly object gate = new object();
	// room -> chat lines, oldest first
	static readonly Dictionary<string, List<string>> chats = new Dictionary<string, List<string>>();
	// room -> "name:uniqueStr" -> (position line, when sent)
	static readonly Dictionary<string, Dictionary<string, Tuple<string, DateTime>>> ghosts = new Dictionary<string, Dictionary<string, Tuple<string, DateTime>>>();
	// "sender<>target<>command" lines
	static readonly List<string> commands = new List<string>();
	static readonly Random random = new Random();
	static int kujiAnswer = random.Next(0, 10000);
	static int kujiLevel = 1;
	static int kujiPrize;

	static void Main(string[] args)
	{
		string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("SHARE_PORT");
		int port = string.IsNullOrEmpty(portText) ? 8080 : int.Parse(portText);
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Console.WriteLine("share server on 127.0.0.1:" + port);
		while (true)
		{
			TcpClient client = listener.AcceptTcpClient();
			Task.Run(() => Serve(client));
		}
	}

	static void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			try
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string requestLine = reader.ReadLine();
				while (!string.IsNullOrEmpty(reader.ReadLine()))
				{
				}
				int status = 200;
				string body;
				lock (gate)
					body = Answer(requestLine == null ? new string[0] : requestLine.Split(' '), ref status);
				byte[] content = Encoding.UTF8.GetBytes(body);
				string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : status == 404 ? " Not Found" : " Bad Request") + "\r\n" +
					"Content-Type: text/plain; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
				byte[] headBytes = Encoding.ASCII.GetBytes(head);
				stream.Write(headBytes, 0, headBytes.Length);
				stream.Write(content, 0, content.Length);
			}
			catch (IOException)
			{
			}
		}
	}

	// request: "GET http://host/path/share.cgi?act=... HTTP/1.1" (or "GET /share.cgi?... HTTP/1.1")
	static string Answer(string[] request, ref int status)
	{
		if (request.Length < 2 || request[0] != "GET")
		{
			status = 400;
			return "bad request";
		}
		string target = request[1];
		int q = target.IndexOf('?');
		string path = q < 0 ? target : target.Substring(0, q);
		NameValueCollection query = HttpUtility.ParseQueryString(q < 0 ? "" : target.Substring(q + 1), Encoding.UTF8);
		string file = path.Substring(path.LastIndexOf('/') + 1);
		string act = query["act"] ?? "", room = query["no"] ?? "0", val = query["val"] ?? "";
		if (file == "share.cgi")
		{
			switch (act)
			{
				case "add": // val = name<>uniqueStr:text
					string[] nameAndText = Split(val, 2);
					string text = nameAndText.Length > 1 ? nameAndText[1] : "";
					List<string> chat = Room(chats, room);
					chat.Add(nameAndText[0] + ": " + text.Substring(text.IndexOf(':') + 1));
					if (chat.Count > ChatLines)
						chat.RemoveAt(0);
					return "ok";
				case "chat":
					return string.Join("\n", Room(chats, room));
				case "pos": // val = name:uniqueStr<>x,y,z,rotY,sex,hairNo,cosNo,megane,isItemHave,speed
					string[] nameAndPos = Split(val, 2);
					Room(ghosts, room)[nameAndPos[0]] = Tuple.Create(nameAndPos.Length > 1 ? nameAndPos[1] : "", DateTime.UtcNow);
					return "ok";
				case "user": // lines name:uniqueStr>x,y,z,rotY,...
					Dictionary<string, Tuple<string, DateTime>> inRoom = Room(ghosts, room);
					foreach (string gone in inRoom.Where(g => DateTime.UtcNow - g.Value.Item2 > GhostLifetime).Select(g => g.Key).ToList())
						inRoom.Remove(gone);
					return string.Join("\n", inRoom.Select(g => g.Key + ">" + g.Value.Item1));
				case "set": // val = sender:uniqueStr<>target<>command,item
					commands.Add(val);
					return "ok";
				case "cmd":
					return string.Join("\n", commands);
				case "unset": // val = target: its commands are done
					commands.RemoveAll(c => Split(c, 3).Length > 1 && Split(c, 3)[1] == val);
					return "ok";
			}
		}
		else if (file == "kuji.cgi")
		{
			int guess;
			if (act == "kuji3")
				return kujiPrize + "/" + kujiLevel;
			if (act == "kuji" && int.TryParse(val, out guess))
			{
				if (guess == kujiAnswer)
				{
					kujiLevel++;
					kujiPrize = 0;
					kujiAnswer = random.Next(0, 10000);
					return "好\0\0\0";
				}
				kujiPrize++;
				return kujiAnswer > guess ? "upper" : "lower";
			}
		}
		else
		{
			status = 404;
			return "not found";
		}
		status = 400;
		return "bad request";
	}

	static string[] Split(string val, int parts)
	{
		return val.Split(new[] { "<>" }, parts, StringSplitOptions.None);
	}

	static T Room<T>(Dictionary<string, T> rooms, string room) where T : new()
	{
		T found;
		if (!rooms.TryGetValue(room, out found))
		{
			found = new T();
			rooms[room] = found;
		}
		return found;
	}
}
