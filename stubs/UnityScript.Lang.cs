// Stand-in of the UnityScript language's growable Array (no registry serves UnityScript.Lang).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array() { }
		public Array(IEnumerable items)
		{
			foreach (var item in items)
				this.items.Add(item);
		}

		public void Push(object value) => items.Add(value);

		public object Pop()
		{
			var last = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return last;
		}

		// As in JavaScript, an empty array shifts out null.
		public object Shift()
		{
			if (items.Count == 0)
				return null;
			var first = items[0];
			items.RemoveAt(0);
			return first;
		}

		// A plain array of the element type holding the items.
		public System.Array ToBuiltin(Type elementType)
		{
			var result = System.Array.CreateInstance(elementType, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue(items[i], i);
			return result;
		}
	}
}
