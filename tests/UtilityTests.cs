using System;
using System.Diagnostics;
using System.IO;
using Xunit;
using XUtility;

namespace XUtility.Tests {
      public class UtilityTests {

	/// <summary>
	/// The path has no trailing separator, so the paths below add one.
	/// </summary>
	String dir = Directory.CreateTempSubdirectory().FullName;

	/*
	getTEXT
	the lines of a written file; a missing file gives null
	*/
	[Fact]
	public void getTEXT(){
		File.WriteAllText(dir+"/in.txt", "one\ntwo\n");
		Assert.Equal(new String[]{"one", "two"}, Utility.getTEXT(dir+"/in.txt"));
		Assert.Null(Utility.getTEXT(dir+"/missing.txt"));
	}//method

	/*
	Split
	a two-character delimiter gives the pieces; a source without it comes back alone
	*/
	[Fact]
	public void Split(){
		Assert.Equal(new String[]{"a", "b", "c"}, Utility.Split("a;;b;;c", ";;"));
		Assert.Equal(new String[]{"a;b"}, Utility.Split("a;b", ";;"));
	}//method

	/*
	outputArray
	each element on its own line of Console.Out
	*/
	[Fact]
	public void outputArray(){
		// Console.Out is process-wide, so it is restored in finally even if outputArray throws.
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter();
		Console.SetOut(written);
		try{
			Utility.outputArray(new String[]{"x", "y"});
		}finally{
			Console.SetOut(console);
		}
		// Carriage returns are removed so the check also holds where WriteLine ends lines with
		// \r\n.
		Assert.Equal("x\ny\n", written.ToString().Replace("\r", ""));
	}//method

	/*
	files
	outputStrToFile writes, outputArrToFile overwrites, addArrToFile appends
	*/
	[Fact]
	public void files(){
		String f = dir+"/out.txt";
		Utility.outputStrToFile(f, "first");
		Assert.Equal(new String[]{"first"}, File.ReadAllLines(f));
		// The two lines must replace the earlier content, not follow it.
		Utility.outputArrToFile(f, new String[]{"a", "b"});
		Assert.Equal(new String[]{"a", "b"}, File.ReadAllLines(f));
		Utility.addArrToFile(f, new String[]{"c"});
		Assert.Equal(new String[]{"a", "b", "c"}, File.ReadAllLines(f));
	}//method

	/*
	decArrayAddition
	element-wise sums; a shorter second array throws
	*/
	[Fact]
	public void decArrayAddition(){
		Assert.Equal(new decimal[]{4.5m, 6m}, Utility.decArrayAddition(new decimal[]{1.5m, 2m}, new decimal[]{3m, 4m}));
		// With lengths 2 and 1, the missing second element throws rather than being taken as zero.
		Assert.Throws<IndexOutOfRangeException>(() => Utility.decArrayAddition(new decimal[]{1m, 2m}, new decimal[]{1m}));
	}//method

	/*
	pause
	"ms" and "sec" wait at least the time asked; an unknown unit returns at once
	*/
	[Fact]
	public void pause(){
		Stopwatch watch = Stopwatch.StartNew();
		Utility.pause(200, "ms");
		// Only a lower bound is checked, because scheduling can make the wait longer.
		Assert.True(watch.ElapsedMilliseconds >= 200);
		watch.Restart();
		Utility.pause(1, "sec");
		Assert.True(watch.ElapsedMilliseconds >= 1000);
		watch.Restart();
		Utility.pause(5, "fortnight");
		// The one-second bound leaves room for slow starts while still catching any real wait.
		Assert.True(watch.ElapsedMilliseconds < 1000);
	}//method

	/*
	hasNumeric
	a digit anywhere, none, the empty string
	*/
	[Fact]
	public void hasNumeric(){
		Assert.True(Utility.hasNumeric("ab7c"));
		Assert.False(Utility.hasNumeric("abc"));
		Assert.False(Utility.hasNumeric(""));
	}//method
    }//class
}
