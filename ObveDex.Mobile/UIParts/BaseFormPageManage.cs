using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// Shows a dialog's pages one over another. MoveToTheStartPage picks the first page; each page
    /// moves on with MoveToThePage and goes back with Close. Closing the first page ends the dialog
    /// with Cancel; CloseAll ends it with OK or Cancel.
    /// The manager's own window stays out of sight behind the pages.
    /// </summary>
    public class BaseFormPageManage : BaseFormNextPrev
    {
        private readonly List<BaseFormNextPrev> m_Pages = new List<BaseFormNextPrev>();
        private readonly List<BaseFormNextPrev> m_Shown = new List<BaseFormNextPrev>();
        private int m_StartPage = -1;
        private bool? m_CloseAllMode;
        private BaseFormNextPrev m_BackTo;
        private bool m_BackToReload;

        public int Count
        {
            get { return m_Pages.Count; }
        }

        public BaseFormNextPrev this[int page]
        {
            get { return m_Pages[page]; }
        }

        public int IndexOf(BaseFormNextPrev page)
        {
            return m_Pages.IndexOf(page);
        }

        /// <summary>
        /// Adds a page; a page is added once.
        /// </summary>
        public new void Add(BaseFormNextPrev page)
        {
            if (!m_Pages.Contains(page))
            {
                m_Pages.Add(page);
                page.PageManage = this;
            }
        }

        /// <summary>
        /// Picks the page that the dialog opens on.
        /// </summary>
        /// <returns>false when there is no such page</returns>
        public bool MoveToTheStartPage(int page)
        {
            if (page < 0 || page >= m_Pages.Count)
                return false;
            m_StartPage = page;
            return true;
        }

        internal bool IsTop(BaseFormNextPrev page)
        {
            return m_Shown.Count > 0 && m_Shown[m_Shown.Count - 1] == page;
        }

        internal void MoveTo(BaseFormNextPrev page, bool reload)
        {
            if (m_Shown.Contains(page))
            {
                if (page == m_Shown[m_Shown.Count - 1])
                {
                    if (reload)
                        page.PageLoad();
                    return;
                }
                m_BackTo = page;
                m_BackToReload = reload;
                m_Shown[m_Shown.Count - 1].Close();
            }
            else
            {
                this.Add(page);
                this.ShowPage(page);
            }
        }

        internal new void CloseAll(bool mode)
        {
            m_CloseAllMode = mode;
            if (m_Shown.Count > 0)
                m_Shown[m_Shown.Count - 1].Close();
        }

        public BaseFormPageManage()
        {
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(-10000, -10000);
            this.ShowInTaskbar = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BeginInvoke(new MethodInvoker(this.Run));
        }

        private void Run()
        {
            if (m_StartPage >= 0)
                this.ShowPage(m_Pages[m_StartPage]);
            this.DialogResult = m_CloseAllMode == true ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        private void ShowPage(BaseFormNextPrev page)
        {
            m_Shown.Add(page);
            page.PageLoad();
            page.ShowDialog();
            m_Shown.Remove(page);
            if (m_Shown.Count == 0)
                return;
            BaseFormNextPrev top = m_Shown[m_Shown.Count - 1];
            if (m_CloseAllMode != null || (m_BackTo != null && m_BackTo != top))
            {
                top.Close();
            }
            else if (m_BackTo == top)
            {
                m_BackTo = null;
                if (m_BackToReload)
                    top.PageLoad();
                else
                    top.PageDecrement();
            }
            else
            {
                top.PageDecrement();
            }
            if (m_CloseAllMode == null && (m_BackTo == null || m_BackTo == top))
                top.PageActivated();
        }
    }
}
