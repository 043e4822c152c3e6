/*
 * Holds the shared state of one remote survey session: the data center, the survey kind and route
 * type, the start and end coordinate entry fields, the raw instrument data, and the record lists
 * for radiation and continuance routes. The Station property derives the working station from
 * DataCenter.CurrentStation, so DataCenter must be set before Station, InitStation or Clear is
 * used. InitStation and Clear both copy that station's instrument coordinate and name into
 * StartCoordinate. Clear also empties all four lists, the raw data and EndCoordinate, and resets
 * MeasureOK.
 */
using System.Collections.Generic;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// リモート用データ領域クラス
    /// </summary>
    internal class RemoteData 
    {
        /// <summary>データ管理クラス</summary>
        private DataCenter m_DataCenter;

        /// <summary>標高値収集クラス</summary>
        private StationSetup m_StationSetup;

        /// <summary>リモート測量実行クラス</summary>
        private RemoteSurvey m_RemoteSurvey;

        /// <summary>放射路線系、延伸路線系</summary>
        private RemoteWay m_RemoteWay;

        /// <summary>局情報</summary>
        private Station m_Station;

        /// <summary>局情報</summary>
        private Station m_StationBackup;

        /// <summary>測定成立</summary>
        private bool m_MeasureOK;

        /// <summary>生データ領域</summary>
        private TSRawData m_TSRawData = new TSRawData();

        /// <summary>結果フォームオブジェクト</summary>
        private RemoteResultsForm m_ResultsForm;

        /// <summary>
		/// データ管理クラスプロパティ
		/// </summary>
        public DataCenter DataCenter
		{
            get { return m_DataCenter; }
            set { m_DataCenter = value; }
        }

        /// <summary>
		/// 標高値収集クラスプロパティ
		/// </summary>
        public StationSetup StationSetup
        {
            get { return m_StationSetup; }
            set { m_StationSetup = value; }
        }

        /// <summary>
        /// リモート測量実行クラスプロパティ
        /// </summary>
        public RemoteSurvey RemoteSurvey
        {
            get { return m_RemoteSurvey; }
            set { m_RemoteSurvey = value; }
        }

        /// <summary>
		/// 放射路線系、延伸路線系プロパティ
        /// </summary>
        public RemoteWay RemoteWay
        {
            get { return m_RemoteWay; }
            set { m_RemoteWay = value; }
        }

        /// <summary>
        /// 局情報プロパティ
		/// </summary>
        public Station Station
        {
            get
            {
                // DataCenter is dereferenced without a null check, so reading Station before
                // DataCenter is assigned throws.
                Station currentStation = this.DataCenter.CurrentStation;
                if(currentStation.SetupDone)
                {
                    Coordinate check = currentStation.InstrumentCoordinate;
                    // A set-up station with no elevation is not returned as is. A new Station is
                    // built from it with Z and instrument height forced to 0, so height work gets
                    // numbers instead of the empty marker; for example N=100, E=200, empty Z gives
                    // (100, 200, 0). This branch builds a fresh Station on every read, and
                    // currentStation is not changed.
                    if(check.Z == Distance.DataEmpty )
                    {
                        Station  newstation = new Station(currentStation);
                        newstation.SetInstrumentCoordinate(new Coordinate((double)currentStation.InstrumentCoordinate.N, (double)currentStation.InstrumentCoordinate.E, 0.0));
                        newstation.SetInstrumentHeight(0.0);
                        return newstation;  
                    }
                    else
                        return currentStation;
                }
                else
                {
                    // Without setup, the result is cached in m_Station on the first read.
                    // m_Station is assigned only here, so later reads keep returning it even if
                    // the DataCenter's current station changes.
                    if (this.m_Station == null)
                    {
                        // Keeps a copy of the current station as it was when the cache was first
                        // filled.
                        m_StationBackup = new Station();
                        m_StationBackup.Copy(currentStation);
                        // A purely not-set-up station is replaced by a local base at the origin:
                        // backsight 0, coordinate (0,0,0), height 0, with the same StationID and
                        // the instrument-point resource text as its name. Otherwise the
                        // DataCenter's own station object is cached by reference.
                        if (currentStation.IsPureNotSetupDone)
                        {
                            Station basestation = new Station();
                            basestation.SetBackSightAngle(0);
                            basestation.SetInstrumentCoordinate(new Coordinate(0,0,0));
                            basestation.SetInstrumentHeight(0);
                            basestation.StationID = currentStation.StationID;
                            basestation.SetInstrumentName(ObveDex.Mobile.App.Properties.Resources.View_InstPoint);
                            this.m_Station = new Station();
                            this.m_Station.Copy(basestation);
                        }
                        else
                            this.m_Station = currentStation;
                    }
                }
                // Reached only on the not-set-up path; set-up stations return above.
                return this.m_Station;
            }
        }

        /// <summary>
        /// 測定成立プロパティ
        /// </summary>
        public bool MeasureOK
        {
            get { return m_MeasureOK; }
            set { m_MeasureOK = value; }
        }

        /// <summary>
        /// 生データ領域プロパティ
        /// </summary>
        public TSRawData TSRawData
        {
            // Has no setter, so the instance created with this object is kept for its lifetime;
            // Clear empties it in place.
            get { return m_TSRawData; }
        }

        /// <summary>
        /// 結果フォームオブジェクトプロパティ
        /// </summary>
        public RemoteResultsForm ResultsForm
        {
            get { return m_ResultsForm; }
            set { m_ResultsForm = value; }
        }

        /// <summary>観測値クリアフラグ</summary>
        private bool m_clearOservedCoord = true;

        /// <summary>
		/// クリアプロパティ
        /// </summary>
        public bool ClearObservedCoord
        {
            get { return m_clearOservedCoord; }
            set { m_clearOservedCoord = value; }
        }

        /// <summary>延伸路線の観測値前情報</summary>
        private List<ConnectionData> m_ListData = new List<ConnectionData>();

        /// <summary>
        /// 延伸路線の観測値前情報
        /// </summary>
        internal List<ConnectionData> ListData
        {
            get { return m_ListData; }
            set { m_ListData = value; }
        }

        private List<PointData> m_ListPoint = new List<PointData>();
        internal List<PointData> ListPoint
        {
            get { return m_ListPoint; }
            set { m_ListPoint = value; }
        }

        /// <summary>始測点座標入力点欄</summary>
        private SurveyCoordinate m_startCoordinate = new SurveyCoordinate();

        /// <summary>
		/// 始測点座標入力点欄プロパティ
        /// </summary>
        public SurveyCoordinate StartCoordinate
        {
            get { return m_startCoordinate; }
            // Stores a new SurveyCoordinate built from value instead of keeping the caller's
            // reference.
            set { m_startCoordinate = new SurveyCoordinate(value); }
        }

        /// <summary>終測点座標入力点欄</summary>
        private SurveyCoordinate m_endCoordinate = new SurveyCoordinate();

        /// <summary>
		/// 終測点座標入力点欄プロパティ
        /// </summary>
        public SurveyCoordinate EndCoordinate
        {
            get { return m_endCoordinate; }
            // Like StartCoordinate, stores a new SurveyCoordinate built from value rather than the
            // passed reference.
            set { m_endCoordinate = new SurveyCoordinate(value); }
        }

        /// <summary>放射路線系で使用するリスト</summary>
        private List<ConnectionData> m_radiationRecordList = new List<ConnectionData>();

        /// <summary>
		/// 放射路線系で使用するリストプロパティ
        /// </summary>
        internal List<ConnectionData> RadiationRecordList
        {
            get { return m_radiationRecordList; }
            set { m_radiationRecordList = value; }
        }

        /// <summary>延伸路線系で使用するリスト</summary>
        private List<ConnectionData> m_continueRecordList = new List<ConnectionData>();

        /// <summary>
		/// 延伸路線系で使用するリストプロパティ
        /// </summary>
        internal List<ConnectionData> ContinueRecordList
        {
            get { return m_continueRecordList; }
            set { m_continueRecordList = value; }
        }

        /// <summary>
        /// 局情報初期化
        /// </summary>
        public void InitStation()
        {
            // Reading Station here may fill the m_Station cache on first use.
            this.StartCoordinate.Coordinate = this.Station.InstrumentCoordinate;
            this.StartCoordinate.PointName = this.Station.InstrumentName;
        }

        /// <summary>
		/// クリア処理
        /// </summary>
        public void Clear()
        {
            // Lists and raw data are emptied in place, so anyone holding these list references
            // sees them empty too.
            this.ListData.Clear();
            this.ListPoint.Clear();
            this.TSRawData.Empty();
            this.RadiationRecordList.Clear();
            this.ContinueRecordList.Clear();
            this.MeasureOK = false;
            
            // The start field is refilled from Station rather than blanked, while the end field
            // below is emptied.
            this.StartCoordinate.Coordinate = this.Station.InstrumentCoordinate;
            this.StartCoordinate.PointName = this.Station.InstrumentName;
            this.EndCoordinate.Empty();
        }
    }
}
