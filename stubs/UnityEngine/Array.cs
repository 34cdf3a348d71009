// Stand-in for UnityScript's dynamic array (UnityScript.Lang.Array): the members the scripts call.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items = new ArrayList();
		public void Push(object value) { items.Add(value); }
		public void Clear() { items.Clear(); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
