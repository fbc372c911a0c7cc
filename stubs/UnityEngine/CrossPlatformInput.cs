// Stand-in for the Standard Assets' joystick input (UnityStandardAssets.CrossPlatformInput): each axis holds what the host's joystick last set, 0 before.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager {

		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}
}
