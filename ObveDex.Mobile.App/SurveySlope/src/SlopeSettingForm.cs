/*
 * Reads the slope survey's settings once when built, shows each on a row, and maps the chosen
 * indexes back to SlopeMeasurePrmIO values in Save.
 */
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The slope survey's settings dialog (SlopeMeasurePrmIO): the measure way, where the text
    /// added to new point names goes, that text, and whether coordinates are saved. OK keeps them.
    /// </summary>
    internal sealed class SlopeSettingForm : BaseFormNextPrev
    {
        private readonly SlopeMeasurePrmIO m_Prm = new SlopeMeasurePrmIO();
        private readonly ComboBox comboBox_Way;
        private readonly ComboBox comboBox_Position;
        private readonly TextBoxString textBox_AddString;
        private readonly CheckBox checkBox_SaveCoordinate;

        public SlopeSettingForm()
        {
            this.Text = Properties.Resources.TitleSurveySlope;
            this.PanelBottom = false;
            this.PanelButton = false;
            this.MenuItemEndVisible = false;
            // Read comes before the rows are built so each control starts from the saved value.
            m_Prm.Read();
            this.comboBox_Way = this.AddRow(0, "Measure way", new ComboBox() { Name = "comboBox_Way", DropDownStyle = ComboBoxStyle.DropDownList });
            this.comboBox_Way.Items.AddRange(new object[] { "Instrument to target", "M or W" });
            // Index 1 is MorW, and any other saved way shows as index 0, which Save turns back
            // into BetweenInstAndTarget.
            this.comboBox_Way.SelectedIndex = m_Prm.MsrWay == MeasureWay.MorW ? 1 : 0;
            this.comboBox_Position = this.AddRow(1, "Text added to point names goes", new ComboBox() { Name = "comboBox_Position", DropDownStyle = ComboBoxStyle.DropDownList });
            this.comboBox_Position.Items.AddRange(new object[] { "before the name", "after the name" });
            // Index 0 is Before and anything else is After, the same mapping Save uses.
            this.comboBox_Position.SelectedIndex = m_Prm.AddPosition == SlopeMeasurePrmIO.Position.Before ? 0 : 1;
            this.textBox_AddString = this.AddRow(2, "Text added", new TextBoxString() { Name = "textBox_AddString", TwoByte = StringType.OneByte, Text = m_Prm.AddString });
            this.checkBox_SaveCoordinate = new CheckBox() { Name = "checkBox_SaveCoordinate", Text = "Save coordinates", Bounds = new Rectangle(4, 150, 232, 22), Checked = m_Prm.SaveCoordinate };
            this.panel_Top.Controls.Add(this.checkBox_SaveCoordinate);
            // Save is the only path that writes the settings, and it is hooked to the form's own
            // OK event.
            this.ButtonOKClick += (sender, e) => this.Save();
        }

        private void Save()
        {
            m_Prm.MsrWay = this.comboBox_Way.SelectedIndex == 1 ? MeasureWay.MorW : MeasureWay.BetweenInstAndTarget;
            m_Prm.AddPosition = this.comboBox_Position.SelectedIndex == 0 ? SlopeMeasurePrmIO.Position.Before : SlopeMeasurePrmIO.Position.After;
            m_Prm.AddString = this.textBox_AddString.Text;
            m_Prm.SaveCoordinate = this.checkBox_SaveCoordinate.Checked;
            // Written before CloseOK so the values are already stored when the dialog closes as
            // OK.
            m_Prm.Write();
            this.CloseOK();
        }
    }
}
