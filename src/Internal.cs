/*
 * Concatenates two state manager arrays into a new array, with all of objects first and then all
 * of addObjects.
 */
namespace DevExpress.Web.ASPxClasses.Internal {
	using System.Web.UI;

	public static class ViewStateUtils {
		public static IStateManager[] GetMergedStateManagedObjects(IStateManager[] objects, IStateManager[] addObjects) {
			// For inputs of length 1 and 2 the result has 3 slots, and addObjects starts at index
			// 1.
			IStateManager[] result = new IStateManager[objects.Length + addObjects.Length];
			objects.CopyTo(result, 0);
			addObjects.CopyTo(result, objects.Length);
			return result;
		}
	}
}
