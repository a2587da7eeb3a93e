// Stand-in for the UnityScript.Lang helpers that the scripts, converted from UnityScript, call: only
// those members.
using System.Collections;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) => ((IEnumerable)collection).GetEnumerator();

		// Writes a changed value-type element back to its collection; the scripts only walk Transforms,
		// which are references, so there is nothing to write back.
		public static void Update(IEnumerator enumerator, object current) { }
	}
}
