// Stand-in for the promo server (an ad service) at http://promo.example: answers each GET with the file in files/ named by the last path segment.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class Program
{
	public static void Main(string[] args)
	{
		TcpListener listener = Start(args.Length > 0 ? int.Parse(args[0]) : 8090);
		Console.WriteLine("Promo server listening on http://" + listener.LocalEndpoint);
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Listens on 127.0.0.1 (port 0 picks a free one) and serves each connection on a background thread.
	/// </summary>
	public static TcpListener Start(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Run(() =>
		{
			while (true)
			{
				TcpClient client = listener.AcceptTcpClient();
				Run(() => Serve(client));
			}
		});
		return listener;
	}

	private static void Run(ThreadStart work)
	{
		new Thread(work) { IsBackground = true }.Start();
	}

	private static void Serve(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? string.Empty).Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine()))
			{
			}
			string status = "404 Not Found";
			string type = "text/plain";
			byte[] body = new byte[0];
			if (request.Length == 3 && request[0] == "GET")
			{
				string path = request[1].Split('?')[0];
				string name = path.Substring(path.LastIndexOf('/') + 1);
				string file = Path.Combine(AppContext.BaseDirectory, "files", name);
				if (name.Length > 0 && File.Exists(file))
				{
					status = "200 OK";
					type = name.EndsWith(".png") ? "image/png" : "application/xml";
					body = File.ReadAllBytes(file);
				}
			}
			Console.WriteLine(string.Join(" ", request) + " -> " + status);
			string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
			byte[] headBytes = Encoding.ASCII.GetBytes(head);
			stream.Write(headBytes, 0, headBytes.Length);
			stream.Write(body, 0, body.Length);
		}
	}
}
