/*
 * Tests the page flow of BaseFormPageManage across two pages: OK moves forward, and Cancel moves
 * back. OK on the last page ends the dialog with OK, while Cancel on the first page or
 * CloseAll(false) ends it with Cancel. Both pages are fields and are reused by every manager built
 * in one test, so their Loads counts add up across managers.
 */
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;
using Xunit;

namespace ObveDex.Tests.UIParts
{
    public class PageManageTests
    {
        private class Page : BaseFormNextPrev
        {
            /// <summary>
            /// Counts OnPageLoad calls, which shows when a page is loaded again.
            /// </summary>
            public int Loads;

            protected override void OnPageLoad()
            {
                base.OnPageLoad();
                Loads++;
            }
        }

        private readonly Page m_First = new Page();
        private readonly Page m_Second = new Page();

        private BaseFormPageManage Manager()
        {
            BaseFormPageManage manager = new BaseFormPageManage();
            manager.Add(m_First);
            manager.Add(m_Second);
            Assert.True(manager.MoveToTheStartPage(0));
            // There are only pages 0 and 1, so index 2 is refused.
            Assert.False(manager.MoveToTheStartPage(2));
            return manager;
        }

        [Fact]
        public void NextAndPrevMoveBetweenThePagesAndOKOnTheLastEndsWithOK()
        {
            DialogResult result = DialogResult.None;
            using (BaseFormPageManage manager = this.Manager())
            {
                // The steps follow the order in which the pages are expected to appear.
                Dialogs.Run(() => result = manager.ShowDialog(),
                    () => { Assert.True(m_First.Visible); Assert.Equal(0, m_First.Page); m_First.ButtonOK.PerformClick(); },
                    () => { Assert.True(m_Second.Visible); Assert.Equal(1, m_Second.Page); m_Second.ButtonCancel.PerformClick(); },
                    () => { Assert.False(m_Second.Visible); Assert.True(m_First.Visible); m_First.ButtonOK.PerformClick(); },
                    () => m_Second.ButtonOK.PerformClick());
            }
            Assert.Equal(DialogResult.OK, result);
            // Going back to the first page with Cancel did not load it again, so it stays at 1.
            Assert.Equal(1, m_First.Loads);
            Assert.Equal(2, m_Second.Loads);
        }

        [Fact]
        public void CancelOnTheFirstPageAndCloseAllFalseEndWithCancel()
        {
            DialogResult result = DialogResult.None;
            using (BaseFormPageManage manager = this.Manager())
                Dialogs.Run(() => result = manager.ShowDialog(), () => m_First.ButtonCancel.PerformClick());
            Assert.Equal(DialogResult.Cancel, result);

            using (BaseFormPageManage manager = this.Manager())
            {
                Dialogs.Run(() => result = manager.ShowDialog(),
                    () => m_First.MoveToThePage(m_Second),
                    () => { Assert.True(m_Second.Visible); m_Second.MoveToThePage(0); },
                    () => { Assert.False(m_Second.Visible); Assert.Equal(3, m_First.Loads); m_First.CloseAll(false); });
            }
            Assert.Equal(DialogResult.Cancel, result);
        }
    }
}
