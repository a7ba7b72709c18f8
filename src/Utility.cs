using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.IO;
using System.Threading;

namespace XUtility {
      public class Utility {

	public Utility () {}

	/*
	getHTML(String whichURL)
	returns the page content split into lines
	*/
	public static String[] getHTML(String whichURL){
		String[] results = {};
		String buffer = "";
		char delimit = '\n';
		
		//Try to create the page request
		try {
			Uri pageCall = new Uri(whichURL);
			WebRequest pageRequest = WebRequest.Create(pageCall);
			using WebResponse pageResponse = pageRequest.GetResponse();

			if(pageResponse is HttpWebResponse) {
				HttpWebResponse httpResponse = (HttpWebResponse)pageResponse;
				DateTime lastModified = httpResponse.LastModified;
			}

			//Get Buffer as BYTESTREAM
			Stream pageStream = pageResponse.GetResponseStream();
			// Dividing by zero here throws, which sends an unreadable stream to the catch block
			// and its one-empty-string result.
			if(!pageStream.CanRead){
				int d = 0;
				int r = 1/d;
			}
			//Convert BYTESTREAM to STRING
			StreamReader pStreamR = new StreamReader(pageStream, System.Text.Encoding.UTF8);
			String response = pStreamR.ReadToEnd();

			//Set local buffer
			buffer = response;

			// Close streams
			pageStream.Close();
			pageResponse.Close();

			//Set buffer to array
			results = buffer.Split(delimit);
			buffer = null;
		}catch(Exception we){
			String[] returnStr = {""};
			return returnStr;
		}
		return results;
	}//method

	/*
	getTEXT(String whichFILE)
	returns String[] of the file's lines
	*/
	public static String[] getTEXT(String whichFILE){
		try{
		    String line;
      		String acquired = "";
		    
	      	/*load the file*/
	      	StreamReader f = new StreamReader(whichFILE);
	         	using (f) { 
		 		while ((line = f.ReadLine()) != null) // Read next line from file
		 		{
		        		acquired = acquired + line+"\n";
				}
		        	f.Close(); //close file
	         	}

			//an empty file has no lines; else trim newline off end
			if(acquired.Length == 0) return new String[0];
			acquired = acquired.Substring(0, acquired.Length-1);

			//split and return
			return acquired.Split('\n');
	      	}catch (Exception ex){
	         	Console.WriteLine("The file could not be read:"); //error
		     	Console.WriteLine(ex.Message);
		     	// Callers get null on any read error, unlike getHTML, which returns a one-element
		     	// array.
		     	return null;
	      	}
	}//method

	/*
	Split
	splits a string by a string delimiter
	*/
	public static String[] Split(String srcString, String spltString){
		// Tokens are joined with '\n' and split again at the end, so a source that already
		// contains '\n' yields extra elements.
		String result = "";
		// An empty source returns one empty string; an empty delimiter is always found at index 0
		// and the loop never ends.
		while(srcString.Length > 0){
			//See if item still exists
			if(srcString.IndexOf(spltString) != -1){
				//Get token
	            result = result + srcString.Substring(0, srcString.IndexOf(spltString));
				//Cut off old value
	            srcString = srcString.Substring(srcString.IndexOf(spltString)+spltString.Length, srcString.Length-(srcString.IndexOf(spltString)+spltString.Length));
				//Indicate new
	          	result = result + "\n";
			}else{
				//Copy what remains
				result = result + srcString.Substring(0, srcString.Length);
				//Terminate loop, srcString = ""
				srcString = "";
			}
        }
	//Return array
	return result.Split('\n');
	}//method

	/*
	outputArray(String[] strArray)
	outputs a string array (to console)
	*/
	public static void outputArray(String[] strArray){
		for(int i=0; i<strArray.Length; i++){
	        Console.WriteLine(strArray[i]);
      }
	}//method

	/*
	outputStrToFile(fileName, content)
	outputs String to file
	*/
	public static void outputStrToFile(String fileName, String content){
		using (StreamWriter file = new StreamWriter(fileName)){
	        file.WriteLine(content);
	        file.Close(); //close file
	      	}
	}//method

	/*
	outputArrToFile(fileName, content)
	outputs an String array to file (no delim.)
	*/
	public static void outputArrToFile(String fileName, String[] content){
		using (StreamWriter file = new StreamWriter(fileName)){
	        for(int i=0; i<content.Length; i++){
		          file.WriteLine(content[i]);
	        }
	        file.Close(); //close file
	      	}
	}//method

	/*
	addArrToFile
	adds String array to END OF existing file
	*/
	public static void addArrToFile(String fileName, String[] content){
		using (StreamWriter file = new StreamWriter(fileName, true)){
	        for(int i=0; i<content.Length; i++){
		          file.WriteLine(content[i]);
	        }
		file.Flush();
	        file.Close(); //close file
		}
	}//method

	/*
	Tracker Functions: decimal[] Operations
	*/
	public static decimal[] decArrayAddition(decimal[] arr1, decimal[] arr2){
		//Output array
		decimal[] result = new decimal[arr1.Length];
		for(int i=0; i<arr1.Length; i++){
			// The result is sized from arr1, so a shorter arr2 throws and extra elements in arr2
			// are ignored.
			result[i] += arr1[i] + arr2[i];
		}
		return result;
	}


