using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObveDex.Mobile.AppUnit.Stakeout;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Communications;
using ObveDex.Mobile.StakeOut;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Helpers of the stakeout pages: the state of a point and its picture, the lists of the
    /// points to stake out, the check of a chosen point, and a point worked out from an observation.
    /// </summary>
    public static class StakeoutTools
    {
        /// <summary>
        /// Where the point stands: not measured, measured outside the tolerance, staked out, recorded.
        /// </summary>
        public static StakeoutState GetState(BaseStakeoutInfo info)
        {
            if (info == null || info.TsRawData == null)
                return StakeoutState.NotMeasured;
            if (!info.IsStakeoutFinished())
                return StakeoutState.OutOfTolerance;
            return info.Record ? StakeoutState.Recorded : StakeoutState.Finished;
        }

        /// <summary>
        /// The pictures of the states, in the order of <see cref="StakeoutState"/>, for a list's SmallImageList.
        /// </summary>
        public static ImageList GetImageList()
        {
            ImageList list = new ImageList() { ImageSize = new Size(16, 16) };
            foreach (StakeoutState state in new[] { StakeoutState.NotMeasured, StakeoutState.OutOfTolerance, StakeoutState.Finished, StakeoutState.Recorded })
            {
                list.Images.Add(AppResources.LoadIcon(GetIconType(state)));
            }
            return list;
        }

        /// <summary>
        /// The map's icon of the point for its state.
        /// </summary>
        public static IconType GetStakeoutIconType(BaseStakeoutInfo info)
        {
            return GetIconType(GetState(info));
        }

        /// <summary>
        /// Whether the point holds a stakeout that may be cleared: staked out and not recorded.
        /// </summary>
        public static bool CheckExitStakeoutFinished(BaseStakeoutInfo info)
        {
            return info != null && info.IsStakeoutFinished() && !info.Record;
        }

        /// <summary>
        /// Forgets the point's measurement, so that it is staked out again.
        /// </summary>
        public static void ClearMeasuredStakeoutPoint(BaseStakeoutInfo info)
        {
            if (info != null)
                info.ClearMeasurement();
        }

        /// <summary>
        /// Lists the points of job coordinates: name, N and E, and the state's picture.
        /// </summary>
        public static void SetListViewDetailDB2D(List<BaseStakeoutInfo> infoList, ListView listView)
        {
            PrepareList(listView, "N", "E");
            foreach (BaseStakeoutInfo info in infoList)
            {
                Coordinate c = info.StakeoutCoordinate.Coordinate;
                AddRow(listView, info, AppResources.ToString(c.N, 0.001, false), AppResources.ToString(c.E, 0.001, false));
            }
        }

        /// <summary>
        /// Lists the points of measured coordinates as the instrument sets them out: name, the
        /// horizontal angle to turn the instrument to and the horizontal distance from it.
        /// </summary>
        public static void SetListViewDetailSV2D(Station station, List<BaseStakeoutInfo> infoList, ListView listView)
        {
            PrepareList(listView, "HA", "HD");
            foreach (BaseStakeoutInfo info in infoList)
            {
                string ha = string.Empty;
                string hd = string.Empty;
                Coordinate target = info.StakeoutCoordinate.Coordinate;
                if (station != null && station.InstrumentCoordinate.IsExist2D() && target.IsExist2D())
                {
                    if (station.BackSightAngle.HasValue)
                        ha = AppResources.ToStringAngle(((Angle)(StakeoutDifference.Azimuth(station.InstrumentCoordinate, target) - station.BackSightAngle)).Normalization());
                    double dN = target.N - station.InstrumentCoordinate.N;
                    double dE = target.E - station.InstrumentCoordinate.E;
                    hd = AppResources.ToString(System.Math.Sqrt(dN * dN + dE * dE), 0.001, false);
                }
                AddRow(listView, info, ha, hd);
            }
        }

        /// <summary>
        /// The point worked out in plan from an observation from the station, named name; with no
        /// distance in the observation the point is left empty.
        /// </summary>
        public static void CalcMsrPoint2D(Station station, TSRawData tsRawData, string name, ref SurveyCoordinate coordinate)
        {
            if (coordinate == null)
                coordinate = new SurveyCoordinate();
            coordinate.Empty();
            coordinate.PointName = name;
            if (station == null || tsRawData == null || !tsRawData.SlopeDistance.HasValue || !tsRawData.VerticalAngle.HasValue
                || !tsRawData.HorizontalAngle.HasValue || !station.InstrumentCoordinate.IsExist2D())
            {
                return;
            }
            Coordinate c = station.GetTargetCoordinate(tsRawData);
            coordinate.Coordinate = new Coordinate(c.N, c.E, Distance.DataEmpty);
        }

        /// <summary>
        /// Whether a chosen point can be used: it has a position in plan, and is not where the
        /// instrument stands. When it cannot, the user is told.
        /// </summary>
        public static bool CheckSelectCoord(SurveyCoordinate coordinate, Station station)
        {
            if (coordinate == null || !coordinate.IsExist2D())
            {
                MesBox.Show("Choose a point with a coordinate.", MessageBoxIcon.Exclamation);
                return false;
            }
            if (station != null && station.SetupDone && station.InstrumentCoordinate.IsExist2D()
                && coordinate.Coordinate.Equals2D(station.InstrumentCoordinate))
            {
                MesBox.Show("The point " + coordinate.PointName + " is where the instrument stands.", MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        private static IconType GetIconType(StakeoutState state)
        {
            switch (state)
            {
                case StakeoutState.OutOfTolerance:
                    return IconType.CadCrossPoint;
                case StakeoutState.Finished:
                    return IconType.CommonSightPoint;
                case StakeoutState.Recorded:
                    return IconType.CadRedPoint;
                default:
                    return IconType.CadPoint;
            }
        }

        private static void PrepareList(ListView listView, string title2, string title3)
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            listView.Columns.Clear();
            listView.View = View.Details;
            listView.FullRowSelect = true;
            int width = System.Math.Max(listView.ClientSize.Width - 4, 120);
            listView.Columns.Add("Pt", width * 30 / 100);
            listView.Columns.Add(title2, width * 35 / 100, HorizontalAlignment.Right);
            listView.Columns.Add(title3, width * 35 / 100, HorizontalAlignment.Right);
            listView.EndUpdate();
        }

        private static void AddRow(ListView listView, BaseStakeoutInfo info, string value2, string value3)
        {
            ListViewItem item = new ListViewItem(new[] { info.StakeoutCoordinate.PointName, value2, value3 }, (int)GetState(info));
            listView.Items.Add(item);
        }
    }
}
