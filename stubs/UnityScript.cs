// Stand-in for the runtime helpers that UnityScript-converted code calls: UnityScript.Lang's
// Array and UnityRuntimeServices, and Boo.Lang.Runtime's RuntimeServices. Dynamic calls and
// property access go through reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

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

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			var method = target.GetType().GetMethods().First(m => m.Name == name && m.GetParameters().Length == args.Length);
			var values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType)).ToArray();
			return method.Invoke(target, values);
		}

		public static object GetProperty(object target, string name)
		{
			var field = target.GetType().GetField(name);
			return field != null ? field.GetValue(target) : target.GetType().GetProperty(name).GetValue(target);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static double UnboxDouble(object value) { return Convert.ToDouble(value); }
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }

		/// <summary>Numeric operators on boxed numbers; the scripts only multiply.</summary>
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName != "op_Multiply")
			{
				throw new MissingMethodException(operatorName);
			}
			return Convert.ToDouble(lhs) * Convert.ToDouble(rhs);
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static void SetProperty(object target, string name, object value)
		{
			var field = target.GetType().GetField(name);
			if (field != null)
			{
				field.SetValue(target, Convert.ChangeType(value, field.FieldType));
			}
			else
			{
				var property = target.GetType().GetProperty(name);
				property.SetValue(target, Convert.ChangeType(value, property.PropertyType));
			}
		}
	}
}
