using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObveDex.Mobile.Common;

namespace ObveDex.Mobile.Cad
{
    /// <summary>
    /// The map view: layers of entities drawn with GDI+, east to the right and north up unless
    /// the view is rotated. The view is a centre, a scale (pixels a metre) and a rotation; it is
    /// set by ZoomExtent, ZoomWindow, SetRotation and, by the user, by dragging and by the
    /// buttons of a CadButtonControl. What a tap or a drag does depends on
    /// <see cref="OperationMode"/>. Entities are added and removed through a CadDraw.
    /// </summary>
    public class CadControl : UserControl
    {
        /// <summary>
        /// What the pointer does on the map.
        /// </summary>
        public enum OpeMode
        {
            /// <summary>A tap selects what it hits (<see cref="SelectEntity"/>); a drag pans.</summary>
            Select,

            /// <summary>A tap selects what it hits; a drag selects everything inside the dragged rectangle.</summary>
            MultiSelect,

            /// <summary>A drag pans; a tap does nothing.</summary>
            Pan,

            /// <summary>The map is only shown: taps and drags do nothing (the buttons still zoom and pan).</summary>
            DrawingMode,
        }

        /// <summary>
        /// The rotation of the map: the azimuth (radians, clockwise from north) that is drawn
        /// towards the top of the screen. The default shows north up.
        /// </summary>
        public struct Rotation
        {
            private readonly double m_AzimuthUp;

            public Rotation(double azimuthUp)
            {
                m_AzimuthUp = azimuthUp;
            }

            public double AzimuthUp
            {
                get { return m_AzimuthUp; }
            }
        }

        /// <summary>
        /// The entities a tap or a drag selected: for a tap, every entity within the hit
        /// tolerance, nearest first; for a dragged rectangle, every entity inside it.
        /// </summary>
        public class SelectEntityEventArgs : EventArgs
        {
            private readonly IList<CadEntity> m_EntityList;

            public SelectEntityEventArgs(IList<CadEntity> entityList)
            {
                m_EntityList = new ReadOnlyCollection<CadEntity>(new List<CadEntity>(entityList));
            }

            public IList<CadEntity> EntityList
            {
                get { return m_EntityList; }
            }
        }

        public delegate void SelectEntityHandler(object sender, SelectEntityEventArgs e);

        /// <summary>How far, in pixels, the pointer may move and still count as a tap.</summary>
        private const int DragThreshold = 4;

        /// <summary>The scale bounds, in pixels a metre.</summary>
        private const double MinScale = 1.0E-6;
        private const double MaxScale = 1.0E+6;

        private readonly List<CadLayer> m_Layers = new List<CadLayer>();

        private double m_CenterN;
        private double m_CenterE;
        private double m_Scale = 2.0;
        private double m_AzimuthUp;

        private OpeMode m_OperationMode = OpeMode.Select;
        private bool m_ShowAzimuth;
        private bool m_ShowPointNames = true;
        private int m_ExtentMargin = 16;

        /// <summary>
        /// The last zoom request, done again when the control is resized, until the user moves
        /// the view.
        /// </summary>
        private Action m_Refit;

        private bool m_PointerDown;
        private bool m_Dragging;
        private Point m_DownPoint;
        private Point m_LastPoint;
        private Rectangle m_RubberBand = Rectangle.Empty;

        public CadControl()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.White;
            this.ForeColor = Color.Navy;
            this.HitTolerance = 8;
        }

        /// <summary>
        /// Raised when a tap (or, in MultiSelect, a dragged rectangle) hits at least one entity
        /// of a shown layer.
        /// </summary>
        public event SelectEntityHandler SelectEntity;

        public OpeMode OperationMode
        {
            get { return m_OperationMode; }
            set
            {
                m_OperationMode = value;
                this.EndPointer();
            }
        }

