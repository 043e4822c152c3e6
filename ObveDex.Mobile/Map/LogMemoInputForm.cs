using System;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The page that asks for the memo that goes with a log record. It shows the results being
    /// recorded in a list, which the page that opened it fills when the page is loaded (its
    /// handler gets the list as the sender, emptied; or it copies its own list with
    /// <see cref="InitListView"/> and <see cref="AddList"/>), and a memo box that keeps the memos
    /// typed before in the job. Record raises <see cref="Recorded"/>, whose handler writes the log
    /// with <see cref="Memo"/>; then the page goes back to the page under it, unless
    /// <see cref="BlockClose_AfterRecorded"/> is set.
    /// </summary>
    public class LogMemoInputForm : BaseFormNextPrev
    {
        /// <summary>The registry key of the memos typed before.</summary>
        private const string MemoStackKey = "LogMemo";

        private readonly DataCenter m_DataCenter;
        private readonly EventHandler m_OnPageLoad;
        private readonly BaseListView listView;
        private readonly ComboBoxString comboBox_Memo;

        /// <param name="dataCenter">the job the record goes in</param>
        /// <param name="onPageLoad">fills the list when the page is loaded; the sender is the list</param>
        public LogMemoInputForm(DataCenter dataCenter, EventHandler onPageLoad)
        {
            m_DataCenter = dataCenter;
            m_OnPageLoad = onPageLoad;
            this.Text = "Record";
            this.PanelButton = false;
            this.ButtonOKType = ButtonOKType.Record;
            this.ButtonCancelType = ButtonCancelType.Prev;
            this.Memo = string.Empty;

            this.listView = new BaseListView() { Name = "listView", Dock = DockStyle.Fill };
            this.panel_Top.Controls.Add(this.listView);

            Label label_Memo = new Label() { Name = "label_Memo", Text = "Memo:", Location = new Point(4, 6), Size = new Size(44, 20) };
            this.comboBox_Memo = new ComboBoxString() { Name = "comboBox_Memo", Location = new Point(50, 3), Size = new Size(184, 22), JobDepend = true, TwoByte = StringType.Enable };
            this.panel_Bottom.Controls.Add(label_Memo);
            this.panel_Bottom.Controls.Add(this.comboBox_Memo);

            this.ButtonOKClick += (sender, e) => this.Event_ButtonRecord_Click();
        }

        /// <summary>
        /// Raised by Record; the sender is the page.
        /// </summary>
        public event EventHandler Recorded;

        /// <summary>
        /// The memo typed, as it was when Record was tapped.
        /// </summary>
        public string Memo { get; private set; }

        /// <summary>
        /// Whether the page stays after Record, for the handler to move on.
        /// </summary>
        public bool BlockClose_AfterRecorded { get; set; }

        /// <summary>
        /// Sets the page's list up with the columns of another list (emptying it).
        /// </summary>
        public void InitListView(BaseListView source)
        {
            this.listView.Items.Clear();
            this.listView.Columns.Clear();
            if (source == null)
            {
                return;
            }

            foreach (ColumnHeader column in source.Columns)
            {
                this.listView.Columns.Add(column.Text, column.Width, column.TextAlign);
            }
        }

        /// <summary>
        /// Adds the rows of another list to the page's list.
        /// </summary>
        public void AddList(BaseListView source)
        {
            if (source == null)
            {
                return;
            }

            foreach (ListViewItem item in source.Items)
            {
                string[] values = new string[item.SubItems.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = item.SubItems[i].Text;
                }
                this.listView.Items.Add(new ListViewItem(values));
            }
        }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            this.listView.Items.Clear();
            this.listView.Columns.Clear();
            this.comboBox_Memo.ReadStack(MemoStackKey, string.Empty);
            this.comboBox_Memo.Text = string.Empty;
            if (m_OnPageLoad != null)
            {
                m_OnPageLoad(this.listView, EventArgs.Empty);
            }
        }

        private void Event_ButtonRecord_Click()
        {
            try
            {
                this.Memo = this.comboBox_Memo.Text.Trim();
                if (this.Memo.Length > 0)
                {
                    this.comboBox_Memo.WriteStack();
                }

                EventHandler handler = this.Recorded;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }

                if (!this.BlockClose_AfterRecorded)
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
