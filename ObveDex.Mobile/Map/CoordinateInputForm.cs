using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Asks for a point: its name and its N, E and Z. N and E are needed, Z may be left empty;
    /// where <see cref="NameRequired"/>, so is the name. Where <see cref="AllowJobPoint"/>, the
    /// name of a job point with N and E left empty gives that job point.
    /// </summary>
    internal sealed class CoordinateInputForm : BaseFormNextPrev
    {
        private readonly DataCenter m_DataCenter;
        private readonly TextBoxString textBox_Name;
        private readonly TextBoxDistance textBox_N;
        private readonly TextBoxDistance textBox_E;
        private readonly TextBoxDistance textBox_Z;
        private readonly Label label_Message;

        internal CoordinateInputForm(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
            this.Text = "Input point";
            this.PanelButton = false;
            this.ButtonOKType = ButtonOKType.OK;
            this.ButtonCancelType = ButtonCancelType.Cancel;

            this.textBox_Name = new TextBoxString() { Name = "textBox_Name", TwoByte = StringType.Enable };
            this.textBox_N = new TextBoxDistance() { Name = "textBox_N", TextAlign = HorizontalAlignment.Right };
            this.textBox_E = new TextBoxDistance() { Name = "textBox_E", TextAlign = HorizontalAlignment.Right };
            this.textBox_Z = new TextBoxDistance() { Name = "textBox_Z", TextAlign = HorizontalAlignment.Right };
            this.AddRow("Name:", this.textBox_Name, 0);
            this.AddRow("N:", this.textBox_N, 1);
            this.AddRow("E:", this.textBox_E, 2);
            this.AddRow("Z:", this.textBox_Z, 3);

            this.label_Message = new Label() { Name = "label_Message", Dock = DockStyle.Fill };
            this.panel_Bottom.Controls.Add(this.label_Message);
            this.Message = "Type the point's name and coordinates.";

            this.ButtonOKClick += (sender, e) => this.Accept();
        }

        /// <summary>
        /// Whether a point must have a name.
        /// </summary>
        internal bool NameRequired { get; set; }

        /// <summary>
        /// Whether a job point's name alone gives that job point.
        /// </summary>
        internal bool AllowJobPoint { get; set; }

        internal string Message
        {
            get { return this.label_Message.Text; }
            set { this.label_Message.Text = value; }
        }

        /// <summary>
        /// The point typed (or the job point named), after OK.
        /// </summary>
        internal SurveyCoordinate Result { get; private set; }

        /// <summary>
        /// Whether the result is a job point already (named without coordinates).
        /// </summary>
        internal bool ResultIsJobPoint { get; private set; }

        /// <summary>
        /// Fills the boxes with a point.
        /// </summary>
        internal void SetPoint(SurveyCoordinate point)
        {
            this.textBox_Name.Text = point == null ? string.Empty : point.PointName;
            this.textBox_N.Text = point == null ? string.Empty : Metres(point.Coordinate.N);
            this.textBox_E.Text = point == null ? string.Empty : Metres(point.Coordinate.E);
            this.textBox_Z.Text = point == null ? string.Empty : Metres(point.Coordinate.Z);
        }

        /// <summary>
        /// A length in metres as the boxes take it; empty when unset.
        /// </summary>
        private static string Metres(Distance value)
        {
            return value.HasValue ? ((double)value).ToString("0.0##", CultureInfo.InvariantCulture) : string.Empty;
        }

        private void AddRow(string title, Control box, int row)
        {
            int top = 8 + row * 30;
            this.panel_Top.Controls.Add(new Label() { Text = title, Location = new Point(8, top + 3), Size = new Size(48, 20) });
            box.Location = new Point(60, top);
            box.Size = new Size(170, 22);
            this.panel_Top.Controls.Add(box);
        }

        /// <summary>
        /// Checks what was typed; when it is a point, closes with OK.
        /// </summary>
        private void Accept()
        {
            string name = this.textBox_Name.Text.Trim();
            bool noPlan = this.textBox_N.Text.Trim().Length == 0 && this.textBox_E.Text.Trim().Length == 0;
            if (this.AllowJobPoint && noPlan && name.Length > 0)
            {
                SurveyCoordinate jobPoint = m_DataCenter == null ? null : m_DataCenter.FindPoint(name);
                if (jobPoint == null)
                {
                    MesBox.Show("There is no point \"" + name + "\" in the job.", MessageBoxIcon.Warning);
                    return;
                }
                this.Result = new SurveyCoordinate(jobPoint);
                this.ResultIsJobPoint = true;
                this.CloseOK();
                return;
            }

            if (this.NameRequired && name.Length == 0)
            {
                MesBox.Show("Type the point's name.", MessageBoxIcon.Warning);
                return;
            }

            Distance n = this.textBox_N.Data;
            Distance e = this.textBox_E.Data;
            if (!n.HasValue || !e.HasValue)
            {
                MesBox.Show("Type N and E as numbers.", MessageBoxIcon.Warning);
                return;
            }

            Distance z = Distance.DataEmpty;
            if (this.textBox_Z.Text.Trim().Length > 0)
            {
                z = this.textBox_Z.Data;
                if (!z.HasValue)
                {
                    MesBox.Show("Type Z as a number, or leave it empty.", MessageBoxIcon.Warning);
                    return;
                }
            }

            SurveyCoordinate point = new SurveyCoordinate(new Coordinate(n, e, z));
            point.PointName = name;
            this.Result = point;
            this.ResultIsJobPoint = false;
            this.CloseOK();
        }
    }
}
