// Stand-in for 2D Toolkit's sprites. The art is a blank placeholder: one sprite collection holds
// every name, and a name gets the next id the first time it is asked for.
using System.Collections.Generic;
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	internal static List<string> names = new List<string>();

	public int spriteId { get; set; }

	/// <summary>The name of the sprite that spriteId points at, which the example shows.</summary>
	public string spriteName { get { return spriteId < names.Count ? names[spriteId] : ""; } }

	public int GetSpriteIdByName(string name)
	{
		if (!names.Contains(name))
		{
			names.Add(name);
		}
		return names.IndexOf(name);
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}