    	/*
    	pause
    	*/
	public static void pause(int time, String unit){
	      	if(unit.ToLower().Equals("millisecond") || unit.ToLower().Equals("ms")){
			Thread.Sleep(time);
	      	}else if(unit.ToLower().Equals("second") || unit.ToLower().Equals("sec") || unit.ToLower().Equals("secs")){
			// time is multiplied in int, so large values overflow; for example 600 hours is
			// 2,160,000,000 ms, beyond int range.
			Thread.Sleep(time*1000);
		}else if(unit.ToLower().Equals("minute") || unit.ToLower().Equals("min") || unit.ToLower().Equals("mins")){
			Thread.Sleep(time*1000*60);
		}else if(unit.ToLower().Equals("hour") || unit.ToLower().Equals("hr") || unit.ToLower().Equals("hrs")){
			Thread.Sleep(time*1000*60*60);
	      	}
	}//method

	/*
	hasNumeric
	*/
	public static bool hasNumeric(String val){
	    	bool ret = false;
	    	for(int i=0; i<val.Length; i++){
	    		if(val.Substring(i, 1).Equals("0")) ret = true;
	    		if(val.Substring(i, 1).Equals("1")) ret = true;
	    		if(val.Substring(i, 1).Equals("2")) ret = true;
	    		if(val.Substring(i, 1).Equals("3")) ret = true;
	    		if(val.Substring(i, 1).Equals("4")) ret = true;
	    		if(val.Substring(i, 1).Equals("5")) ret = true;
	    		if(val.Substring(i, 1).Equals("6")) ret = true;
	    		if(val.Substring(i, 1).Equals("7")) ret = true;
	    		if(val.Substring(i, 1).Equals("8")) ret = true;
	    		if(val.Substring(i, 1).Equals("9")) ret = true;
	    	}
	    	return ret;
	}//method

    	/*
	pkill
	kills a process
	*/
	public static void pkill(String theProcess){
		Process[] procs = Process.GetProcesses();
		foreach(Process p in procs){
			// Only processes whose name is theProcess; one that may not be killed is passed over.
			if(p.ProcessName.Equals(theProcess)){
				try{ p.Kill(); }catch(System.ComponentModel.Win32Exception){}
			}
		}
	}//method

    	/*
	pkill
	kills a process, hard/soft
	*/
	public static void pkill(String theProcess, bool soft){
		Process[] procs = Process.GetProcesses();
		foreach(Process p in procs){
			if(p.ProcessName.Equals(theProcess)){
			        if(soft){
					// CloseMainWindow only asks the process to close; processes without a main
					// window are left running.
					p.CloseMainWindow();
				}else{
					try{ p.Kill(); }catch(System.ComponentModel.Win32Exception){}
				}
			}
		}
	}//method

    	/*
	hexec (fileName, args)
	executes a program file with arguments
	*/
	public static void hexec(String fileName, String args, bool visible){
		Process theProcess = new Process();
		theProcess.StartInfo.FileName = fileName;
		theProcess.StartInfo.Arguments = args;
		if(!visible) theProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
		theProcess.Start();
	}//method

    	/*
	hexec_CL (processName, workingDir, fileName)
	executes a command line program and gets the results
	workingDir is path to parent process folder
	*/
	public static String[] hexec_CL(String processName, String workingDir, String fileName){
		Process theProcess = new Process();
		theProcess.EnableRaisingEvents=false;
		theProcess.StartInfo.WorkingDirectory=workingDir;
		theProcess.StartInfo.FileName = workingDir+fileName;
		theProcess.StartInfo.UseShellExecute = false;
		theProcess.StartInfo.RedirectStandardOutput = true;
		theProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
		theProcess.Start();
		//Get Output
	      	String outAll = theProcess.StandardOutput.ReadToEnd();
		if(outAll.StartsWith("\r\n")) outAll = outAll.Substring(2); //drop a leading line break
		String[] output = outAll.Split('\n');
	      	theProcess.WaitForExit();
	      	// The six second pause runs after the process has already exited, so every call takes
	      	// at least six seconds longer.
	      	pause(6, "sec"); //give the server 6 seconds to load
	      	// Kills every process named processName, not only the one started here.
	      	pkill(processName, false);
		return output;
	}//method

	public static String[] hexec_NFCL(String processName, String workingDir, String fileName, String content, bool cleanup){
		//Write new temp file to server (have to do this, no arguments option for this format)
		StreamWriter file = new StreamWriter(workingDir+fileName);
		String[] lines = Split(content, "\n");
		foreach(String line in lines){
			file.WriteLine(line);
		}
		file.Close(); //close file
		if(!OperatingSystem.IsWindows()) File.SetUnixFileMode(workingDir+fileName, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

		Process theProcess = new Process();
		theProcess.EnableRaisingEvents=false;
		theProcess.StartInfo.WorkingDirectory=workingDir;
		theProcess.StartInfo.FileName = workingDir+fileName;
		theProcess.StartInfo.UseShellExecute = false;
		theProcess.StartInfo.RedirectStandardOutput = true;
		theProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
		theProcess.Start();

		//Get Output
	      	String outAll = theProcess.StandardOutput.ReadToEnd();
		if(outAll.StartsWith("\r\n")) outAll = outAll.Substring(2); //drop a leading line break
		String[] output = outAll.Split('\n');
	      	theProcess.WaitForExit();
		if(cleanup){
		       	File.Delete(workingDir+fileName);
		}
		return output;
	}//method

	/*
	getThisIP
	*/
	public static String getThisIP(){
		// Takes the fourth line of the page; a reply with fewer than four lines, such as the
		// failure result from getHTML, gives an empty string.
		String[] page = getHTML("http://www.whatismyip.com/");
		if(page.Length < 4) return "";
		String pageR = page[3];
		// Takes the fifth space-separated token of that line, so the result depends on the exact
		// page layout.
		return(Split(pageR, " ")[4]);
	}//method
    }//class
}
