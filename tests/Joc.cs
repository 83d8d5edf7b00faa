using System;
using System.IO;
using System.Linq;
using Xunit;

// The stand-in engine is one static world, so the plays run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays a play through the example, as `dotnet run --project example` does, and keeps its output.</summary>
static class Joc
{
	public static string Juga(string play)
	{
		var sortida = new StringWriter();
		var abans = Console.Out;
		Console.SetOut(sortida);
		try
		{
			Program.Run(new StringReader(play));
		}
		finally
		{
			Console.SetOut(abans);
		}
		Assert.DoesNotContain("[exception]", sortida.ToString());
		return sortida.ToString();
	}

	/// <summary>The last output line that starts with the text.</summary>
	public static string Linia(string sortida, string inici)
	{
		return sortida.Split('\n').Last(l => l.StartsWith(inici)).TrimEnd('\r');
	}
}
