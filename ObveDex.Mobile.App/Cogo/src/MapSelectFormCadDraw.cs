/*
 * Draws helper graphics on the map while the user picks a point for a coordinate calculation. Each
 * Draw call takes the picked coordinate and the CAD canvas from the event, clears and recreates a
 * layer named for the calculation type, and then draws the points, lines or circles for that type.
 * The point numbered nPoint is replaced by the picked coordinate, and the others come from the
 * stored data. The entities that were drawn are kept in fields so the next draw can remove them,
 * and DeleteLayer removes the whole layer when picking ends.
 */
using System;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common.Calculation;
using ObveDex.Mobile.UIParts;
namespace ObveDex.Mobile.App
{
    /// <summary>
    ///  地図選択での補助表示
    /// </summary>
    internal class MapSelectFormCadDraw
    {
        /// <summary>
        /// Set on every Draw from the event, so it is null until the first Draw call.
        /// </summary>
        private CadDraw m_CadDraw = null;
        private SurveyCoordinate m_SelectPnt;
        private CogoData m_Data;

        // 表示保持用
        private CadLineEntity m_LineEntity1 = null;
        private CadLineEntity m_LineEntity2 = null;
        private CadCircleEntity m_CircleEntity1 = null;
        private CadCircleEntity m_CircleEntity2 = null;

        /// <summary>
        /// Stores the data object, whose CogoType chooses both the drawing routine and the layer
        /// name on each call.
        /// </summary>
        public MapSelectFormCadDraw(CogoData data)
        {
            m_Data = data;
        }

        /// <summary>
        /// nPoint is the index of the point being picked. For example, nPoint 3 in line-circle mode
        /// puts the picked point in place of CoordC1, and a value that matches no index draws only
        /// stored data.
        /// </summary>
        internal void Draw(MapSelectFormEventArgs e, int nPoint)
        {
            m_SelectPnt = e.svyCoord;
            m_CadDraw = e.cadDraw;

            String strLayer = GetLayerName();
            // The layer is deleted and recreated so nothing left from an earlier pick stays on
            // screen.
            m_CadDraw.DeleteLayer(strLayer);
            m_CadDraw.CreateLayer(strLayer);
            
            switch (m_Data.CogoType)
            {                
                case CogoType.CrossPoint_LineLine:
                    Draw_LineLine(nPoint);
                    break;
                case CogoType.CrossPoint_LineCircle:
                    Draw_LineCircle(nPoint);
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    Draw_CircleCircle(nPoint);
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    Draw_Perpendicurars(nPoint);
                    break;
                case CogoType.Offset:
                    // Offset uses the same drawing as the perpendicular mode, but on its own layer
                    // named "Offset".
                    Draw_Perpendicurars(nPoint);
                    break;
                case CogoType.AngleDistance_Angle:
                    Draw_AngleDistance_Angle(nPoint);
                    break;
                case CogoType.AngleDistance_Coord:
                    Draw_AngleDistance_Distance(nPoint);
                    break;
                default:
                    // Any CogoType not listed here draws two lines, P1–P2 and P3–P4.
                    Draw_4Point(nPoint);
                    break;
            }
        }
        
        // ４点入力
        private void Draw_4Point(int nPoint)
        {
            Coordinate c1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate c2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate c3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;
            Coordinate c4 = (nPoint == 4) ? m_SelectPnt.Coordinate : m_Data.CoordP4.Coordinate;
            DrawPoint(c1);
            DrawPoint(c2);
            DrawPoint(c3);
            DrawPoint(c4);
            m_LineEntity1 = DrawLine(c1,c2,m_LineEntity1);
            m_LineEntity2 = DrawLine(c3,c4,m_LineEntity2);        
        }

        // 直線と直線
        private void Draw_LineLine(int nPoint)
        {
            Coordinate c1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate c2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate c3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;
            Coordinate c4 = (nPoint == 4) ? m_SelectPnt.Coordinate : m_Data.CoordP4.Coordinate;
            Angle ang2 = m_Data.AngleP2;
            Angle ang4 = m_Data.AngleP4;
            DrawPoint(c1);
            // When the first line is given by an angle rather than a second coordinate, P2 is not
            // drawn, and the line through P1 uses AngleP2.
            if (m_Data.CogoWay1 == CogoWay.Coordinate) DrawPoint(c2);
            DrawPoint(c3);
            if (m_Data.CogoWay2 == CogoWay.Coordinate) DrawPoint(c4);
            m_LineEntity1 = (m_Data.CogoWay1 == CogoWay.Coordinate) ? DrawLine(c1, c2, m_LineEntity1) : DrawLine(c1, ang2, m_LineEntity1);
            m_LineEntity2 = (m_Data.CogoWay2 == CogoWay.Coordinate) ? DrawLine(c3, c4, m_LineEntity2) : DrawLine(c3, ang4, m_LineEntity2);
        }

