using System;
using System.IO;
using System.Xml;
using DradeVio.Hathor.Libs.Infrastructure;
using Runtime;
using Sentinel;

namespace DradeVio.Hathor.Libs.Gui.Licensing
{
    /// <summary>
    /// The program's licence: the features of this product found on the protection keys that the
    /// HASP runtime lists. Without a runtime (initialisation failed) there is no licence.
    /// </summary>
    public class HathorLicenseService : ILicenseService
    {
        /// <summary>Settings file beside the program naming the EMS and LMS hosts.</summary>
        private const string SettingsFileName = "Licensing.config";

        private static HathorLicenseService _instance;

        private HathorLicenseService(HaspRuntime haspRuntime)
        {
            HaspRuntime = haspRuntime;
        }

        /// <summary>Null when the HASP runtime could not be started.</summary>
        public HaspRuntime HaspRuntime { get; }

        public HathorProductState ProductState { get; private set; } = HathorProductState.Invalid;

        public HathorMaintenanceState MaintenanceState { get; private set; } = HathorMaintenanceState.Uncontracted;

        public static string GetEmsHostname()
        {
            return ReadSetting("emsHostname");
        }

        public static string GetLmsHostname()
        {
            return ReadSetting("lmsHostname");
        }

        /// <summary>
        /// Starts the HASP runtime and makes the service the shared instance. A runtime that cannot
        /// be started (no licence manager service, or not Windows) leaves HaspRuntime null.
        /// </summary>
        public static HathorLicenseService Initialize(string emsHostname, string lmsHostname)
        {
            TheLogger.Info("License hosts: EMS " + emsHostname + ", LMS " + lmsHostname);
            HaspRuntime haspRuntime = null;
            try
            {
                haspRuntime = HaspRuntime.GetInstance();
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is InvalidOperationException)
            {
                TheLogger.Error(ex.Message);
            }
            _instance = new HathorLicenseService(haspRuntime);
            return _instance;
        }

        public static HathorLicenseService GetInstance()
        {
            if (_instance == null)
            {
                throw new HathorlLicenseException();
            }
            return _instance;
        }

        /// <summary>True while a feature of this product is licensed and its term has not ended.</summary>
        public bool CheckValidLicense()
        {
            UpdateState();
            return ProductState == HathorProductState.Pro;
        }

        public void UpdateState()
        {
            DateTime? term = LatestFeatureTerm();
            if (term == null)
            {
                ProductState = HathorProductState.Invalid;
                MaintenanceState = HathorMaintenanceState.Uncontracted;
            }
            else if (term.Value > DateTime.UtcNow)
            {
                ProductState = HathorProductState.Pro;
                MaintenanceState = HathorMaintenanceState.Valid;
            }
            else
            {
                ProductState = HathorProductState.Invalid;
                MaintenanceState = HathorMaintenanceState.Expired;
            }
        }

        public DateTime GetMaintenanceFeatureLicenseTerm()
        {
            DateTime? term = LatestFeatureTerm();
            if (term == null)
            {
                throw new LicenseServiceFeatureNotfoundException();
            }
            return term.Value;
        }

        public void WriteToMemory(int featureID, string content)
        {
            if (!CanLogin(featureID))
            {
                throw new LicenseServiceFailedWriteMemoryException();
            }
            HaspRuntime.WriteToMemory(featureID, content, IsHL());
        }

        public string ReadMemory(int featureID)
        {
            if (!CanLogin(featureID))
            {
                throw new LicenseServiceFailedReadMemoryException();
            }
            return HaspRuntime.ReadMemory(featureID, IsHL());
        }

        /// <summary>The latest term of the product features on the keys; null when there is none.</summary>
        private DateTime? LatestFeatureTerm()
        {
            if (HaspRuntime == null)
            {
                return null;
            }
            DateTime? latest = null;
            try
            {
                foreach (HaspProtectionKey key in HaspRuntime.Keys())
                {
                    foreach (SentinelProduct product in key.products)
                    {
                        foreach (SentinelFeature feature in product.Features)
                        {
                            if (latest == null || feature.LicenseTerm > latest.Value)
                            {
                                latest = feature.LicenseTerm;
                            }
                        }
                    }
                }
            }
            catch (HaspRuntimeException)
            {
                throw new HathorlLicenseException();
            }
            return latest;
        }

        /// <summary>The memory is read and written on the HL key when one is attached, else on the SL key.</summary>
        private bool IsHL()
        {
            return HaspRuntime.GetHLKeyInfo() != string.Empty;
        }

        private bool CanLogin(int featureID)
        {
            return HaspRuntime != null
                && HaspRuntime.CheckLogin(featureID, IsHL() ? HaspRuntime.HaspKeyType.HASP_HL : HaspRuntime.HaspKeyType.HASP_SL_ADMIN_MODE);
        }

        private static string ReadSetting(string name)
        {
            string path = Path.Combine(AppContext.BaseDirectory, SettingsFileName);
            if (!File.Exists(path))
            {
                return string.Empty;
            }
            XmlDocument settings = new XmlDocument();
            settings.Load(path);
            return settings.DocumentElement[name]?.InnerText ?? string.Empty;
        }
    }
}
