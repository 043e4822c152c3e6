using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Helpers for showing a saved view of the map again.
    /// </summary>
    public static class CadDrawTool
    {
        /// <summary>
        /// Shows a viewport saved from <see cref="CadControl.GetCurrentViewport"/>. When none
        /// was saved (null), the map is zoomed to its extent, or, with
        /// <paramref name="zoomExtentIfNone"/> false, left as it is.
        /// </summary>
        public static void ZoomWindowByViewPort(CadControl cadControl, Coordinate[] viewPort, bool zoomExtentIfNone = true)
        {
            if (viewPort != null)
            {
                cadControl.ZoomWindow(viewPort);
            }
            else if (zoomExtentIfNone)
            {
                cadControl.ZoomExtent();
            }
        }
    }
}
