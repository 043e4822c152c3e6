/*
 * A details-view ListView that shows results as rows of text. Every AddList overload funnels into
 * the params object[] one, which turns each value into a cell. Angles and distances are formatted
 * by AppResources first. The vertical helpers write a coordinate as one row per axis.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// A list of results: a row each, a title and its value, or a coordinate's N, E and Z on rows of their own.
    /// </summary>
    public class BaseListView : ListView
    {
        public BaseListView()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        }

        public BaseListView(IContainer container)
            : this()
        {
            // Adding the list to the container lets the container dispose it along with its other
            // components.
            container.Add(this);
        }

        /// <summary>
        /// The width that the columns so far leave, for a last column that fills the list.
        /// </summary>
        public int ColumnsWidthMax
        {
            // For example, a client area 240 pixels wide with columns of 80 and 60 and a 16-pixel
            // scroll bar leaves 84.
            get { return this.ClientSize.Width - this.Columns.Cast<ColumnHeader>().Sum(x => x.Width) - SystemInformation.VerticalScrollBarWidth; }
        }

        public void AddColumns(string title, int width)
        {
            this.AddColumns(title, width, HorizontalAlignment.Left);
        }

        public void AddColumns(string title, int width, HorizontalAlignment alignment)
        {
            this.Columns.Add(title, width, alignment);
        }

        public void AddList(params object[] values)
        {
            // A null value becomes an empty cell, and anything else shows its ToString text.
            this.Items.Add(new ListViewItem(values.Select(x => x == null ? string.Empty : x.ToString()).ToArray()));
        }

        public void AddList(string title, string value)
        {
            // The explicit array routes the call to the params overload. Passing title and value
            // directly would pick this same overload again and never return.
            this.AddList(new object[] { title, value });
        }

        public void AddList(string title, Angle value)
        {
            this.AddList(title, AppResources.ToStringAngle(value));
        }

        public void AddList(string title, Distance value)
        {
            this.AddList(title, AppResources.ToString(value));
        }

        public void AddList(string title, double value)
        {
            // A plain number is shown as a Distance, with the same formatting.
            this.AddList(title, (Distance)value);
        }

        public void AddListVertical2D(Coordinate coord)
        {
            this.AddList("N", coord.N);
            this.AddList("E", coord.E);
        }

        public void AddListVertical2D(SurveyCoordinate coord)
        {
            this.AddListVertical2D(coord.Coordinate);
        }

        public void AddListVertical3D(Coordinate coord)
        {
            this.AddListVertical2D(coord);
            this.AddList("Z", coord.Z);
        }

        public void AddListVertical3D(SurveyCoordinate coord)
        {
            this.AddListVertical3D(coord.Coordinate);
        }
    }
}
