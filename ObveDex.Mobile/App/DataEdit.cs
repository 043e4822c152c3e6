/*
 * Lets the user browse the job's points in a list and edit them one at a time. SurveyCollection
 * shows SurveyCollectionForm modally. The form fills its list from DataCenter.Points and copies
 * the selected point into four text boxes when a row is selected. On Save it parses the boxes,
 * builds a changed copy of the point and hands that copy to DataCenter.UpdatePoint. After each
 * save the list is rebuilt from the job, so it shows what the DataCenter holds, and the same row
 * is selected again.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Editing the job's data.
    /// </summary>
    public static class DataEdit
    {
        /// <summary>
        /// Shows the job's points; a chosen point's name and coordinate can be changed.
        /// </summary>
        public static void SurveyCollection(DataCenter dataCenter)
        {
            // The using block disposes the form once the modal dialog returns.
            using (SurveyCollectionForm form = new SurveyCollectionForm(dataCenter))
                form.ShowDialog();
        }

        private sealed class SurveyCollectionForm : BaseFormNextPrev
        {
            private readonly DataCenter m_DataCenter;
            private readonly ListView listView_Points;
            private readonly TextBox[] m_Fields = new TextBox[4];

            public SurveyCollectionForm(DataCenter dataCenter)
            {
                m_DataCenter = dataCenter;
                this.Text = dataCenter.JobName;
                this.PanelBottom = false;
                this.ButtonOKType = ButtonOKType.End;
                this.ButtonCancelType = ButtonCancelType.None;
                // The list fills the top 140 pixels. The column widths 54 + 3 × 58 add up to 228,
                // just under the list's 240-pixel width.
                this.listView_Points = new ListView() { Bounds = new Rectangle(0, 0, 240, 140), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
                foreach (string column in new[] { "Name", "N", "E", "Z" })
                    this.listView_Points.Columns.Add(column, column == "Name" ? 54 : 58);
                this.listView_Points.SelectedIndexChanged += (sender, e) => this.ShowPoint();
                this.panel_Top.Controls.Add(this.listView_Points);
                string[] titles = { "Name", "N", "E", "Z" };
                for (int i = 0; i < 4; i++)
                {
                    // i % 2 picks the column and i / 2 picks the row, which gives a 2 × 2 grid
                    // under the list. Name and N are on the first row, with labels at y 146, and E
                    // and Z are on the second row, at y 188. Each label sits 16 pixels above its
                    // box.
                    this.panel_Top.Controls.Add(new Label() { Text = titles[i], Bounds = new Rectangle(4 + (i % 2) * 118, 146 + (i / 2) * 42, 110, 16) });
                    m_Fields[i] = new TextBox() { Bounds = new Rectangle(4 + (i % 2) * 118, 162 + (i / 2) * 42, 110, 20) };
                    this.panel_Top.Controls.Add(m_Fields[i]);
                }
                this.button_First.Text = "Save";
                this.button_First.Click += (sender, e) => this.SavePoint();
                this.ShowPoints();
            }

            private void ShowPoints()
            {
                this.listView_Points.Items.Clear();
                foreach (SurveyCoordinate point in m_DataCenter.Points)
                {
                    this.listView_Points.Items.Add(new ListViewItem(new[]
                    {
                        point.PointName, point.Coordinate.N.ToString(), point.Coordinate.E.ToString(), point.Coordinate.Z.ToString(),
                    }) { Tag = point });
                }
            }

            private void ShowPoint()
            {
                if (this.listView_Points.SelectedItems.Count == 0)
                    return;
                // The Tag holds the point object set in ShowPoints, so no lookup by name is
                // needed.
                SurveyCoordinate point = (SurveyCoordinate)this.listView_Points.SelectedItems[0].Tag;
                m_Fields[0].Text = point.PointName;
                m_Fields[1].Text = point.Coordinate.N.ToString();
                m_Fields[2].Text = point.Coordinate.E.ToString();
                m_Fields[3].Text = point.Coordinate.Z.ToString();
            }

            private void SavePoint()
            {
                if (this.listView_Points.SelectedItems.Count == 0)
                    return;
                double[] values = new double[3];
                for (int i = 0; i < 3; i++)
                {
                    string text = m_Fields[i + 1].Text.Trim();
                    // Only Z (field 3) may be left empty, in which case it is stored as
                    // Distance.DataEmpty. An empty N or E fails the parse and stops the save.
                    if (i == 2 && text.Length == 0)
                        values[i] = Distance.DataEmpty;
                    else if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                    {
                        MesBox.Show("N and E must be numbers, and Z a number or empty.", MessageBoxIcon.Warning);
                        return;
                    }
                }
                // A copy is edited, so the point that the list item refers to is unchanged until
                // UpdatePoint takes the new one.
                SurveyCoordinate point = new SurveyCoordinate((SurveyCoordinate)this.listView_Points.SelectedItems[0].Tag);
                point.PointName = m_Fields[0].Text.Trim();
                point.Coordinate = new Coordinate(values[0], values[1], values[2]);
                m_DataCenter.UpdatePoint(point);
                // The index is read before ShowPoints runs, because ShowPoints clears the items
                // and with them the selection.
                int index = this.listView_Points.SelectedIndices[0];
                this.ShowPoints();
                this.listView_Points.Items[index].Selected = true;
            }
        }
    }
}
