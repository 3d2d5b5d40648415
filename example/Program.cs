using System;
using System.Linq;
using System.Text.RegularExpressions;

// dotnet run --project example -- <ClassName> [text]
// Runs one of the library's Regex classes on the text (or on standard input) and prints each match
// with the named groups that took part in it.
string name = args.Length > 0 ? args[0] : "";
Type type = typeof(Renlerio.RegexLib.Common.RegGuid).Assembly.GetExportedTypes()
	.FirstOrDefault(t => t.Name == name && t.IsSubclassOf(typeof(Regex)));
if (type == null)
{
	Console.WriteLine($"unknown class \"{name}\": give the simple name of one of the library's Regex classes, such as RegGuid");
	return 1;
}
var regex = (Regex)Activator.CreateInstance(type);
string text = args.Length > 1 ? args[1] : Console.In.ReadToEnd();
string Show(string value) => value.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\t", "\\t");

MatchCollection matches = regex.Matches(text);
if (matches.Count == 0)
	Console.WriteLine("no match");
foreach (Match match in matches)
{
	Console.WriteLine($"match at {match.Index}: \"{Show(match.Value)}\"");
	foreach (string group in regex.GetGroupNames())
		if (group != "0" && match.Groups[group].Success)
			Console.WriteLine($"  {group} = \"{Show(match.Groups[group].Value)}\"");
}
return 0;
