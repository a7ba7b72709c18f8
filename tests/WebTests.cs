using System;
using System.Net;
using System.Net.Sockets;
using Xunit;
using XUtility;

namespace XUtility.Tests {
      public class WebTests {

	int port = IpPage.Program.start(0);

	/*
	getHTML
	the stand-in's page as its lines; nothing listening gives one empty string
	*/
	[Fact]
	public void getHTML(){
		String[] page = Utility.getHTML("http://127.0.0.1:" + port + "/");
		Assert.Contains("127.0.0.1", page[3]);
		Assert.Equal("", page[page.Length-1]);
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int free = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		Assert.Equal(new String[]{""}, Utility.getHTML("http://127.0.0.1:" + free + "/"));
	}//method

	/*
	getThisIP
	reaches the stand-in through the proxy setting
	*/
	[Fact]
	public void getThisIP(){
		IWebProxy proxy = WebRequest.DefaultWebProxy;
		WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
		try{
			Assert.Equal("127.0.0.1", Utility.getThisIP());
		}finally{
			WebRequest.DefaultWebProxy = proxy;
		}
	}//method
    }//class
}
