/*
IpPage: a stand-in for the public address page (http://www.whatismyip.com/) that Utility.getThisIP reads.
It serves on 127.0.0.1 a small page whose fourth line holds the connecting client's address as its fifth word.
*/
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IpPage {
      public class Program {

	/*
	Main(args)
	serves on the port given as the first argument until the process ends
	*/
	public static void Main(String[] args){
		start(int.Parse(args[0]));
		Thread.Sleep(Timeout.Infinite);
	}//method

	/*
	start(port)
	listens on 127.0.0.1 (port 0 for a free one), serves on a background thread, returns the port
	*/
	public static int start(int port){
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Thread server = new Thread(() => {
			while(true){
				using (TcpClient client = listener.AcceptTcpClient()){
					try{
						serve(client);
					}catch(IOException){}
				}
			}
		});
		server.IsBackground = true;
		server.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}//method

	/*
	serve(client)
	reads the request up to its empty line, whatever its target, and answers with the page
	*/
	static void serve(TcpClient client){
		NetworkStream stream = client.GetStream();
		StreamReader reader = new StreamReader(stream, Encoding.ASCII);
		String line;
		while((line = reader.ReadLine()) != null && line.Length > 0){}
		String address = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
		String page = "<html>\n<head><title>IP</title></head>\n<body>\n<p>Your IP address is: " + address + " </p>\n</body>\n</html>\n";
		byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + page.Length + "\r\nConnection: close\r\n\r\n" + page);
		stream.Write(answer, 0, answer.Length);
	}//method
    }//class
}
