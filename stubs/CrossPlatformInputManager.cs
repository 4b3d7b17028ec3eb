// Stand-in for the Standard Assets cross-platform input: an on-screen button reads as pressed
// during the one frame after SetButtonDown, which is what touching it does.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        internal static HashSet<string> down = new HashSet<string>(), next = new HashSet<string>();
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static void SetButtonDown(string name) => next.Add(name);
    }
}
