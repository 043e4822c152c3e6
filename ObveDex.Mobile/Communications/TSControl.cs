using System;
using System.ComponentModel;
using System.Threading;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Communications
{
    /// <summary>
    /// The connection to the total station. While AngleUpdateEnabled it reads the instrument's
    /// angles every AngleUpdateInterval milliseconds into MeasureAngleData and raises AngleChanged
    /// when they change, on the SynchronizationObject's thread when one is set. A distance
    /// measurement runs between MeasureDistStart and MeasureDistEnd; each MeasureDistance in it
    /// takes one observation. Here the instrument is its stand-in (stubs/totalstation).
    /// </summary>
    public class TSControl : Component
    {
        /// <summary>
        /// The milliseconds between two angle readings.
        /// </summary>
        public const int AngleUpdateInterval = 500;

        private readonly object m_TimerLock = new object();
        private System.Threading.Timer m_Timer;
        private bool m_AngleUpdateEnabled;
        private volatile bool m_Polling;
        // The instrument's horizontal angle 0, which every connection to it shares.
        private static Angle s_HorizontalOffset = 0.0;

        public TSControl()
        {
            this.MeasureAngleData = new TSAngleData();
            this.MeasureDistStatus = new MeasureDistanceStatus();
        }

        public TSControl(IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Whether distance is being measured.
        /// </summary>
        public enum MeasuringType
        {
            Stop,
            Measuring,
        }

        /// <summary>
        /// Raised when the angles read change while AngleUpdateEnabled.
        /// </summary>
        public event EventHandler AngleChanged;

        /// <summary>
        /// The object (a form) on whose thread AngleChanged is raised; null raises it on the
        /// timer's thread.
        /// </summary>
        public ISynchronizeInvoke SynchronizationObject { get; set; }

        /// <summary>
        /// The angles read last.
        /// </summary>
        public TSAngleData MeasureAngleData { get; private set; }

        /// <summary>
        /// The state of the distance measurement.
        /// </summary>
        public MeasureDistanceStatus MeasureDistStatus { get; private set; }

        /// <summary>
        /// True from MeasureDistStart to MeasureDistEnd: a measurement is started and not ended.
        /// </summary>
        public bool MeasureDistStartStatus { get; private set; }

        /// <summary>
        /// Starts and stops the reading of the angles.
        /// </summary>
        public bool AngleUpdateEnabled
        {
            get { return m_AngleUpdateEnabled; }
            set
            {
                lock (m_TimerLock)
                {
                    m_AngleUpdateEnabled = value;
                    if (value && m_Timer == null)
                    {
                        m_Polling = false;
                        m_Timer = new System.Threading.Timer(this.OnTimer, null, 0, AngleUpdateInterval);
                    }
                    else if (!value && m_Timer != null)
                    {
                        m_Timer.Dispose();
                        m_Timer = null;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the instrument's angles now into MeasureAngleData.
        /// </summary>
        /// <returns>true when they changed; false when they did not or there is no reading</returns>
        public bool ReadAngle()
        {
            TotalStationStandIn.Observation observation;
            bool read;
            try
            {
                read = TotalStationStandIn.ReadAngles(out observation);
            }
            catch (TSControlException)
            {
                return false;
            }
            if (!read)
                return false;
            Angle ha = this.ToHorizontalAngle(observation.HorizontalDegree);
            Angle va = ToRadian(observation.VerticalDegree);
            if (this.MeasureAngleData.HA == ha && this.MeasureAngleData.VA == va)
                return false;
            this.MeasureAngleData.HA = ha;
            this.MeasureAngleData.VA = va;
            return true;
        }

        /// <summary>
        /// Makes the direction the instrument points to now the horizontal angle 0.
        /// </summary>
        public void SetHorizontalAngleZero()
        {
            TotalStationStandIn.Observation observation;
            if (!TotalStationStandIn.ReadAngles(out observation))
                throw new TSControlException("No angle reading from the instrument.");
            s_HorizontalOffset = ToRadian(observation.HorizontalDegree);
            this.MeasureAngleData.HA = 0.0;
            this.MeasureAngleData.VA = ToRadian(observation.VerticalDegree);
        }

        /// <summary>
        /// Starts a distance measurement.
        /// </summary>
        public void MeasureDistStart()
        {
            this.MeasureDistStartStatus = true;
            this.MeasureDistStatus.Measuring = MeasuringType.Measuring;
            this.MeasureDistStatus.ErrorMessage = string.Empty;
        }

        /// <summary>
        /// Measures the distance to the target once, with its angles.
        /// </summary>
        /// <exception cref="TSControlException">The instrument gave no observation.</exception>
        public TSRawData MeasureDistance()
        {
            if (!this.MeasureDistStartStatus)
                throw new InvalidOperationException("MeasureDistance outside MeasureDistStart and MeasureDistEnd.");
            try
            {
                TotalStationStandIn.Observation observation = TotalStationStandIn.MeasureDistance();
                TSRawData rawData = new TSRawData();
                rawData.HorizontalAngle = this.ToHorizontalAngle(observation.HorizontalDegree);
                rawData.VerticalAngle = ToRadian(observation.VerticalDegree);
                rawData.SlopeDistance = observation.SlopeDistance;
                this.MeasureAngleData.HA = rawData.HorizontalAngle;
                this.MeasureAngleData.VA = rawData.VerticalAngle;
                this.MeasureDistStatus.Count++;
                return rawData;
            }
            catch (TSControlException ex)
            {
                this.MeasureDistStatus.ErrorMessage = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// Ends the distance measurement.
        /// </summary>
        public void MeasureDistEnd()
        {
            this.MeasureDistStatus.Measuring = MeasuringType.Stop;
            this.MeasureDistStartStatus = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                this.AngleUpdateEnabled = false;
            base.Dispose(disposing);
        }

        private Angle ToHorizontalAngle(double degree)
        {
            return ((Angle)(ToRadian(degree) - s_HorizontalOffset)).Normalization();
        }

        private static Angle ToRadian(double degree)
        {
            return degree * Math.PI / 180.0;
        }

        private void OnTimer(object state)
        {
            // One reading at a time: a tick that comes while the last one is still being handed
            // over is skipped.
            if (m_Polling)
                return;
            m_Polling = true;
            try
            {
                ISynchronizeInvoke sync = this.SynchronizationObject;
                if (sync != null && sync.InvokeRequired)
                    sync.BeginInvoke(new MethodInvokerCallback(this.Poll), null);
                else
                    this.Poll();
            }
            catch (InvalidOperationException)
            {
                // The form has no window (yet, or any more): no reading this tick.
                m_Polling = false;
            }
        }

        private delegate void MethodInvokerCallback();

        private void Poll()
        {
            try
            {
                if (m_AngleUpdateEnabled && !this.MeasureDistStartStatus && this.ReadAngle())
                    this.AngleChanged?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                m_Polling = false;
            }
        }
    }

    /// <summary>
    /// The instrument's angles: horizontal (HA) and zenith (VA), in radians.
    /// </summary>
    public class TSAngleData
    {
        public TSAngleData()
        {
            this.HA = Angle.DataEmpty;
            this.VA = Angle.DataEmpty;
        }

        public Angle HA { get; internal set; }

        public Angle VA { get; internal set; }
    }

    /// <summary>
    /// The state of a distance measurement: whether it runs, how many observations it took, and
    /// the instrument's last error.
    /// </summary>
    public class MeasureDistanceStatus
    {
        public MeasureDistanceStatus()
        {
            this.Measuring = TSControl.MeasuringType.Stop;
            this.ErrorMessage = string.Empty;
        }

        public TSControl.MeasuringType Measuring { get; internal set; }

        public int Count { get; internal set; }

        public string ErrorMessage { get; internal set; }
    }

    /// <summary>
    /// The instrument failed to answer.
    /// </summary>
    public class TSControlException : Exception
    {
        public TSControlException(string message)
            : base(message)
        {
        }
    }
}
