/*
 * Reads and writes a Hashtable as a text file under Database.Root. Keys and values are
 * percent-escaped, so tabs or newlines inside them cannot break the line format. Each value's type
 * name is stored beside it so it can be converted back on load.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

public class FileUtils
{
	// A table is a text file: a line an entry, its key, the type of its value and the value, tab separated
	public static Hashtable LoadHashTableFromFile(string _TableName)
	{
		Hashtable __HashTable = new Hashtable();

		if (File.Exists(Database.Root + _TableName))
		{
			foreach (string __Line in File.ReadAllLines(Database.Root + _TableName))
			{
				string[] __Parts = __Line.Split('\t');
				// Lines without exactly three parts, such as an empty last line, are skipped.
				if (__Parts.Length == 3)
				{
					// An int 5 under MaxScore is read back from "MaxScore\tSystem.Int32\t5" as the
					// int 5.
					__HashTable[Uri.UnescapeDataString(__Parts[0])] = Convert.ChangeType(Uri.UnescapeDataString(__Parts[2]), Type.GetType(__Parts[1]), CultureInfo.InvariantCulture);
				}
			}
		}

		return __HashTable;
	}

	public static void SaveHashTableToFile(Hashtable _HashTable, string _TableName)
	{
		StringBuilder __Text = new StringBuilder();

		foreach (DictionaryEntry __Entry in _HashTable)
		{
			__Text.Append(Uri.EscapeDataString(__Entry.Key.ToString())).Append('\t');
			__Text.Append(__Entry.Value.GetType().FullName).Append('\t');
			__Text.Append(Uri.EscapeDataString(Convert.ToString(__Entry.Value, CultureInfo.InvariantCulture))).Append('\n');
		}

		File.WriteAllText(Database.Root + _TableName, __Text.ToString());
	}
}
