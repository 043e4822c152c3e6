using System;
using System.Windows.Forms;
using ObveDex.Mobile.App;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.TSMeasure
{
    using DataCenter = ObveDex.Mobile.App.DataCenter;

    /// <summary>
    /// Measures one point for a caller: OK copies the measurement into the caller's TSRawData and
    /// goes back; Cancel goes back without it. CheckStationSetupDone is asked before each
    /// measurement (false refuses it). The menu's "HA 0 set" makes the instrument's present
    /// direction the horizontal angle 0, which undoes the station's orientation: when
    /// CheckTSRawData answers that the caller holds observations the user confirms first, and
    /// DataHAReset lets the caller clear them.
    /// </summary>
    public class MeasureForm : BaseMeasureForm
    {
        private readonly TSRawData m_Target;
        private readonly MenuItem menuItem_HAReset;

        /// <param name="dataCenter">the job, whose current station the coordinate is worked out from</param>
        /// <param name="tsRawData">the caller's observation, which OK fills</param>
        public MeasureForm(DataCenter dataCenter, TSRawData tsRawData)
        {
            m_Target = tsRawData;
            this.Station = dataCenter.CurrentStation;
            this.comboBox_Name.Text = tsRawData.PointName;
            this.ViewControl.ControlOK.Enabled = false;
            this.TargetSetRecordWayVisible = false;
            this.Message = "Sight the point and measure.";
            this.ButtonOKClick += (sender, e) => this.Accept();
            this.ButtonCancelClick += (sender, e) => this.Cancel();
            this.menuItem_HAReset = new MenuItem("HA 0 set");
            this.menuItem_HAReset.Click += (sender, e) => this.ResetHorizontalAngle();
            this.BaseFormMenu.MenuItems.Add(0, this.menuItem_HAReset);
        }

        public delegate void DataHAResetDelegate();

        public delegate bool CheckStationSetupDoneDelegate();

        public delegate bool CheckTSRawDataDelegate();

        /// <summary>
        /// Raised after the horizontal angle has been set to 0.
        /// </summary>
        public event DataHAResetDelegate DataHAReset;

        /// <summary>
        /// Asked before a measurement: whether the station is set up.
        /// </summary>
        public event CheckStationSetupDoneDelegate CheckStationSetupDone;

        /// <summary>
        /// Asked before the horizontal angle is set to 0: whether the caller holds observations.
        /// </summary>
        public event CheckTSRawDataDelegate CheckTSRawData;

        protected override bool OnMeasureStart()
        {
            return this.CheckStationSetupDone == null || this.CheckStationSetupDone();
        }

        private void Accept()
        {
            try
            {
                if (this.IsMeasuring())
                    return;
                if (!this.TSRawData.SlopeDistance.HasValue)
                {
                    MesBox.Show("Measure the point first.", MessageBoxIcon.Exclamation);
                    return;
                }
                m_Target.Copy(this.TSRawData);
                this.Clear();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }

        private void Cancel()
        {
            if (this.IsMeasuring())
                return;
            this.Clear();
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ResetHorizontalAngle()
        {
            try
            {
                if (this.CheckTSRawData != null && this.CheckTSRawData()
                    && MesBox.Show("The points measured will be cleared. Set HA to 0?", MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                this.tsControl.SetHorizontalAngleZero();
                this.Clear();
                this.OnAngleChanged();
                this.DataHAReset?.Invoke();
            }
            catch (TSControlException ex)
            {
                this.OnMeasureFailed(ex.Message);
            }
            catch (Exception ex)
            {
                ExceptionMessage.Show(ex);
            }
        }
    }
}
