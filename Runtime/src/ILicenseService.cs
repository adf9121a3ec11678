/*
 * Contract exposing product and maintenance license states, the maintenance term as a date, and
 * string memory written and read per integer feature ID.
 */
using System;

namespace Runtime
{
	public interface ILicenseService
	{
		HathorProductState ProductState
		{
			get;
		}

		HathorMaintenanceState MaintenanceState
		{
			get;
		}

		DateTime GetMaintenanceFeatureLicenseTerm();

		void WriteToMemory(int featureID, string content);

		string ReadMemory(int featureID);

		void UpdateState();
	}
}
