// Stand-in for the ControlFreak2 touch-joystick asset: the host sets the axes that the on-screen
// stick would, and the scripts read them.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }
    }
}
