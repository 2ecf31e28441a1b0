// Stands in for the Unity engine: Input. There is no keyboard here, so no key is ever pressed; the
// host delivers clicks through the UI instead.
namespace UnityEngine
{
	public static class Input
	{
		/// <summary>True in the frame the key was released; keys are never pressed here.</summary>
		public static bool GetKeyUp(KeyCode key)
		{
			return false;
		}
	}
}
