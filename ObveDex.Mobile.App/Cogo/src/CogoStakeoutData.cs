/*
 * Cogo stakeout data; adds no members to BaseStakeoutData, only a parameterless constructor.
 */
using ObveDex.Mobile.Cad;
using ObveDex.Mobile.Common;
using ObveDex.Mobile.DataCenter;
using ObveDex.Mobile.StationSetup;

namespace ObveDex.Mobile.App
{
	class CogoStakeoutData : BaseStakeoutData
	{
		public CogoStakeoutData()
		{
		}
	}
}
