/*
Example FILE DELIMITER
prints the pieces of each line of FILE split on DELIMITER, then this machine's public address
*/
using System;
using XUtility;

// Both arguments are required; a missing one throws IndexOutOfRangeException.
foreach(String line in Utility.getTEXT(args[0])){
	Utility.outputArray(Utility.Split(line, args[1]));
}
Console.WriteLine(Utility.getThisIP());
