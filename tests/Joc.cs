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
		var sortida = Captura(() => Program.Run(new StringReader(play)));
		Assert.DoesNotContain("[exception]", sortida);
		return sortida;
	}

	/// <summary>What the action prints.</summary>
	public static string Captura(Action accio)
	{
		var sortida = new StringWriter();
		var abans = Console.Out;
		Console.SetOut(sortida);
		try
		{
			accio();
		}
		finally
		{
			Console.SetOut(abans);
		}
		return sortida.ToString();
	}

	/// <summary>The object's [show] lines, in order.</summary>
	public static string[] Mostres(string sortida, string nom)
	{
		return sortida.Split('\n').Where(l => l.StartsWith("[show] " + nom + " ")).ToArray();
	}

	/// <summary>The [scene] lines, in order.</summary>
	public static string Escenes(string sortida)
	{
		return string.Join(" ", sortida.Split('\n').Where(l => l.StartsWith("[scene] ")).Select(l => l.Substring(8).Trim()));
	}
}
