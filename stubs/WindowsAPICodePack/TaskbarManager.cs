// Stand-in for the Windows taskbar of the Windows API Code Pack (Windows itself), with only what
// TouchScreenSwitchUtility calls. There is no Windows taskbar here to mark.
using System.Drawing;

namespace Microsoft.WindowsAPICodePack.Taskbar
{
    public class TaskbarManager
    {
        private static readonly TaskbarManager instance = new TaskbarManager();

        public static TaskbarManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Sets the overlay icon on the program's taskbar button; null removes it.
        /// </summary>
        public void SetOverlayIcon(Icon icon, string accessibilityText)
        {
        }
    }
}