        // 直線と円
        private void Draw_LineCircle(int nPoint)
        {
            Coordinate c1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate c2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate c3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordC1.Coordinate;
            Angle ang2 = m_Data.AngleP2;
            Distance rad1 = m_Data.Radius1;
            DrawPoint(c1);
            if (m_Data.CogoWay1 == CogoWay.Coordinate) DrawPoint(c2);
            DrawPoint(c3);
            m_LineEntity1 = (m_Data.CogoWay1 == CogoWay.Coordinate) ? DrawLine(c1, c2, m_LineEntity1) : DrawLine(c1, ang2, m_LineEntity1);
            m_CircleEntity1 = DrawCircle(c3, rad1, m_CircleEntity1);
        }
        // 円と円
        private void Draw_CircleCircle(int nPoint)
        {
            Coordinate c1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordC1.Coordinate;
            Coordinate c2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordC2.Coordinate;
            Distance rad1 = m_Data.Radius1;
            Distance rad2 = m_Data.Radius2;
            DrawPoint(c1);
            DrawPoint(c2);
            m_CircleEntity1 = DrawCircle(c1, rad1, m_CircleEntity1);
            m_CircleEntity2 = DrawCircle(c2, rad2, m_CircleEntity2);
        }

        // 垂線
        private void Draw_Perpendicurars(int nPoint)
        {
            Coordinate c1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate c2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate c3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;
            Angle ang2 = m_Data.AngleP2;
            DrawPoint(c1);
            if (m_Data.CogoWay1 == CogoWay.Coordinate) DrawPoint(c2);
            DrawPoint(c3);
            m_LineEntity1 = (m_Data.CogoWay1 == CogoWay.Coordinate) ? DrawLine(c1, c2, m_LineEntity1) : DrawLine(c1, ang2, m_LineEntity1);
            // Stays null when P1 or the angle is missing, and then no perpendicular is drawn.
            if (m_LineEntity1 != null)
            {
                Angle angle = ObveDex.Mobile.Common.Calculation.BasicCalc2D.CalcDirAngByCoord(m_LineEntity1.LocationStart, m_LineEntity1.LocationEnd);
                // Adding π/2 to the azimuth of the first line gives the direction of the
                // perpendicular through P3.
                m_LineEntity2 = DrawLine(c3, angle + (Angle)(Math.PI / 2), m_LineEntity2);
            }
        }

        // AngleDeistance Angle
        private void Draw_AngleDistance_Angle(int nPoint)
        {
            Coordinate c1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate c2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            Coordinate c3 = (nPoint == 3) ? m_SelectPnt.Coordinate : m_Data.CoordP3.Coordinate;
            DrawPoint(c1);
            DrawPoint(c2);
            // The third point and the second line from P1 are drawn only in dHA mode.
            if (m_Data.AngleWay == AngleWay.dHA) DrawPoint(c3);
            m_LineEntity1 =  DrawLine(c1, c2, m_LineEntity1);
            if (m_Data.AngleWay == AngleWay.dHA) m_LineEntity2 = DrawLine(c1, c3, m_LineEntity2);
        }

        // AngleDeistance Distance
        private void Draw_AngleDistance_Distance(int nPoint)
        {
            Coordinate c1 = (nPoint == 1) ? m_SelectPnt.Coordinate : m_Data.CoordP1.Coordinate;
            Coordinate c2 = (nPoint == 2) ? m_SelectPnt.Coordinate : m_Data.CoordP2.Coordinate;
            DrawPoint(c1);
            if (m_Data.AngleWay == AngleWay.dHA) DrawPoint(c2);
            // Without dHA only P1 is drawn, and no line.
            if (m_Data.AngleWay == AngleWay.dHA) m_LineEntity1 = DrawLine(c1, c2, m_LineEntity1);
        }

        private void DrawPoint(Coordinate coord)
        {
            // Coordinates that lack a 2D position are skipped, so unset inputs draw nothing.
            if (coord.IsExist2D())
            {
                m_CadDraw.DrawIcon(IconType.Point, coord);
            }
        }

        private CadLineEntity DrawLine(Coordinate coord1,Coordinate coord2, CadLineEntity PrevLineEntity)
        {
            CadLineEntity LineEntity = null;
            // If either end is missing, the previous line is left in place and null is returned,
            // so the caller's field loses its handle to it.
            if (coord1.IsExist2D() && coord2.IsExist2D())
            {
                // 前の線のため　もし前に線が存在した場合は消す
                if (PrevLineEntity != null && PrevLineEntity.Layer == GetLayerName())
                {
                    m_CadDraw.DeleteLine(PrevLineEntity);
                }
                LineEntity = m_CadDraw.DrawLine(coord1, coord2);
            }
            return LineEntity;
        }


