/*
 * Enumerations that choose the screen's edit mode, the remote survey kind (remote or height) and
 * the route type (radiation or continuance).
 */
using ObveDex.Mobile.UIParts;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// 画面上の列挙　ビューEditMode
    /// </summary>
    enum EditMode
    {
        /// <summary>新規</summary>
        New,
        /// <summary>編集</summary>
        Edit
    }

    public enum RemoteSurvey
    {
        RemoteSurvey,
        HeightSurvey
    }
    public enum RemoteWay
    {
        Radiation,
        Continuance
    }
}
