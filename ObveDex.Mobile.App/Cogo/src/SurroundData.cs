/*
 * Pairs a surveyed coordinate with a CAD icon entity. Coordinate reads and writes through whatever
 * SurveyCoordinate is current, so replacing SurveyCoordinate also changes what Coordinate returns.
 */
using ObveDex.Mobile.Common;
using ObveDex.Mobile.Cad;

namespace ObveDex.Mobile.App
{
	class SurroundData
	{
		private SurveyCoordinate m_Coord = new SurveyCoordinate();

		public SurveyCoordinate SurveyCoordinate
		{
			set
			{
				m_Coord = value;
			}
			get
			{
				return m_Coord;
			}
		}
		public Coordinate Coordinate
		{
			set
			{
				m_Coord.Coordinate = value;
			}
			get
			{
				return m_Coord.Coordinate;
			}
		}

		private CadIconEntity m_CadIconEntity;
		public CadIconEntity CadIconEntity
		{
			set
			{
				m_CadIconEntity = value;
			}
			get
			{
				return m_CadIconEntity;
			}
		}
	}
}
