// Stand-in for the game's score web server. It keeps each jump point's best score in memory:
// MPX.php answers the board (name#score of jump points 1 to 15, as they were sent, encoded);
// MBX.php keeps a submission (IDFORCE "JPn", SFORCE score, SNAME name) when its score, read with the
// game's MyGame.read, beats the kept one. The game reaches it as its HTTP proxy
// (http_proxy=http://127.0.0.1:PORT), so requests arrive with the game's own URL.
using System.Net;
using System.Net.Sockets;
using System.Text;

public class ScoresServer
{
	readonly string[] names = Enumerable.Repeat("", 15).ToArray(), scores = Enumerable.Repeat("0", 15).ToArray();
	readonly TcpListener listener;

	public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

	public static void Main(string[] args)
	{
		var server = new ScoresServer(args.Length > 0 ? int.Parse(args[0]) : 8080);
		Console.WriteLine("Score server on http://127.0.0.1:" + server.Port + "/");
		server.Serve().Wait();
	}

	public ScoresServer(int port)
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
	}

	public async Task Serve()
	{
		while (true)
		{
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); } catch (ObjectDisposedException) { return; } catch (SocketException) { return; }
			using (client) await Answer(client.GetStream());
		}
	}

	public void Stop() { listener.Stop(); }

	async Task Answer(NetworkStream stream)
	{
		var reader = new StreamReader(stream, Encoding.ASCII);
		string[] request = ((await reader.ReadLineAsync()) ?? "").Split(' ');
		int length = 0;
		for (string line; !string.IsNullOrEmpty(line = await reader.ReadLineAsync());)
			if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
		var body = new char[length];
		for (int read = 0; read < length;) read += await reader.ReadAsync(body, read, length - read);
		var form = new string(body).Split('&', StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split('='))
			.ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p.Length > 1 ? p[1] : ""));
		string path = request.Length > 1 ? request[1] : "/", text;
		int status = 200;
		lock (names)
		{
			if (path.EndsWith("/MPX.php")) text = string.Join("#", Enumerable.Range(0, 15).Select(i => names[i] + "#" + scores[i]));
			else if (path.EndsWith("/MBX.php") && form.TryGetValue("IDFORCE", out var id) && id.StartsWith("JP") && int.TryParse(id.Substring(2), out int n) && n >= 1 && n <= 15)
				text = Submit(n - 1, form.GetValueOrDefault("SFORCE", "0"), form.GetValueOrDefault("SNAME", ""));
			else { status = 404; text = "Not found"; }
		}
		byte[] bytes = Encoding.UTF8.GetBytes(text);
		byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
		await stream.WriteAsync(head);
		await stream.WriteAsync(bytes);
	}

	string Submit(int point, string score, string name)
	{
		if (!long.TryParse(MyGame.read(score), out long value)) return "Bad score";
		if (value <= long.Parse(MyGame.read(scores[point]))) return "Score kept";
		scores[point] = score;
		names[point] = name;
		return "New best score";
	}
}