        private CadLineEntity DrawLine(Coordinate coord, Angle angle, CadLineEntity PrevLineEntity)
        {
            // A missing coordinate or angle returns null without touching the previous line.
            if (!coord.IsExist2D() || ! angle.HasValue) return null;

            // c[0] and c[1] are taken as opposite corners of the view, and p[0]..p[3] below are
            // all four corner combinations of their N and E values.
            Coordinate[] c = m_CadDraw.GetCurrentViewport();
            // 方位角指定の場合は見えている画面の対角の距離が０.０１以下の場合は描画できないので　処理しない
            if (c[0].CalcHorizontalDistance(c[1])< 0.01) return null;

            //画像の範囲を取る
            Coordinate[] p = new Coordinate[4];
            p[0] = new Coordinate(c[0].N, c[0].E, Distance.DataEmpty);
            p[1] = new Coordinate(c[1].N, c[0].E, Distance.DataEmpty);
            p[2] = new Coordinate(c[0].N, c[1].E, Distance.DataEmpty);
            p[3] = new Coordinate(c[1].N, c[1].E, Distance.DataEmpty);
      
            // 画面の四隅の座標の内　交点が二つできるよう直線を作る
           
            Line2D line1 = null;
            Line2D line2 = null;

            // Within π/4 of 0 or π (in any turn) the line is mainly north–south, so it is cut
            // against the two edges of constant N (p0–p2 and p1–p3). Otherwise it is cut against
            // the edges of constant E. This keeps the cut lines from running nearly parallel to
            // the direction line.
            if (Math.Abs(Math.Cos(angle)) > Math.Cos(Math.PI / 4))
            {
                line1 = new Line2D(p[0], p[2]);
                line2 = new Line2D(p[1],p[3]);
            }
            else
            {
                line1 = new Line2D(p[0],p[1]);
                line2 = new Line2D(p[2],p[3]);
            }
            // An unbounded line through coord in the given direction; cutting it with the two view
            // edges gives end points that span the visible area.
            Line2D line = new Line2D(coord, angle);
            Coordinate ic1 = new Coordinate();
            Coordinate ic2 = new Coordinate();
            BasicCalc2D.GetIntersect2L(line1,line,out ic1);
            BasicCalc2D.GetIntersect2L(line2,line,out ic2);
            // Reuses the two-point overload, so an intersection without a 2D position also leaves
            // nothing drawn.
            return DrawLine(ic1,ic2,PrevLineEntity);
        }

        private CadCircleEntity DrawCircle(Coordinate center, Distance radius, CadCircleEntity PrevCircleEntity)
        {
            CadCircleEntity CircleEntity = null;
            // A circle is drawn only when both the center and the radius have values.
            if (center.IsExist2D() && radius.HasValue)
            {
                // 前の円のため　もし前に円が存在した場合は消す
                if (PrevCircleEntity != null && PrevCircleEntity.Layer == GetLayerName())
                {
                    m_CadDraw.DeleteCircle(PrevCircleEntity);
                }
                CircleEntity = m_CadDraw.DrawCircle(center, radius);
            }
            return CircleEntity;
        }

        private String GetLayerName()
        {

            // Each CogoType maps to its own layer, so switching type in the same CadDraw does not
            // clear the other type's graphics.
            String strLayer = "Point4";

            switch (m_Data.CogoType)
            {
                case CogoType.CrossPoint_LineLine:
                    strLayer = "LineLine";
                    break;
                case CogoType.CrossPoint_LineCircle:
                    strLayer = "LineCircle";
                    break;
                case CogoType.CrossPoint_CircleCircle:
                    strLayer = "CircleCircle";
                    break;
                case CogoType.CrossPoint_Line_Perpendicurars:
                    strLayer = "Perpendicurars";
                    break;
                case CogoType.Offset:
                    strLayer = "Offset";
                    break;
                case CogoType.AngleDistance_Angle:
                    strLayer = "AngleDistance_Angle";
                    break;
                case CogoType.AngleDistance_Coord:
                    strLayer = "AngleDistance_Distance";
                    break;
                default:
                    strLayer = "Point4";
                    break;
            }
            return strLayer;
        }

        /// <summary>
        /// Uses the canvas from the last Draw and does nothing if Draw was never called.
        /// </summary>
        internal void DeleteLayer()
        {
            String strLayer = GetLayerName();
            if (m_CadDraw != null)
            {
                m_CadDraw.DeleteLayer(strLayer);
            }
        }

        /// <summary>
        /// Lets the caller clear the layer on a given canvas even when this object has never drawn
        /// on it.
        /// </summary>
        internal void DeleteLayer(CadDraw cadDraw)
        {
            String strLayer = GetLayerName();
            if (cadDraw != null)
            {
                cadDraw.DeleteLayer(strLayer);
            }
        }
    }
}
