// Stand-in for the runtime helpers that UnityScript-converted code calls: UnityScript.Lang's
// Array and UnityRuntimeServices.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items;

		public Array(params object[] values)
		{
			items = new List<object>(values);
		}

		public static implicit operator Array(System.Array values)
		{
			return new Array(values.Cast<object>().ToArray());
		}

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
				{
					items.Add(null);
				}
				items[index] = value;
			}
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object obj)
		{
			return ((IEnumerable)obj).GetEnumerator();
		}
	}
}

