using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using XUtility;

namespace XUtility.Tests {
      public class WebTests {

	/// <summary>
	/// Port 0 lets the system pick a free port, so runs do not clash.
	/// </summary>
	int port = IpPage.Program.start(0);
	int free = closedPort();

	/*
	closedPort
	a port that nothing listens on
	*/
	static int closedPort(){
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int free = ((IPEndPoint)closed.LocalEndpoint).Port;
		// The port is released again, so connecting to it is refused.
		closed.Stop();
		return free;
	}//method

	/*
	getHTML
	the stand-in's page as its lines; a UTF-8 page keeps its letters; nothing listening gives one empty string
	*/
	[Fact]
	public void getHTML(){
		String[] page = Utility.getHTML("http://127.0.0.1:" + port + "/");
		// The fourth line holds the connecting client's address, here loopback.
		Assert.Contains("127.0.0.1", page[3]);
		Assert.Equal("", page[page.Length-1]);
		String file = Path.GetTempFileName();
		File.WriteAllText(file, "<p>café</p>");
		// A file URI goes through the same call; the é checks that UTF-8 decoding keeps the
		// letter.
		Assert.Equal(new String[]{"<p>café</p>"}, Utility.getHTML(new Uri(file).AbsoluteUri));
		Assert.Equal(new String[]{""}, Utility.getHTML("http://127.0.0.1:" + free + "/"));
	}//method

	/*
	getThisIP
	reaches the stand-in through the proxy setting; an unreachable page gives an empty string
	*/
	[Fact]
	public void getThisIP(){
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		// getThisIP fetches its page through the default proxy, so pointing the proxy here sends
		// the request to the local page.
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		try{
			Assert.Equal("127.0.0.1", Utility.getThisIP());
			WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + free);
			Assert.Equal("", Utility.getThisIP());
		}finally{
			// The proxy setting is process-wide, so it is restored even when an assertion fails.
			WebRequest.DefaultWebProxy = proxy;
		}
	}//method
    }//class
}
