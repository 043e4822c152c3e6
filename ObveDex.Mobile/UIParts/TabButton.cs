using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A row of tab buttons on a panel: the chosen one stands pressed and raises its ButtonClick.
    /// </summary>
    public class TabButton
    {
        public const string TabList = "List";
        public const string TabMap = "Map";

        private readonly Panel m_Panel;
        private readonly List<TabButtonItem> m_Items = new List<TabButtonItem>();
        private int m_SelectedIndex = -1;
        private Size m_Size;

        public TabButton(Panel panel)
        {
            m_Panel = panel;
        }

        public Point Location { get; set; }

        /// <summary>
        /// The tabs' area on the panel; unless set, a 60-wide tab each, as high as the panel.
        /// </summary>
        public Size Size
        {
            get { return m_Size.IsEmpty ? new Size(DPITool.GetWidth(60) * m_Items.Count, m_Panel.ClientSize.Height) : m_Size; }
            set { m_Size = value; }
        }

        /// <summary>
        /// The pressed tab; setting it raises that tab's ButtonClick.
        /// </summary>
        public int SelectedIndex
        {
            get { return m_SelectedIndex; }
            set
            {
                m_SelectedIndex = value;
                for (int i = 0; i < m_Items.Count; i++)
                    m_Items[i].Button.FlatStyle = i == value ? FlatStyle.Flat : FlatStyle.Standard;
                if (value >= 0 && value < m_Items.Count)
                    m_Items[value].OnButtonClick();
            }
        }

        public void Add(TabButtonItem item)
        {
            m_Items.Add(item);
            int index = m_Items.Count - 1;
            item.Button.Click += (sender, e) => this.SelectedIndex = index;
        }

        /// <summary>
        /// Lays the tabs out side by side on the panel, over its other buttons.
        /// </summary>
        public void InitialzePage()
        {
            int width = this.Size.Width / Math.Max(1, m_Items.Count);
            for (int i = 0; i < m_Items.Count; i++)
            {
                m_Items[i].Button.Bounds = new Rectangle(this.Location.X + i * width, this.Location.Y, width, this.Size.Height);
                m_Panel.Controls.Add(m_Items[i].Button);
                m_Items[i].Button.BringToFront();
            }
        }
    }

    /// <summary>
    /// One tab of a TabButton.
    /// </summary>
    public class TabButtonItem
    {
        public TabButtonItem()
        {
            this.Button = new BaseButton() { ImagePosition = ImagePosition.Left };
        }

        public event EventHandler ButtonClick;

        public Icon Icon
        {
            get { return this.Button.Icon; }
            set { this.Button.Icon = value; }
        }

        public string Text
        {
            get { return this.Button.Text; }
            set { this.Button.Text = value; }
        }

        internal BaseButton Button { get; private set; }

        internal void OnButtonClick()
        {
            if (this.ButtonClick != null)
                this.ButtonClick(this, EventArgs.Empty);
        }
    }
}
