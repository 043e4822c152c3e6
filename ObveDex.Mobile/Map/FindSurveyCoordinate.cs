using ObveDex.Mobile;
using ObveDex.Mobile.Cad;
using DataCenter = ObveDex.Mobile.App.DataCenter;

namespace ObveDex.DBManager
{
    /// <summary>
    /// Finds the job point that a point on the map stands for: the point of the job with the
    /// entity's name at the entity's plan position (to the millimetre); of several such, the last
    /// recorded.
    /// <para>
    /// It is in the namespace that the pages which use it import for it (ObveDex.DBManager).
    /// </para>
    /// </summary>
    public class FindSurveyCoordinate
    {
        private readonly DataCenter m_DataCenter;

        public FindSurveyCoordinate(DataCenter dataCenter)
        {
            m_DataCenter = dataCenter;
        }

        /// <summary>
        /// The job point the entity stands for; null when it stands for none (such as a point that
        /// a page drew of its own, or a point no longer in the job). The point is a copy, which the
        /// caller may change.
        /// </summary>
        public SurveyCoordinate Find(CadPointEntity entity)
        {
            if (m_DataCenter == null || entity == null || entity.Location == null || !entity.Location.IsExist2D())
            {
                return null;
            }

            for (int i = m_DataCenter.Points.Count - 1; i >= 0; i--)
            {
                SurveyCoordinate point = m_DataCenter.Points[i];
                if (point.PointName == entity.Name && point.IsExist2D() && point.Coordinate.Equals2D(entity.Location))
                {
                    return new SurveyCoordinate(point);
                }
            }

            return null;
        }
    }
}
