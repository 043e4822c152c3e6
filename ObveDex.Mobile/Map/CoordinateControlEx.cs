using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Records a computed, measured or typed coordinate as a new point of the job, under the name
    /// the user gives, and tells that name (<see cref="RecordedPointName"/>).
    /// <list type="bullet">
    /// <item><see cref="InputCalcCoordinate_Page"/> shows the record page (a
    /// <see cref="RecordSuperClass"/>) over the caller's page: the point's name is asked, and
    /// Record adds the point to the job and raises the caller's handler, with this control as
    /// the sender.</item>
    /// <item>Record pages made for other callers (such as the stakeout's) tell the name through
    /// the control they were made with.</item>
    /// <item><see cref="InputManualCoordinate"/> asks for a point typed by hand.</item>
    /// </list>
    /// The record page goes back to the page under it after a record, unless
    /// <see cref="BlockClose_AfterRecorded"/> is set, when the caller's handler moves on itself.
    /// </summary>
    public class CoordinateControlEx
    {
        /// <summary>
        /// A page on which a point is recorded: see
        /// <see cref="ObveDex.Mobile.CoordinateControlEx.RecordSuperClass"/>, which the modules
        /// also name so. Record pages are made as this class, or a class derived from it.
        /// </summary>
        public class RecordSuperClass : global::ObveDex.Mobile.CoordinateControlEx.RecordSuperClass
        {
            /// <param name="coordinateControlEx">the control that records the point in its job</param>
            public RecordSuperClass(CoordinateControlEx coordinateControlEx)
                : base(coordinateControlEx)
            {
            }

            /// <param name="basicData">the job to record in</param>
            public RecordSuperClass(SurveyBasicData basicData)
                : base(basicData)
            {
            }
        }

        private RecordSuperClass m_CalcPage;
        private EventHandler m_CalcRecorded;

        public CoordinateControlEx(DataCenter dataCenter)
        {
            this.DataCenter = dataCenter;
            this.RecordedPointName = string.Empty;
        }

        /// <summary>
        /// The job points are recorded in.
        /// </summary>
        public DataCenter DataCenter { get; private set; }

        /// <summary>
        /// Whether a record page stays after a record, for the caller to move on.
        /// </summary>
        public bool BlockClose_AfterRecorded { get; set; }

        /// <summary>
        /// The name of the point recorded last; empty before any.
        /// </summary>
        public string RecordedPointName { get; private set; }

        /// <summary>
        /// Shows the record page for a computed point over <paramref name="page"/> (as a page of
        /// its page manager, else as a dialog), with the point's name (or the next free number
        /// when it has none); when the user records it, the point is added to the job and
        /// <paramref name="recorded"/> is raised with this control as the sender. Called again
        /// while the page is shown, the page shows the new point.
        /// </summary>
        public void InputCalcCoordinate_Page(BaseFormNextPrev page, ref SurveyCoordinate coord, EventHandler recorded)
        {
            m_CalcRecorded = recorded;
            if (m_CalcPage == null || m_CalcPage.IsDisposed)
            {
                m_CalcPage = new RecordSuperClass(this);
                m_CalcPage.Text = "Record point";
                m_CalcPage.PanelButton = false;
                m_CalcPage.ButtonCancelType = ButtonCancelType.Prev;
                m_CalcPage.RecordClicked += (sender, e) =>
                {
                    EventHandler handler = m_CalcRecorded;
                    if (handler != null)
                    {
                        handler(this, e);
                    }
                };
            }

            SurveyCoordinate point = coord ?? new SurveyCoordinate();
            string name = point.PointName.Trim().Length > 0 ? point.PointName : CoordinateControl.NextPointName(this.DataCenter);
            m_CalcPage.SetCoordinate(name, point.Coordinate);

            // A page that stays after a record is shown again (with what the handler gave it).
            m_CalcPage.PageRecNext = this.BlockClose_AfterRecorded ? m_CalcPage : null;
            if (m_CalcPage.Visible)
            {
                return;
            }

            if (page != null && page.PageManage != null)
            {
                page.MoveToThePage(m_CalcPage);
            }
            else
            {
                m_CalcPage.ShowDialog(page);
            }
        }

        /// <summary>
        /// Asks for a point typed by hand: its name (which <paramref name="record"/> needs) and
        /// its N, E and Z. OK adds it to the list, and, with <paramref name="record"/>, records it
        /// in the job.
        /// </summary>
        /// <returns>OK when a point was typed; Cancel when the user gave up</returns>
        public DialogResult InputManualCoordinate(List<SurveyCoordinate> coords, bool record)
        {
            using (CoordinateInputForm form = new CoordinateInputForm(this.DataCenter))
            {
                form.NameRequired = record;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    SurveyCoordinate point = form.Result;
                    if (record)
                    {
                        this.Record(point);
                    }
                    coords.Add(point);
                }
                return result;
            }
        }

        /// <summary>
        /// Adds the point to the job as a new point and keeps its name.
        /// </summary>
        internal int Record(SurveyCoordinate point)
        {
            int coordID = CoordinateControl.AddToDB_Coordinate(this.DataCenter, point);
            this.RecordedPointName = point.PointName;
            return coordID;
        }

        /// <summary>
        /// Keeps the name a record page recorded a point under.
        /// </summary>
        internal void SetRecordedPointName(string pointName)
        {
            this.RecordedPointName = pointName ?? string.Empty;
        }
    }
}
