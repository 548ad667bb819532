// Stand-in for the licence vendor's native library (the SE_* calls the client makes through
// Win32Api to update its licence file and check a feature flag or the trial period). The
// library and its licence files can't be had here, so this stand-in ALWAYS refuses: no
// feature is ever licensed and every expiry check reports an expired licence. It holds no
// key and no way around the check.
using System;
using Teltavik.Slp.ScaleDb;
using Teltavik.Slp.Setup;
using Teltavik.Slp.Utils;

namespace Teltavik.Slp.AppLogic
{
	/// <summary>
	/// The licence library's calls (stand-in: every check refuses).
	/// </summary>
	public static class Win32Api
	{
		/// <summary>
		/// Updates the licence of the application from the licence files.
		/// The stand-in has no licence to update and answers with the expired-licence code.
		/// </summary>
		/// <param name="sAppName">Application name</param>
		/// <returns>Result code of the licence library (SE_FWERROR)</returns>
		public static int SE_UpdateLicense(string sAppName)
		{
			return (int)SE_FWERROR.SE_ERR_PAST_LIC_EXP_DATE;
		}

		/// <summary>
		/// Checks whether a feature of the application is licensed.
		/// The stand-in never finds a licence: always false.
		/// </summary>
		/// <param name="sAppName">Application name</param>
		/// <param name="nFeatureFlag">Feature flag (FeatureFlag)</param>
		/// <returns>True when the feature is licensed</returns>
		public static bool SE_CheckLicenseFF(string sAppName, int nFeatureFlag)
		{
			return false;
		}

		/// <summary>
		/// Returns the days left of the licence of the given type, or an SE_FWERROR code.
		/// The stand-in always reports the trial period as expired.
		/// </summary>
		/// <param name="sAppName">Application name</param>
		/// <param name="nLicenseType">Licence type (LICTYPE_PREINSTALL)</param>
		/// <returns>Days left, or a negative SE_FWERROR code</returns>
		public static int SE_CheckExpiryPeriodFF(string sAppName, int nLicenseType)
		{
			return (int)SE_FWERROR.SE_ERR_PAST_LIC_TRIAL_EXP_DATE;
		}
	}
}
