// Stand-ins for the outside services the game reports to: GameAnalytics (GA) and MiniJuegos, the
// game portal's achievements service. Each prints what it would send; neither sends anything.
using System;

public static class GA
{
	public static class API
	{
		public static class Design
		{
			public static void NewEvent(string eventName)
			{
				Console.WriteLine("[GA] " + eventName);
			}
		}
	}
}

public static class MiniJuegos
{
	public static void Inicializa(UnityEngine.GameObject obj, string id)
	{
		Console.WriteLine("[MiniJuegos] init " + id);
	}

	public static void Stat(string name, int value)
	{
		Console.WriteLine("[MiniJuegos] stat " + name + " " + value);
	}
}