        /// <summary>
        /// Whether a north arrow is drawn in the top right corner.
        /// </summary>
        public bool ShowAzimuth
        {
            get { return m_ShowAzimuth; }
            set
            {
                m_ShowAzimuth = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// How near, in pixels, a tap must come to an entity to hit it.
        /// </summary>
        public int HitTolerance { get; set; }

        public Rotation CurrentRotation
        {
            get { return new Rotation(m_AzimuthUp); }
        }

        /// <summary>
        /// Whether point entities show their names.
        /// </summary>
        internal bool ShowPointNames
        {
            get { return m_ShowPointNames; }
            set
            {
                m_ShowPointNames = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Pixels a metre.
        /// </summary>
        internal double PixelsPerMetre
        {
            get { return m_Scale; }
        }

        private int ViewWidth
        {
            get { return Math.Max(1, this.ClientSize.Width); }
        }

        private int ViewHeight
        {
            get { return Math.Max(1, this.ClientSize.Height); }
        }

        #region View

        /// <summary>
        /// Rotates the map about the centre of the view.
        /// </summary>
        public void SetRotation(Rotation rotation)
        {
            m_AzimuthUp = rotation.AzimuthUp;
            m_Refit = null;
            this.Invalidate();
        }

        /// <summary>
        /// Sets the space, in pixels, that ZoomExtent and the CadDraw's ZoomWindow leave around
        /// what they fit.
        /// </summary>
        public void SetExtentMargin(int margin)
        {
            m_ExtentMargin = Math.Max(0, margin);
        }

        /// <summary>
        /// Fits the view to every entity of the shown layers, with the extent margin. With
        /// nothing shown the view stays as it is.
        /// </summary>
        public void ZoomExtent()
        {
            m_Refit = () =>
            {
                CadViewBounds bounds = new CadViewBounds(m_AzimuthUp);
                foreach (CadLayer layer in m_Layers)
                {
                    if (layer.Visible)
                    {
                        foreach (CadEntity entity in layer.Entities)
                        {
                            entity.AddExtent(bounds);
                        }
                    }
                }
                this.Fit(bounds, m_ExtentMargin);
            };
            m_Refit();
        }

        /// <summary>
        /// Shows the plan rectangle spanned by the positions (such as a viewport from
        /// <see cref="GetCurrentViewport"/>, so that a saved view is shown again as it was),
        /// whole and centred, with no margin. Positions not known in plan are skipped; with none
        /// left the view stays as it is.
        /// </summary>
        public void ZoomWindow(Coordinate[] viewPort)
        {
            if (viewPort == null)
            {
                return;
            }

            // The rectangle is taken in north and east, about its centre, as the viewport is.
            CadViewBounds bounds = new CadViewBounds(0.0);
            foreach (Coordinate coordinate in viewPort)
            {
                if (CadEntity.IsDrawable(coordinate))
                {
                    bounds.Add(coordinate.N, coordinate.E, 0.0);
                }
            }

            if (bounds.IsEmpty)
            {
                return;
            }

            m_Refit = () => this.Fit(bounds, 0);
            m_Refit();
        }

        /// <summary>
        /// The view as two opposite corners, south-west then north-east, of the plan rectangle
        /// the screen shows when the map is not rotated (about the same centre when it is).
        /// </summary>
        public Coordinate[] GetCurrentViewport()
        {
            double halfE = this.ViewWidth / (2.0 * m_Scale);
            double halfN = this.ViewHeight / (2.0 * m_Scale);
            return new Coordinate[]
            {
                new Coordinate(m_CenterN - halfN, m_CenterE - halfE, Distance.DataEmpty),
                new Coordinate(m_CenterN + halfN, m_CenterE + halfE, Distance.DataEmpty),
            };
        }

        /// <summary>
        /// Fits the view to the positions with the extent margin; positions not known in plan
        /// are skipped.
        /// </summary>
        internal void ZoomToPositions(IEnumerable<Coordinate> positions)
        {
            CadViewBounds bounds = new CadViewBounds(m_AzimuthUp);
            foreach (Coordinate coordinate in positions)
            {
                if (CadEntity.IsDrawable(coordinate))
                {
                    bounds.Add(coordinate.N, coordinate.E, 0.0);
                }
            }

            if (bounds.IsEmpty)
            {
                return;
            }

            m_Refit = () => this.Fit(bounds, m_ExtentMargin);
            m_Refit();
        }

        /// <summary>
        /// Zooms about the centre of the view: a factor over 1 enlarges the map.
        /// </summary>
        internal void Zoom(double factor)
        {
            m_Scale = Math.Max(MinScale, Math.Min(MaxScale, m_Scale * factor));
            m_Refit = null;
            this.Invalidate();
        }

        /// <summary>
        /// Moves the view by a number of pixels across the screen (right and down positive), so
        /// that the map appears to move the other way.
        /// </summary>
        internal void MoveView(double dx, double dy)
        {
            double u = dx / m_Scale;
            double v = -dy / m_Scale;
            m_CenterN += v * Math.Cos(m_AzimuthUp) - u * Math.Sin(m_AzimuthUp);
            m_CenterE += v * Math.Sin(m_AzimuthUp) + u * Math.Cos(m_AzimuthUp);
            m_Refit = null;
            this.Invalidate();
        }

        /// <summary>
        /// Centres the bounds (given in the view's frame) and scales them to fill the view less
        /// the margin. Bounds of no size keep the scale.
        /// </summary>
        private void Fit(CadViewBounds bounds, int margin)
        {
            if (bounds.IsEmpty)
            {
                return;
            }

            double n;
            double e;
            bounds.GetCenter(out n, out e);
            m_CenterN = n;
            m_CenterE = e;

            double width = Math.Max(1, this.ViewWidth - 2 * margin);
            double height = Math.Max(1, this.ViewHeight - 2 * margin);
            double sizeU = bounds.MaxU - bounds.MinU;
            double sizeV = bounds.MaxV - bounds.MinV;
            double scale = double.PositiveInfinity;
            if (sizeU > 1.0E-9)
            {
                scale = width / sizeU;
            }
            if (sizeV > 1.0E-9)
            {
                scale = Math.Min(scale, height / sizeV);
            }
            if (!double.IsInfinity(scale))
            {
                m_Scale = Math.Max(MinScale, Math.Min(MaxScale, scale));
            }

            this.Invalidate();
        }

        /// <summary>
        /// Where a plan position is drawn on the control.
        /// </summary>
        public PointF WorldToScreen(Coordinate coordinate)
        {
            double dn = coordinate.N - m_CenterN;
            double de = coordinate.E - m_CenterE;
            double sin = Math.Sin(m_AzimuthUp);
            double cos = Math.Cos(m_AzimuthUp);
            double u = -dn * sin + de * cos;
            double v = dn * cos + de * sin;
            return new PointF(
                (float)(this.ViewWidth / 2.0 + u * m_Scale),
                (float)(this.ViewHeight / 2.0 - v * m_Scale));
        }

        /// <summary>
        /// The plan position under a point of the control (no height).
        /// </summary>
        public Coordinate ScreenToWorld(Point point)
        {
            double u = (point.X - this.ViewWidth / 2.0) / m_Scale;
            double v = (this.ViewHeight / 2.0 - point.Y) / m_Scale;
            double sin = Math.Sin(m_AzimuthUp);
            double cos = Math.Cos(m_AzimuthUp);
            return new Coordinate(
                m_CenterN + v * cos - u * sin,
                m_CenterE + v * sin + u * cos,
                Distance.DataEmpty);
        }

        #endregion

        #region Layers and entities

        internal CadLayer FindLayer(string name)
        {
            return m_Layers.Find(layer => layer.Name == name);
        }

        /// <summary>
        /// The layer of that name, made (on top of the others) when there is none.
        /// </summary>
        internal CadLayer CreateLayer(string name, bool visible)
        {
            CadLayer layer = this.FindLayer(name);
            if (layer == null)
            {
                layer = new CadLayer(name, visible);
                m_Layers.Add(layer);
            }
            else
            {
                layer.Visible = visible;
            }

            this.Invalidate();
            return layer;
        }

        /// <summary>
        /// Removes the layer and all its entities.
        /// </summary>
        internal void DeleteLayer(string name)
        {
            CadLayer layer = this.FindLayer(name);
            if (layer != null)
            {
                foreach (CadEntity entity in layer.Entities)
                {
                    entity.Layer = null;
                }
                m_Layers.Remove(layer);
                this.Invalidate();
            }
        }

        internal void SetLayerVisible(string name, bool visible)
        {
            CadLayer layer = this.FindLayer(name);
            if (layer != null && layer.Visible != visible)
            {
                layer.Visible = visible;
                this.Invalidate();
            }
        }

        internal void AddEntity(CadLayer layer, CadEntity entity)
        {
            layer.Entities.Add(entity);
            entity.Layer = layer.Name;
            this.Invalidate();
        }

        /// <summary>
        /// Takes the entity off its layer; an entity on none is left alone.
        /// </summary>
        internal void RemoveEntity(CadEntity entity)
        {
            if (entity == null || entity.Layer == null)
            {
                return;
            }

            CadLayer layer = this.FindLayer(entity.Layer);
            if (layer != null && layer.Entities.Remove(entity))
            {
                entity.Layer = null;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Draws the map again after an entity was changed (its colour or position).
        /// </summary>
        public void EditEntity(CadEntity entity)
        {
            this.Invalidate();
        }

        #endregion

        #region Selection

        /// <summary>
        /// Hit-tests a point of the control as a tap does and, when it hits, raises
        /// <see cref="SelectEntity"/>. Returns whether anything was hit.
        /// </summary>
        public bool SelectAt(Point point)
        {
            List<CadEntity> hits = this.HitTest(point);
            if (hits.Count == 0)
            {
                return false;
            }

            this.OnSelectEntity(new SelectEntityEventArgs(hits));
            return true;
        }

        /// <summary>
        /// The entities of the shown layers within the hit tolerance of a point of the control,
        /// nearest first; at equal distance points and icons come before circles and lines, and
        /// what is drawn later (on top) before what is drawn earlier.
        /// </summary>
        internal List<CadEntity> HitTest(Point point)
        {
            List<KeyValuePair<double, CadEntity>> hits = new List<KeyValuePair<double, CadEntity>>();
            PointF p = new PointF(point.X, point.Y);
            for (int l = m_Layers.Count - 1; l >= 0; l--)
            {
                CadLayer layer = m_Layers[l];
                if (!layer.Visible)
                {
                    continue;
                }

                for (int i = layer.Entities.Count - 1; i >= 0; i--)
                {
                    CadEntity entity = layer.Entities[i];
                    double distance = entity.ScreenDistance(this, p);
                    if (distance <= this.HitTolerance)
                    {
                        hits.Add(new KeyValuePair<double, CadEntity>(distance, entity));
                    }
                }
            }

            // A stable sort, so that ties keep the top-first order gathered above.
            List<CadEntity> result = new List<CadEntity>();
            int index = 0;
            List<Tuple<double, int, int, CadEntity>> ordered = new List<Tuple<double, int, int, CadEntity>>();
            foreach (KeyValuePair<double, CadEntity> hit in hits)
            {
                ordered.Add(Tuple.Create(hit.Key, KindOrder(hit.Value.Type), index++, hit.Value));
            }
            ordered.Sort();
            foreach (Tuple<double, int, int, CadEntity> hit in ordered)
            {
                result.Add(hit.Item4);
            }
            return result;
        }

        private static int KindOrder(CadEntity.EntityType type)
        {
            switch (type)
            {
                case CadEntity.EntityType.Point:
                    return 0;
                case CadEntity.EntityType.Icon:
                    return 1;
                case CadEntity.EntityType.Circle:
                    return 2;
                default:
                    return 3;
            }
        }

        /// <summary>
        /// Selects every entity of the shown layers inside a rectangle of the control.
        /// </summary>
        private void SelectInside(Rectangle rectangle)
        {
            List<CadEntity> inside = new List<CadEntity>();
            foreach (CadLayer layer in m_Layers)
            {
                if (layer.Visible)
                {
                    inside.AddRange(layer.Entities.FindAll(entity => entity.IsInside(this, rectangle)));
                }
            }

            if (inside.Count > 0)
            {
                this.OnSelectEntity(new SelectEntityEventArgs(inside));
            }
        }

        protected virtual void OnSelectEntity(SelectEntityEventArgs e)
        {
            SelectEntityHandler handler = this.SelectEntity;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        #region Pointer

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            m_PointerDown = true;
            m_Dragging = false;
            m_DownPoint = e.Location;
            m_LastPoint = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!m_PointerDown)
            {
                return;
            }

            if (!m_Dragging)
            {
                int dx = e.X - m_DownPoint.X;
                int dy = e.Y - m_DownPoint.Y;
                m_Dragging = dx * dx + dy * dy > DragThreshold * DragThreshold;
            }

            if (!m_Dragging)
            {
                return;
            }

            switch (m_OperationMode)
            {
                case OpeMode.Select:
                case OpeMode.Pan:
                    this.MoveView(m_LastPoint.X - e.X, m_LastPoint.Y - e.Y);
                    break;
                case OpeMode.MultiSelect:
                    m_RubberBand = Rectangle.FromLTRB(
                        Math.Min(m_DownPoint.X, e.X), Math.Min(m_DownPoint.Y, e.Y),
                        Math.Max(m_DownPoint.X, e.X), Math.Max(m_DownPoint.Y, e.Y));
                    this.Invalidate();
                    break;
            }
            m_LastPoint = e.Location;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!m_PointerDown)
            {
                return;
            }

            bool dragged = m_Dragging;
            Rectangle band = m_RubberBand;
            this.EndPointer();

            if (m_OperationMode != OpeMode.Select && m_OperationMode != OpeMode.MultiSelect)
            {
                return;
            }

            if (!dragged)
            {
                this.SelectAt(e.Location);
            }
            else if (m_OperationMode == OpeMode.MultiSelect && !band.IsEmpty)
            {
                this.SelectInside(band);
            }
        }

        private void EndPointer()
        {
            m_PointerDown = false;
            m_Dragging = false;
            if (!m_RubberBand.IsEmpty)
            {
                m_RubberBand = Rectangle.Empty;
                this.Invalidate();
            }
        }

        #endregion

        #region Drawing

        /// <summary>
        /// The colour of a colour number: 1 to 6 are red, yellow, green, cyan, blue and magenta;
        /// 7 is white on a dark background and black on a light one; any other number is the
        /// map's graphic colour, the control's ForeColor.
        /// </summary>
        internal Color ColorOf(int colorNumber)
        {
            switch (colorNumber)
            {
                case 1:
                    return Color.Red;
                case 2:
                    return Color.Yellow;
                case 3:
                    return Color.Green;
                case 4:
                    return Color.Cyan;
                case 5:
                    return Color.Blue;
                case 6:
                    return Color.Magenta;
                case 7:
                    return this.BackColor.GetBrightness() < 0.5F ? Color.White : Color.Black;
                default:
                    return this.ForeColor;
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (m_Refit != null)
            {
                m_Refit();
            }
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics graphics = e.Graphics;
            graphics.SmoothingMode = SmoothingMode.AntiAlias;

            foreach (CadLayer layer in m_Layers)
            {
                if (layer.Visible)
                {
                    foreach (CadEntity entity in layer.Entities)
                    {
                        entity.Draw(graphics, this);
                    }
                }
            }

            if (m_ShowAzimuth)
            {
                this.DrawNorthArrow(graphics);
            }

            if (!m_RubberBand.IsEmpty)
            {
                using (Pen pen = new Pen(this.ColorOf(7)))
                {
                    pen.DashStyle = DashStyle.Dash;
                    graphics.DrawRectangle(pen, m_RubberBand);
                }
            }
        }

        /// <summary>
        /// A north arrow with an N in the top right corner, turned with the map.
        /// </summary>
        private void DrawNorthArrow(Graphics graphics)
        {
            const float Length = 10F;
            PointF center = new PointF(this.ViewWidth - 16F, 22F);
            float dx = (float)(-Math.Sin(m_AzimuthUp) * Length);
            float dy = (float)(-Math.Cos(m_AzimuthUp) * Length);
            PointF tip = new PointF(center.X + dx, center.Y + dy);
            PointF tail = new PointF(center.X - dx, center.Y - dy);

            using (Pen pen = new Pen(this.ColorOf(7), 1.5F))
            {
                pen.CustomEndCap = new AdjustableArrowCap(3F, 4F);
                graphics.DrawLine(pen, tail, tip);
            }

            using (Brush brush = new SolidBrush(this.ColorOf(7)))
            {
                SizeF size = graphics.MeasureString("N", this.Font);
                PointF label = new PointF(center.X + dx * 1.6F - size.Width / 2F, center.Y + dy * 1.6F - size.Height / 2F);
                graphics.DrawString("N", this.Font, brush, label);
            }
        }

        #endregion
    }
}
