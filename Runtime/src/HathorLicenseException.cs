/*
 * Defines license-service exceptions: a base type deriving from SystemException, with subtypes for
 * failed memory reads, failed memory writes and a feature not found.
 */
using System;

namespace Runtime
{
	public class HathorlLicenseException : System.SystemException
	{
		/// <summary>
		/// Passes no message, so the exception type is the only detail carried.
		/// </summary>
		public HathorlLicenseException() : base()
		{

		}
	}

	public class LicenseServiceFailedReadMemoryException : HathorlLicenseException
	{
		public LicenseServiceFailedReadMemoryException() : base()
		{
		}
	}

	public class LicenseServiceFailedWriteMemoryException : HathorlLicenseException
	{
		public LicenseServiceFailedWriteMemoryException() : base()
		{
		}
	}

	public class LicenseServiceFeatureNotfoundException : HathorlLicenseException
	{
		public LicenseServiceFeatureNotfoundException() : base()
		{
		}
	}
}
