using System.Collections.Generic;

namespace ObveDex.Mobile.Cad
{
    /// <summary>
    /// A named layer of a <see cref="CadControl"/>: its entities in drawing order, and whether it
    /// is shown. A hidden layer is neither drawn, nor hit by a tap, nor counted by ZoomExtent.
    /// </summary>
    internal sealed class CadLayer
    {
        private readonly List<CadEntity> m_Entities = new List<CadEntity>();

        internal CadLayer(string name, bool visible)
        {
            this.Name = name;
            this.Visible = visible;
        }

        internal string Name { get; private set; }

        internal bool Visible { get; set; }

        internal List<CadEntity> Entities
        {
            get { return m_Entities; }
        }
    }

    /// <summary>
    /// Plan extents gathered in the frame of the view (u to the right of the screen, v up), so
    /// that a rotated map is fitted by what is on the screen.
    /// </summary>
    internal sealed class CadViewBounds
    {
        private readonly double m_Sin;
        private readonly double m_Cos;

        /// <param name="azimuthUp">The azimuth shown towards the top of the screen, in radians.</param>
        internal CadViewBounds(double azimuthUp)
        {
            m_Sin = System.Math.Sin(azimuthUp);
            m_Cos = System.Math.Cos(azimuthUp);
            this.IsEmpty = true;
        }

        internal bool IsEmpty { get; private set; }

        internal double MinU { get; private set; }

        internal double MaxU { get; private set; }

        internal double MinV { get; private set; }

        internal double MaxV { get; private set; }

        /// <summary>
        /// Adds a plan position, grown by a radius.
        /// </summary>
        internal void Add(double n, double e, double radius)
        {
            double u = -n * m_Sin + e * m_Cos;
            double v = n * m_Cos + e * m_Sin;
            if (this.IsEmpty)
            {
                this.MinU = u - radius;
                this.MaxU = u + radius;
                this.MinV = v - radius;
                this.MaxV = v + radius;
                this.IsEmpty = false;
                return;
            }

            this.MinU = System.Math.Min(this.MinU, u - radius);
            this.MaxU = System.Math.Max(this.MaxU, u + radius);
            this.MinV = System.Math.Min(this.MinV, v - radius);
            this.MaxV = System.Math.Max(this.MaxV, v + radius);
        }

        /// <summary>
        /// The plan position of the middle of the bounds.
        /// </summary>
        internal void GetCenter(out double n, out double e)
        {
            double u = (this.MinU + this.MaxU) / 2.0;
            double v = (this.MinV + this.MaxV) / 2.0;
            n = v * m_Cos - u * m_Sin;
            e = v * m_Sin + u * m_Cos;
        }
    }
}
