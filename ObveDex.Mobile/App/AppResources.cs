/*
 * Hands out the program's icons and pictures by type. Icons are made once per IconType from a 32
 * by 32 blank bitmap and cached, so repeated calls for one type return the same Icon object. Each
 * picture request gets a new 160 by 100 bitmap.
 */
using System.Collections.Generic;
using System.Drawing;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// The program's shared resources: icons, pictures and strings.
    /// The program's art is not held here: every icon and picture is a blank placeholder of its size.
    /// </summary>
    public static partial class AppResources
    {
        private static readonly Dictionary<IconType, Icon> Icons = new Dictionary<IconType, Icon>();

        public static Icon LoadIcon(IconType type)
        {
            // The lock covers both the lookup and the insert, so two threads asking for a new type
            // at once still build only one Icon for it.
            lock (Icons)
            {
                Icon icon;
                if (!Icons.TryGetValue(type, out icon))
                {
                    // The bitmap is disposed once the Icon has been made from its handle.
                    using (Bitmap bitmap = new Bitmap(32, 32))
                    {
                        icon = Icon.FromHandle(bitmap.GetHicon());
                    }
                    Icons[type] = icon;
                }
                return icon;
            }
        }

        public static Image LoadBitMap(BitMapType type)
        {
            // type is not used here, and every call returns a new bitmap that only the caller
            // holds.
            return new Bitmap(160, 100);
        }
    }
}

namespace ObveDex.Mobile.UIParts
{
    /// <summary>
    /// Keys of the icon cache in LoadIcon.
    /// </summary>
    public enum IconType
    {
        ArrowLeftL, ArrowRightL, CacOffset, CacWidth, CadArc, CadCrossPoint, CadPoint, CadRedPoint, CogoArea,
        CogoCoord2Raw, CogoExchange, CogoIntersection, CogoIntersection2L, CogoIntersection4P,
        CogoIntersectionCC, CogoIntersectionCL, CogoIntersectionPT, CogoOffsetPoint, CogoRaw2Coord,
        Cogo_AsBuilt, Cogo_ListTab, Cogo_MapResult, Cogo_MapTab, CommonSightPoint, Delete, Excep, Instrument,
        Left, List, List_01, MENU_List, MENU_Map, Map, MapIcon, MapSelect_CenterPoint, Map_01, MinusFull,
        Mixed, MoveConnection, MoveSurfaceBase, PersonTime, PlusFull, Point, Ref, ReferencePoint, Remote,
        Remote1, Remote2, Right, Select, SlopePointStation, SurveySlope, TS, TableIcon, Tar_Prism,
        WindowCorner, YajiDot, YajirushiLU, listIconArrEle, mapIconArrEle
    }

    public enum BitMapType
    {
        CogoRoadOffset, CornerCurve3, CornerCurve4, CornerCutCurveLength, CornerCutCurveRadius,
        CornerCutLine3, CornerCutLine4, CornerCutLineLength, CornerCutLinePerpendicular,
        CornerCutLinePointDistance, StakeOutCornerCutCurve_3pt, StakeOutCornerCutCurve_4pt,
        StakeOutCornerCutLine_3pt, StakeOutCornerCutLine_4pt, 法せん付け1, 法せん付け2, 法せん付け3, 法せん付け7, 法せん付け8
    }
}
