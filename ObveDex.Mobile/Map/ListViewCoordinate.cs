using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The job's points in a list: name, N, E and Z, in the order they were recorded. Typing in
    /// the Find box selects the first point whose name starts with what is typed. Shown as it
    /// is, it only shows the points (Back closes it); with <see cref="SelectMode"/> the user
    /// chooses a point and OK closes with it (<see cref="SurveyCoordinate"/>). With
    /// <see cref="MapButtonVisible"/> a Map button closes it with
    /// <see cref="DialogResult.Retry"/>, for the opener to show the map instead.
    /// </summary>
    public class ListViewCoordinate : BaseFormNextPrev
    {
        private readonly DataCenter m_DataCenter;
        private readonly TextBoxString textBox_Find;
        private readonly BaseListView listView;
        private readonly Label label_Selected;
        private readonly BaseButtonLap button_Map;
        private bool m_SelectMode;

        public ListViewCoordinate(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
            this.Text = "Points";
            this.PanelButton = false;

            Panel panel_Find = new Panel() { Name = "panel_Find", Dock = DockStyle.Top, Height = 28 };
            panel_Find.Controls.Add(new Label() { Text = "Find:", Location = new Point(4, 7), Size = new Size(36, 20) });
            this.textBox_Find = new TextBoxString() { Name = "textBox_Find", Location = new Point(42, 4), Size = new Size(192, 22), TwoByte = StringType.Enable };
            this.textBox_Find.TextChanged += (sender, e) => this.FindByName(this.textBox_Find.Text);
            panel_Find.Controls.Add(this.textBox_Find);

            this.listView = new BaseListView() { Name = "listView", Dock = DockStyle.Fill, HideSelection = false, MultiSelect = false };
            this.listView.AddColumns("Name", 60);
            this.listView.AddColumns("N", 56, HorizontalAlignment.Right);
            this.listView.AddColumns("E", 56, HorizontalAlignment.Right);
            this.listView.AddColumns("Z", 44, HorizontalAlignment.Right);
            this.listView.SelectedIndexChanged += (sender, e) => this.ShowSelected();
            this.listView.ItemActivate += (sender, e) =>
            {
                if (m_SelectMode)
                {
                    this.Accept();
                }
            };

            // Docked controls are laid out last added first: the Find row on top, the list below.
            this.panel_Top.Controls.Add(this.listView);
            this.panel_Top.Controls.Add(panel_Find);

            this.label_Selected = new Label() { Name = "label_Selected", Dock = DockStyle.Fill };
            this.panel_Bottom.Controls.Add(this.label_Selected);

            this.button_Map = new BaseButtonLap() { Name = "button_Map", Text = "Map", Size = new Size(76, 24), Location = new Point(82, 2), Visible = false };
            this.button_Map.Click += (sender, e) =>
            {
                this.DialogResult = DialogResult.Retry;
                this.Close();
            };
            this.panel_OKCancel.Controls.Add(this.button_Map);

            this.ButtonOKClick += (sender, e) => this.Accept();
            this.SelectMode = false;
            this.Fill();
        }

        /// <summary>
        /// Whether the user chooses a point (OK), or only looks at them (Back).
        /// </summary>
        internal bool SelectMode
        {
            get { return m_SelectMode; }
            set
            {
                m_SelectMode = value;
                this.ButtonOK.Visible = value;
                this.ButtonCancelType = value ? ButtonCancelType.Cancel : ButtonCancelType.Back;
                this.Text = value ? "Choose a point" : "Points";
                this.ShowSelected();
            }
        }

        /// <summary>
        /// Whether the list offers to choose on the map instead.
        /// </summary>
        internal bool MapButtonVisible
        {
            get { return this.button_Map.Visible; }
            set { this.button_Map.Visible = value; }
        }

        /// <summary>
        /// The point selected in the list (a copy); null when none is.
        /// </summary>
        internal SurveyCoordinate SurveyCoordinate
        {
            get
            {
                SurveyCoordinate point = this.SelectedPoint;
                return point == null ? null : new SurveyCoordinate(point);
            }
        }

        private SurveyCoordinate SelectedPoint
        {
            get
            {
                return this.listView.SelectedItems.Count == 0 ? null : (SurveyCoordinate)this.listView.SelectedItems[0].Tag;
            }
        }

        /// <summary>
        /// Selects the job point (the last of that name at that plan position, or of that name);
        /// false when it is not in the list.
        /// </summary>
        internal bool SelectPoint(SurveyCoordinate point)
        {
            if (point == null)
            {
                return false;
            }

            for (int i = this.listView.Items.Count - 1; i >= 0; i--)
            {
                SurveyCoordinate item = (SurveyCoordinate)this.listView.Items[i].Tag;
                if (item.PointName == point.PointName && (!point.IsExist2D() || item.Equals2D(point)))
                {
                    this.SelectIndex(i);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Selects the first point whose name starts with the text (case ignored); false when
        /// there is none.
        /// </summary>
        internal bool FindByName(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            for (int i = 0; i < this.listView.Items.Count; i++)
            {
                SurveyCoordinate item = (SurveyCoordinate)this.listView.Items[i].Tag;
                if (item.PointName.StartsWith(text, StringComparison.OrdinalIgnoreCase))
                {
                    this.SelectIndex(i);
                    return true;
                }
            }
            return false;
        }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            this.Fill();
        }

        /// <summary>
        /// Lists the job's points anew, keeping the point selected.
        /// </summary>
        private void Fill()
        {
            SurveyCoordinate selected = this.SelectedPoint;
            this.listView.BeginUpdate();
            this.listView.Items.Clear();
            if (m_DataCenter != null)
            {
                foreach (SurveyCoordinate point in m_DataCenter.Points)
                {
                    ListViewItem item = new ListViewItem(new string[]
                    {
                        point.PointName, Format(point.Coordinate.N), Format(point.Coordinate.E), Format(point.Coordinate.Z),
                    });
                    item.Tag = point;
                    this.listView.Items.Add(item);
                }
            }
            this.listView.EndUpdate();
            if (selected != null)
            {
                this.SelectPoint(selected);
            }
            this.ShowSelected();
        }

        /// <summary>
        /// Brings the list into view once it is shown (a selection made before then is kept).
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (this.listView.SelectedIndices.Count > 0)
            {
                this.listView.EnsureVisible(this.listView.SelectedIndices[0]);
            }
        }

        private static string Format(Distance value)
        {
            return value.HasValue ? ((double)value).ToString("0.000", CultureInfo.InvariantCulture) : string.Empty;
        }

        private void SelectIndex(int index)
        {
            this.listView.SelectedIndices.Clear();
            this.listView.Items[index].Selected = true;
            this.listView.Items[index].Focused = true;
            if (this.IsHandleCreated)
            {
                this.listView.EnsureVisible(index);
            }
        }

        private void ShowSelected()
        {
            SurveyCoordinate point = this.SelectedPoint;
            this.ButtonOK.Enabled = point != null;
            this.label_Selected.Text = point == null
                ? (m_SelectMode ? "Choose a point." : m_DataCenter == null ? string.Empty : m_DataCenter.Points.Count + " points")
                : point.PointName + Environment.NewLine + "N " + AppResources.ToString(point.Coordinate.N) + "  E " + AppResources.ToString(point.Coordinate.E)
                    + (point.Coordinate.Z.HasValue ? Environment.NewLine + "Z " + AppResources.ToString(point.Coordinate.Z) : string.Empty);
        }

        private void Accept()
        {
            if (m_SelectMode && this.SelectedPoint != null)
            {
                this.CloseOK();
            }
        }
    }
}
