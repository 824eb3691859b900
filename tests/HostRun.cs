using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>Runs the host as a child process on typed commands, with its own save folder.</summary>
class HostRun
{
	public readonly string Output;
	/// <summary>What each look printed, with what came before it since the last look.</summary>
	public readonly string[] Looks;

	public HostRun(string commands, string scene = null, string saves = null)
	{
		ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
		if (scene != null)
			start.ArgumentList.Add(scene);
		start.Environment["XDG_DATA_HOME"] = saves ?? NewSaves();
		using Process host = Process.Start(start);
		host.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
		host.StandardInput.Close();
		Output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		Looks = Regex.Split(Output, @"(?<=quality level \d\n)");
	}

	public static string NewSaves() => Directory.CreateTempSubdirectory().FullName;

	public int Count(string text) => Regex.Matches(Output, Regex.Escape(text)).Count;

	/// <summary>The number a line of the given look starts with after the prefix, as in "text Score: Score: 1875".</summary>
	public int Number(int look, string prefix) => int.Parse(Regex.Match(Looks[look], Regex.Escape(prefix) + @"(-?\d+)").Groups[1].Value);

	public float Y(int look, string name) => float.Parse(Regex.Match(Looks[look], "(?:renderer|image) " + name + @" (?:\S+ )?at \S+ (\S+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
}
