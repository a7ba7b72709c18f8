using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;
using XUtility;

namespace XUtility.Tests {
      public class ProcessTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own directory and files
	/// never collide.
	/// </summary>
	String dir = Directory.CreateTempSubdirectory().FullName + "/";
	/// <summary>
	/// Twelve hex digits of a fresh GUID give a process name that GetProcessesByName is unlikely to
	/// match in any other process.
	/// </summary>
	String name = "xu" + Guid.NewGuid().ToString("N").Substring(0, 12);

	/*
	sleeper
	a copy of /bin/sleep under a name no other process has
	*/
	String sleeper(){
		File.Copy("/bin/sleep", dir+name);
		return dir+name;
	}//method

	/*
	running
	whether the sleeper still runs, after waiting up to 10 seconds for it to end
	*/
	bool running(){
		// 100 waits of 100 ms give the 10-second limit, and the loop stops early once the process
		// is gone.
		for(int i=0; i<100 && Process.GetProcessesByName(name).Length > 0; i++) Thread.Sleep(100);
		return Process.GetProcessesByName(name).Length > 0;
	}//method

	/*
	hexecAndPkill
	hexec starts the sleeper; part of its name or a soft pkill leaves it (no main window), a hard one kills it
	*/
	[Fact]
	public void hexecAndPkill(){
		Utility.hexec(sleeper(), "30", false);
		// A prefix of the name must not match; the single process counted below shows that it was
		// left running.
		Utility.pkill(name.Substring(0, name.Length-1));
		Utility.pkill(name, true);
		Thread.Sleep(300);
		Assert.Single(Process.GetProcessesByName(name));
		Utility.pkill(name);
		Assert.False(running());
	}//method

	/*
	hexec_CL
	returns the program's output less a leading line break, and kills processName; a short output comes back whole
	*/
	[Fact]
	public void hexec_CL(){
		File.WriteAllText(dir+"run.sh", "#!/bin/sh\nprintf '\\r\\n'\necho one\necho two\n" + sleeper() + " 30 >/dev/null &\n");
		File.SetUnixFileMode(dir+"run.sh", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
		// The leading \r\n is dropped, and the line break after two leaves an empty last element.
		Assert.Equal(new String[]{"one", "two", ""}, Utility.hexec_CL(name, dir, "run.sh"));
		// hexec_CL must have killed the backgrounded sleeper by its name.
		Assert.False(running());
		File.WriteAllText(dir+"run.sh", "#!/bin/sh\nprintf x\n");
		Assert.Equal(new String[]{"x"}, Utility.hexec_CL(name, dir, "run.sh"));
	}//method

	/*
	hexec_NFCL
	writes the script, runs it, returns its output; cleanup decides whether the script stays
	*/
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void hexec_NFCL(bool cleanup){
		String[] output = Utility.hexec_NFCL(name, dir, "run.sh", "#!/bin/sh\nprintf '\\r\\n'\necho one\necho two", cleanup);
		Assert.Equal(new String[]{"one", "two", ""}, output);
		// With cleanup the script file is deleted after the run.
		Assert.Equal(!cleanup, File.Exists(dir+"run.sh"));
		Assert.Equal(new String[]{"x"}, Utility.hexec_NFCL(name, dir, "short.sh", "#!/bin/sh\nprintf x", cleanup));
		Assert.Equal(!cleanup, File.Exists(dir+"short.sh"));
	}//method
    }//class
}
