using System;
using ObveDex.Mobile.App;
using Control_Ex = ObveDex.Mobile.App.CoordinateControlEx;

namespace ObveDex.Mobile.CoordinateControlEx
{
    /// <summary>
    /// A page on which a point is recorded in the job (see
    /// <see cref="BasicMeasureSaveCoordDataForm"/>: the point's name and N, E and Z, which Record
    /// adds to the job, with the observation when there is one), which tells the name it was
    /// recorded under through its <see cref="CoordinateControlEx"/>.
    /// <para>
    /// The modules name such a page both <c>RecordSuperClass</c> (importing this namespace) and
    /// <c>CoordinateControlEx.RecordSuperClass</c>: record pages are made as the latter, which
    /// derives from this class.
    /// </para>
    /// </summary>
    public abstract class RecordSuperClass : BasicMeasureSaveCoordDataForm
    {
        private readonly Control_Ex m_Control;

        /// <summary>
        /// A record page that records through the control, in the control's job.
        /// </summary>
        protected RecordSuperClass(Control_Ex coordinateControlEx)
            : base(new SurveyBasicData(coordinateControlEx.DataCenter, null))
        {
            m_Control = coordinateControlEx;
            this.RecordClicked += (sender, e) => m_Control.SetRecordedPointName(this.PointName.Trim());
        }

        /// <summary>
        /// A record page in the job of the data, with a control of its own.
        /// </summary>
        protected RecordSuperClass(SurveyBasicData basicData)
            : this(new Control_Ex(basicData == null ? null : basicData.DataCenter))
        {
        }

        /// <summary>
        /// The control the point is recorded through: its RecordedPointName is the name the
        /// point was recorded under.
        /// </summary>
        public Control_Ex CoordinateControlEx
        {
            get { return m_Control; }
        }
    }
}
