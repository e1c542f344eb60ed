// Stand-in for TouchControlsKit's TCKInput, written for this project: nothing is drawn or touched;
// a control's axis answers what the host set for it with SetAxis (TCK has no such call), else 0.
using System.Collections.Generic;

namespace TouchControlsKit
{
	public enum AxisType { X, Y }

	public static class TCKInput
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName, AxisType axis)
		{
			float value;
			return axes.TryGetValue(axisName + "." + axis, out value) ? value : 0f;
		}

		public static void SetAxis(string axisName, AxisType axis, float value) { axes[axisName + "." + axis] = value; }

		internal static void Reset() { axes.Clear(); }
	}
}
