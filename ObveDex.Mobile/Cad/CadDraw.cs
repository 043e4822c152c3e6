using System.Collections.Generic;
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.UIParts;

namespace ObveDex.Mobile.App
{
    /// <summary>
    /// Draws on a <see cref="CadControl"/>: makes, shows, hides and deletes its layers by name,
    /// and adds entities to the current layer, the one last made by
    /// <see cref="CreateLayer"/> (a layer named "0" when there is none). Several CadDraws may
    /// work on the same control; the layers belong to the control.
    /// </summary>
    public class CadDraw
    {
        /// <summary>
        /// The colour numbers a page draws with (the numbers of <see cref="CadEntity.ColorNumber"/>).
        /// </summary>
        public enum CadDrawColor
        {
            /// <summary>The map's graphic colour.</summary>
            Graphic = 0,

            Red = 1,

            Green = 3,

            /// <summary>White on a dark map, black on a light one.</summary>
            White = 7,
        }

        /// <summary>The layer drawn on when no layer was made.</summary>
        private const string DefaultLayerName = "0";

        private readonly CadControl m_CadControl;
        private string m_CurrentLayerName;

        public CadDraw(CadControl cadControl)
        {
            m_CadControl = cadControl;
            this.LineColorNumber = CadDrawColor.Graphic;
        }

        /// <summary>
        /// The colour of the lines drawn from now on when no colour is given.
        /// </summary>
        public CadDrawColor LineColorNumber { get; set; }

        #region Layers

        /// <summary>
        /// Makes the layer (or takes the one of that name), shows or hides it, and makes it the
        /// current layer.
        /// </summary>
        public void CreateLayer(string name, bool visible = true)
        {
            m_CadControl.CreateLayer(name, visible);
            m_CurrentLayerName = name;
        }

        /// <summary>
        /// Deletes the layer with all its entities; nothing when there is none.
        /// </summary>
        public void DeleteLayer(string name)
        {
            m_CadControl.DeleteLayer(name);
            if (m_CurrentLayerName == name)
            {
                m_CurrentLayerName = null;
            }
        }

        /// <summary>
        /// Shows or hides the layer; nothing when there is none.
        /// </summary>
        public void VisibleLayer(string name, bool visible)
        {
            m_CadControl.SetLayerVisible(name, visible);
        }

        private CadLayer CurrentLayer
        {
            get
            {
                string name = m_CurrentLayerName ?? DefaultLayerName;
                return m_CadControl.FindLayer(name) ?? m_CadControl.CreateLayer(name, true);
            }
        }

        private T Add<T>(T entity) where T : CadEntity
        {
            m_CadControl.AddEntity(this.CurrentLayer, entity);
            return entity;
        }

        #endregion

        #region Drawing

        /// <summary>
        /// Draws an unnamed point.
        /// </summary>
        public CadPointEntity DrawPoint(Coordinate coordinate)
        {
            return this.DrawPoint(string.Empty, coordinate);
        }

        /// <summary>
        /// Draws a job point with its name.
        /// </summary>
        public CadPointEntity DrawPoint(SurveyCoordinate coordinate)
        {
            return coordinate == null
                ? this.DrawPoint(string.Empty, (Coordinate)null)
                : this.DrawPoint(coordinate.PointName, coordinate.Coordinate);
        }

        public CadPointEntity DrawPoint(string name, Coordinate coordinate)
        {
            return this.Add(new CadPointEntity(coordinate, name));
        }

        public CadPointEntity DrawPoint(string name, SurveyCoordinate coordinate)
        {
            return this.DrawPoint(name, coordinate == null ? null : coordinate.Coordinate);
        }

        /// <summary>
        /// Draws a line in <see cref="LineColorNumber"/>.
        /// </summary>
        public CadLineEntity DrawLine(Coordinate start, Coordinate end)
        {
            return this.DrawLine(start, end, this.LineColorNumber);
        }

        public CadLineEntity DrawLine(SurveyCoordinate start, SurveyCoordinate end)
        {
            return this.DrawLine(start == null ? null : start.Coordinate, end == null ? null : end.Coordinate);
        }

        public CadLineEntity DrawLine(Coordinate start, Coordinate end, CadDrawColor color,
            CadEntity.LineStyle style = CadEntity.LineStyle.Default)
        {
            CadLineEntity line = new CadLineEntity(start, end);
            line.ColorNumber = (int)color;
            line.Style = style;
            return this.Add(line);
        }

        public CadCircleEntity DrawCircle(Coordinate center, Distance radius)
        {
            CadCircleEntity circle = new CadCircleEntity(center, radius);
            circle.ColorNumber = (int)this.LineColorNumber;
            return this.Add(circle);
        }

        public CadCircleEntity DrawCircle(SurveyCoordinate center, Distance radius)
        {
            return this.DrawCircle(center == null ? null : center.Coordinate, radius);
        }

        /// <summary>
        /// Draws one of the program's icons centred on a position.
        /// </summary>
        public CadIconEntity DrawIcon(IconType type, Coordinate coordinate)
        {
            CadIconEntity icon = new CadIconEntity(AppResources.LoadIcon(type));
            icon.Location = coordinate;
            return this.Add(icon);
        }

        public CadIconEntity DrawIcon(IconType type, SurveyCoordinate coordinate)
        {
            return this.DrawIcon(type, coordinate == null ? null : coordinate.Coordinate);
        }

        #endregion

        #region Changing and deleting

        /// <summary>
        /// Draws the map again after the entity was changed (its colour or position).
        /// </summary>
        public void EditEntity(CadEntity entity)
        {
            m_CadControl.EditEntity(entity);
        }

        /// <summary>
        /// Takes the point off the map; null or a point already taken off is left alone.
        /// </summary>
        public void DeletePoint(CadPointEntity entity)
        {
            m_CadControl.RemoveEntity(entity);
        }

        public void DeleteLine(CadLineEntity entity)
        {
            m_CadControl.RemoveEntity(entity);
        }

        public void DeleteCircle(CadCircleEntity entity)
        {
            m_CadControl.RemoveEntity(entity);
        }

        public void DeleteIcon(CadIconEntity entity)
        {
            m_CadControl.RemoveEntity(entity);
        }

        #endregion

        #region View

        /// <summary>
        /// See <see cref="CadControl.GetCurrentViewport"/>.
        /// </summary>
        public Coordinate[] GetCurrentViewport()
        {
            return m_CadControl.GetCurrentViewport();
        }

        /// <summary>
        /// Fits the view to the positions, with the control's extent margin; positions not known
        /// in plan are skipped.
        /// </summary>
        public void ZoomWindow(IEnumerable<Coordinate> positions)
        {
            m_CadControl.ZoomToPositions(positions);
        }

        public void ZoomWindow(IEnumerable<SurveyCoordinate> positions)
        {
            List<Coordinate> coordinates = new List<Coordinate>();
            foreach (SurveyCoordinate position in positions)
            {
                if (position != null)
                {
                    coordinates.Add(position.Coordinate);
                }
            }
            m_CadControl.ZoomToPositions(coordinates);
        }

        #endregion
    }
}
