using System;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// A measuring page that surveys points one after another: the point name (ComboBox_Name,
    /// with its history) and the name proposed next (DefaultPointName), and the target height's
    /// history. The page records each point through the record flow (BasicMeasureRecordFlow and
    /// the save pages).
    /// </summary>
    public class BaseSurveyMeasureForm : BaseMeasureForm
    {
        private string m_DefaultPointName = string.Empty;

        public BaseSurveyMeasureForm()
        {
            this.comboBox_Name.Validated += (sender, e) => this.OnMessageTitleValidated();
        }

        /// <summary>
        /// The name of the point to measure.
        /// </summary>
        public PointNameComboBox ComboBox_Name
        {
            get { return this.comboBox_Name; }
        }

        /// <summary>
        /// The name proposed for the next point; the page shows it when it loads. Until one is
        /// proposed, it is the name the page shows when it first loads.
        /// </summary>
        public string DefaultPointName
        {
            get { return m_DefaultPointName; }
            set { m_DefaultPointName = value ?? string.Empty; }
        }

        /// <summary>
        /// Shows the target height of a recorded point and puts it on top of the heights' history.
        /// </summary>
        public void ComboBoxHT_StackTargetGet(Distance targetHeight)
        {
            if (!targetHeight.HasValue)
                return;
            this.comboBox_HT.Data = targetHeight;
            this.comboBox_HT.WriteStack();
        }

        /// <summary>
        /// Called when the point name has been entered; the message asks to measure it.
        /// </summary>
        protected virtual void OnMessageTitleValidated()
        {
            this.Message = BaseMeasure.MeasureMessage(this.comboBox_Name.Text);
        }

        protected override void OnPageLoad()
        {
            base.OnPageLoad();
            if (m_DefaultPointName.Length > 0)
                this.comboBox_Name.Text = m_DefaultPointName;
            else
                m_DefaultPointName = this.comboBox_Name.Text;
        }
    }
}
