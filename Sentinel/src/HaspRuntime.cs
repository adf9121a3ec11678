/*
 * Wraps the Sentinel LDK API from Aladdin.HASP as one process-wide runtime. It builds scope and
 * format XML strings, calls Hasp.GetInfo, Hasp.Transfer and Hasp.Update against the license
 * manager, and turns non-OK statuses into exception types that carry an IDS_ message key. Sessions
 * opened through CheckLogin, Login, WriteToMemory and ReadMemory go into one shared observable
 * list, which Logout and GenerateH2H empty. Keys fans out into one GetInfo call per key and one
 * per qualifying product: HaspProtectionKey queries its products and SentinelProduct queries its
 * features. SentinelFeature then turns each feature's license data into an expiry DateTime or a
 * month count.
 */
using System;
using System.Collections.Generic;
using Aladdin.HASP;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;
using System.Linq;
using System.Collections.ObjectModel;
using System.ServiceProcess;
using DradeVio.Hathor.Libs.Infrastructure;
using System.Globalization;

namespace Sentinel {
    /// <summary>
    /// Singleton: the constructor has default (private) access, so GetInstance is the only way to
    /// obtain an instance, and all callers share one session list.
    /// </summary>
    public class HaspRuntime {
        /// <summary>
        /// Internal so that HaspProtectionKey and SentinelProduct can reuse it. Some GetInfo calls
        /// pass it as UTF-8 bytes and others pass the string overload.
        /// </summary>
        internal readonly static String vendor_code_string = "YOUR_VENDOR_CODE";
        /// <summary>
        /// Filled lazily by GetInstance and never cleared, so the same runtime and its sessions
        /// live for the rest of the process.
        /// </summary>
        internal static HaspRuntime _haspInstance = null;

        // Haps license manager types...
        public enum HaspKeyType {
            /// <summary>
            /// Each value maps to one scope XML in Scope2String; a value cast from outside this set
            /// maps to an empty scope string.
            /// </summary>
            HASP_HL, HASP_SL, HASP_SL_ADMIN_MODE, HASP_SL_USER_MODE
        }

        // Observable properties. (Driven by llm, no need to poll.)
        private ObservableCollection<HaspSession> _sessions;
        /// <summary>
        /// A read-only view over _sessions. Callers can observe adds and removes, but only Login,
        /// CheckLogin and Logout change the list.
        /// </summary>
        public ReadOnlyObservableCollection<HaspSession> Sessions { get; }

        private String hostname = string.Empty;

        /// <summary>
        /// Private constructor (if singleton only)
        /// </summary>
        HaspRuntime() {
            // The read-only wrapper below is built over this same instance. Its order after this
            // line matters, because replacing _sessions later would leave Sessions showing a stale
            // list.
            this._sessions = new ObservableCollection<HaspSession>();
            this.Sessions = new ReadOnlyObservableCollection<HaspSession>(this._sessions);
        }
        /// <summary>
        /// Get a singleton instance for Haps Runtime Environment...
        /// </summary>
        /// <returns>The HaspRuntime instance</returns>
        public static HaspRuntime GetInstance() {
            // Check if sentinel service running...
            ServiceController service = new ServiceController("hasplms");
            // if not,start it...
            if(service.Status != ServiceControllerStatus.Running) {
                // The service status is checked on every GetInstance call, not only the first.
                // ServiceController.Start returns without waiting for the service to reach
                // Running.
                service.Start();
            }
            // Lazy creation: only the first call constructs the runtime; later calls return the
            // same object.
            if(_haspInstance == null) {
                // create a singleton
                _haspInstance = new HaspRuntime();
            }
            return _haspInstance;
        }

        /// <summary>
        /// for the write_to_profile functionality...
        /// </summary>
        /// <param name="scope"></param>
        /// <returns></returns>
        private String Scope2String(HaspKeyType scope) {
            // Builds the scope passed to hasp.Login, limiting the search to one key type on the
            // local license manager. For example, HASP_SL_USER_MODE yields a hasp element of type
            // Hasp-SL-UserMode.
            string returnValue = string.Empty;
            switch(scope) {
                case HaspKeyType.HASP_HL:
                    returnValue = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                            "<haspscope>" +
                                            "   <hasp type =\"Hasp-HL\">" +
                                            "       <license_manager hostname=\"localhost\" />" +
                                            "   </hasp>" +
                                            "</haspscope>";
                    break;
                case HaspKeyType.HASP_SL:
                    returnValue = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                            "<haspscope>" +
                                            "   <hasp type =\"Hasp-SL\">" +
                                            "       <license_manager hostname=\"localhost\" />" +
                                            "   </hasp>" +
                                            "</haspscope>";
                    break;
                case HaspKeyType.HASP_SL_ADMIN_MODE:
                    returnValue = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                            "<haspscope>" +
                                            "   <hasp type =\"Hasp-SL-AdminMode\">" +
                                            "       <license_manager hostname=\"localhost\" />" +
                                            "   </hasp>" +
                                            "</haspscope>";
                    break;
                case HaspKeyType.HASP_SL_USER_MODE:
                    returnValue = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                            "<haspscope>" +
                                            "   <hasp type =\"Hasp-SL-UserMode\">" +
                                            "       <license_manager hostname=\"localhost\" />" +
                                            "   </hasp>" +
                                            "</haspscope>";
                    break;
                // Reached only for values outside the enum. Login then receives an empty scope
                // string.
                default:
                    returnValue = string.Empty;
                    break;
            }
            return returnValue;
        }


        /// <summary>
        /// Create a fingerprint for the license manager
        /// The returned value can be stored as a string or written to the HL key.
        /// </summary>
        /// <returns>Ath all success a XML struct with the fingerprint</returns>
        public String GenerateFingerprint() {
            // The scope names only the local license manager and no key type, so the fingerprint
            // describes the host rather than a particular key.
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                "<haspscope>" +
                                "   <license_manager hostname=\"localhost\" />" +
                                "</haspscope>";
            const string formatXMLstr = "<haspformat format=\"host_fingerprint\"/>";
            String returnValue = String.Empty;
            byte[] ByteVendorCode = Encoding.UTF8.GetBytes(vendor_code_string);
            HaspStatus status;

            // This uses the byte[] vendor-code overload. returnValue is replaced with the
            // runtime's XML only when the call succeeds.
            status = Hasp.GetInfo(scopeXMLstr, formatXMLstr, ByteVendorCode, ref returnValue);
            if(HaspStatus.StatusOk == status) {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.LoadXml(returnValue);
                XmlNodeList nodeList = xmlDocument.GetElementsByTagName("hasp_info");
                // Takes the first hasp_info element, drops its second child node, and returns that
                // element's outer XML. The XML declaration and anything outside hasp_info are
                // therefore not returned. This relies on hasp_info being present and having at
                // least two child nodes.
                nodeList[0].RemoveChild(nodeList[0].ChildNodes[1]);
                returnValue = nodeList[0].OuterXml;
                return returnValue;
            } else if(HaspStatus.EmptyScopeResults == status) {
                // An empty scope gets its own exception type. Every other non-OK status is wrapped
                // with its numeric value in HaspRuntimeOtherException.
                throw new HaspRuntimeEmptyScopeResults();
            } else {
                throw new HaspRuntimeOtherException(status);
            }
        }

        /// <summary>
        /// Get a XML format string used to request a V2C (license) file
        /// </summary>
        /// <returns>A XML format string</returns>
        public String GetRecipientInfo() {
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                "<haspscope>" +
                                "   <license_manager hostname=\"localhost\" />" +
                                "</haspscope>";

            // Asks for the local license manager's id and time attributes plus its hostname,
            // version and host_fingerprint elements, under a root element named location. The
            // runtime's reply is returned unchanged.
            string formatXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>\r\n" +
                                "<haspformat root=\"location\">\r\n" +
                                "  <license_manager>\r\n" +
                                "    <attribute name=\"id\"/>\r\n" +
                                "    <attribute name=\"time\"/>\r\n" +
                                "    <element name=\"hostname\"/>\r\n" +
                                "    <element name=\"version\"/>\r\n" +
                                "    <element name=\"host_fingerprint\"/>\r\n" +
                                "   </license_manager>\r\n" +
                                "</haspformat>";
            String returnValue = string.Empty;
            byte[] ByteVendorCode = Encoding.UTF8.GetBytes(vendor_code_string);
            HaspStatus status;

            status = Hasp.GetInfo(scopeXMLstr, formatXMLstr, ByteVendorCode, ref returnValue);
            if(HaspStatus.StatusOk == status) {
                return returnValue;
            } else if(HaspStatus.EmptyScopeResults == status) {
                throw new HaspRuntimeEmptyScopeResults();
            } else {
                throw new HaspRuntimeOtherException(status);
            }
        }

        /// <summary>
        /// Same query as GenerateFingerprint, but the scope is limited to Hasp-HL keys and the
        /// reply is returned without removing any child node.
        /// </summary>
        public String GenerateFingerprintOfHL() {
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                "<haspscope>" +
                                "   <hasp type =\"Hasp-HL\">" +
                                "       <license_manager hostname=\"localhost\" />" +
                                "   </hasp>" +
                                "</haspscope>";
            const string formatXMLstr = "<haspformat format=\"host_fingerprint\"/>";

            String returnValue = String.Empty;
            byte[] ByteVendorCode = Encoding.UTF8.GetBytes(vendor_code_string);
            HaspStatus status;

            status = Hasp.GetInfo(scopeXMLstr, formatXMLstr, ByteVendorCode, ref returnValue);
            if(HaspStatus.StatusOk == status) {
                return returnValue;
            } else if(HaspStatus.EmptyScopeResults == status) {
                throw new HaspRuntimeEmptyScopeResults();
            } else {
                throw new HaspRuntimeOtherException(status);
            }
        }

        /// <summary>
        /// Generates the data for an update to either an HL or SL key.
        /// </summary>
        /// <param name="keyId">The key identifier...</param>
        /// <returns>the update data - an XML string</returns>
        public String GenerateC2V(String keyId) {
            // A null or empty id is rejected before any runtime call. This throws the HL-not-found
            // exception whatever key type the caller meant.
            if(string.IsNullOrEmpty(keyId)) {
                throw new HaspRuntimeNotFoundHLKeyException();
            }
            string returnValue = string.Empty;
            // keyId is inserted verbatim into a double-quoted attribute, so it must be text that
            // is valid there.
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                "<haspscope>" +
                                "   <hasp id=\"" + keyId + "\" />" +
                                "</haspscope>";

            const string formatXMLstr = "<haspformat format=\"updateinfo\" />";
            byte[] ByteVendorCode = Encoding.UTF8.GetBytes(vendor_code_string);
            HaspStatus status;

            status = Hasp.GetInfo(scopeXMLstr, formatXMLstr, ByteVendorCode, ref returnValue);
            if(HaspStatus.StatusOk == status) {
                return returnValue;
            } else if(HaspStatus.EmptyScopeResults == status) {
                // Here an empty scope means no key matched keyId, so it is reported as having no
                // key to update rather than as an empty-scope error.
                throw new HaspRuntimeNoUpdateKeyException();
            } else {
                throw new HaspRuntimeOtherException(status);
            }
        }

        /// <summary>
        /// Requests a rehost transfer of the key protectKey to recipientId. The license data comes
        /// back in the returned string.
        /// </summary>
        public String GenerateH2H(String recipientId, String protectKey) {
            String returnValue = string.Empty;
            string rehostformat = "<rehost> " +
                                "<hasp id=\"" + protectKey + "\"/> " +
                                "</rehost>";

            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                "<haspscope>" +
                                "   <hasp id=\"" + protectKey + "\" />" +
                                "</haspscope>";
            // Logs out every open session before the transfer. The loop ends because each
            // successful Logout removes its session. A failed Logout throws, which leaves the loop
            // and skips the transfer.
            while(this._sessions.Count != 0)
                this.Logout(this._sessions.FirstOrDefault());
            // Transfer takes the vendor code as a string. The rehost element and the scope both
            // name the same protectKey.
            HaspStatus status = Hasp.Transfer(rehostformat, scopeXMLstr, vendor_code_string, recipientId, ref returnValue);
            if(status == HaspStatus.StatusOk) {
                return returnValue;
            } else if(status == HaspStatus.RehostNotAllowed) {
                throw new HaspRuntimeRehostNotAllowed();
            } else {
                throw new HaspRuntimeOtherException(status);
            }
        }

        /// <summary>
        /// Check if the function we are trying to access is installed
        /// lite version - no extended error handling.
        /// </summary>
        /// <param name="featureID">The feature we are trying to login to...</param>
        /// <param name="scope">The key type to search in...</param>
        /// <returns>true or false...</returns>
        public bool CheckLogin(int featureID, HaspKeyType scope) {
            // Checks for an existing session first. Any session whose feature id matches counts,
            // whatever scope it was opened with, and then no runtime call is made.
            Boolean contains = false;

            foreach(HaspSession item in this._sessions) {
                HaspFeature hf = item._hasp.Feature;
                if(hf.FeatureId.Equals(featureID)) {
                    contains = true;
                }
            }
            if(!contains) {
                HaspFeature feature = new HaspFeature(featureID);
                Hasp hasp = new Hasp(feature);
                byte[] bytes = Encoding.UTF8.GetBytes(vendor_code_string);
                HaspStatus status;

                // Only reached when no open session has this feature. A successful login stays
                // open in _sessions, so later CheckLogin calls for the same feature return true
                // without calling the runtime again.
                status = hasp.Login(bytes, this.Scope2String(scope));
                if(HaspStatus.StatusOk == status) {
                    // Add this session to our collection...
                    HaspSession session = new HaspSession(this, hasp);
                    this._sessions.Add(session);
                    return true;
                } else
                    return false;
            } else
                return true;
        }

        /// <summary>
        /// Register a session with the ride. That is we access a resource
        /// that's a managed by the Haps runtime environment. In this we 
        /// keep track of the number of accesses to Haps enabled modules
        /// using this session count.
        /// </summary>
        /// <param name="featureID">The feature to login to</param>
        /// <param name="scope">The key type to search in</param>
        /// <returns>The new session, or null if the login failed</returns>
        public HaspSession Login(int featureID, HaspKeyType scope) {
            // Unlike CheckLogin, this always opens a new session, even when one already exists for
            // the feature. Duplicate sessions each have to be logged out separately.
            HaspFeature feature = new HaspFeature(featureID);
            Hasp hasp = new Hasp(feature);
            byte[] bytes = Encoding.UTF8.GetBytes(vendor_code_string);
            HaspStatus status;

            // The scope comes from Scope2String, so the login is limited to the requested key type
            // on localhost.
            status = hasp.Login(bytes, this.Scope2String(scope));
            if(HaspStatus.StatusOk == status) {
                // Add this session to our collection...
                HaspSession session = new HaspSession(this, hasp);
                this._sessions.Add(session);
                return session;
            } else
                return null;
        }

        /// <summary>
        /// Update the V2C file (license package)
        /// </summary>
        /// <param name="v2c">The license package that we are going to install..</param>
        public void InstallV2C(string v2c) {
            string statusString = string.Empty;
            // Applies the package through the runtime. The acknowledgement text written to
            // statusString is not used.
            HaspStatus status = Hasp.Update(v2c, ref statusString);

            if(status != HaspStatus.StatusOk) {
                throw new HaspRuntimeOtherException(status);
            } else {
                // Set only on success and never reset, so GetInstallComplete reports whether any
                // V2C install has succeeded on this singleton. InstallH2H does not set it.
                this._installV2CComplete = true;
            }
        }

        /// <summary>
        /// Backing flag for GetInstallComplete; only InstallV2C writes it.
        /// </summary>
        private bool _installV2CComplete = false;
        public bool GetInstallComplete() {
            return _installV2CComplete;
        }

        /// <summary>
        /// Same Update call as InstallV2C, used for H2H data. A failure throws with the status;
        /// success changes no state.
        /// </summary>
        public void InstallH2H(string h2h) {
            string statusString = string.Empty;
            HaspStatus status = Hasp.Update(h2h, ref statusString);

            if(status != HaspStatus.StatusOk) {
                throw new HaspRuntimeOtherException(status);
            }
        }

        public Boolean Logout(HaspSession haspSession) {
            HaspStatus status;

            // Logs out the session's own Hasp handle. The session leaves _sessions only when the
            // logout succeeds; on failure it stays in the list and the status is thrown.
            status = haspSession._hasp.Logout();
            if(status == HaspStatus.StatusOk) {
                this._sessions.Remove(haspSession);
                return true;
            } else {
                throw new HaspRuntimeOtherException(status);
            }
        }

        /// <summary>
        /// Returns the id of the KeyInformation of HL
        /// </summary>
        public String GetHLKeyInfo() {
            // Scans the result of Keys, which re-queries the runtime and each key's products, for
            // type HASP-HL. If several HL keys exist the last one wins; if none exists the empty
            // string is returned.
            String returnValue = string.Empty;
            List<HaspProtectionKey> keyInfoList = this.Keys();
            for(int i = 0; i < keyInfoList.Count; i++) {
                if(keyInfoList[i].keyType == "HASP-HL") {
                    returnValue = keyInfoList[i].ID;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Queries every license manager the runtime can see and returns one single-entry
        /// dictionary per manager. The key is its ip and the value is hostname followed by the ip
        /// in parentheses.
        /// </summary>
        public List<Dictionary<string, string>> GetOtherPCInfo() {
            List<Dictionary<string, string>> returnValue = new List<Dictionary<string, string>>();
            //Scope
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                "<haspscope />";
            string data = String.Empty;
            string formatXMLstr = "<?xml version = \"1.0\" encoding = \"UTF-8\" ?><haspformat  root = \"hasp_info\">" +
                                "   <license_manager>" +
                                "       <element name = \"hostname\"/>" +
                                "       <element name = \"ip\"/>" +
                                "   </license_manager>" +
                                "</haspformat>";
            // The empty scope element applies no filter. A non-OK status returns the empty list
            // instead of throwing.
            if(Hasp.GetInfo(scopeXMLstr, formatXMLstr, vendor_code_string, ref data) != HaspStatus.StatusOk)
                return returnValue;
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(data);

            XmlElement xmlRoot = xmlDocument.DocumentElement;

            // Declared outside the loop, so a manager whose reply lacks a hostname or ip element
            // reuses the value from the manager before it.
            string hostname = string.Empty;
            string ip = string.Empty;
            foreach(XmlNode element in xmlRoot.ChildNodes) {
                string hostip = string.Empty;
                foreach(XmlNode item in element.ChildNodes) {
                    if(item.Name == "hostname") {
                        hostname = item.InnerText;
                    }
                    if(item.Name == "ip") {
                        ip = item.InnerText;
                    }
                }
                // Builds the display text as the hostname, a space, then the ip in parentheses.
                hostip = hostname + " (" + ip + ")";
                if(ip != "127.0.0.1") {
                    Dictionary<string, string> ipHostidict = new Dictionary<string, string>();
                    ipHostidict.Add(ip, hostip);
                    returnValue.Add(ipHostidict);
                }
            }
            return returnValue;
        }


        /// <summary>
        /// Get a list of all protection keys (HL and SL) and their respective
        /// licenses and features...
        /// </summary>
        /// <returns>The list of keys on success or empty</returns>
        public List<HaspProtectionKey> Keys() {
            // Returns one HaspProtectionKey per key the local license manager reports. The list is
            // empty when the query fails.
            List<HaspProtectionKey> keys = new List<HaspProtectionKey>();
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                "<haspscope>" +
                                "<license_manager hostname =\"localhost\" />" +
                                "</haspscope>";
            String out_data = string.Empty;
            // Get the keys that are detected...
            const string formatXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                        "<haspformat root=\"hasp_info\">" +
                                        "    <hasp>" +
                                        "        <element name=\"id\" />" +
                                        "        <element name=\"type\" />" +
                                        "    </hasp>" +
                                        "</haspformat>";


            // Uses the string vendor-code overload. Only id and type are asked for here; products
            // and features are loaded by the HaspProtectionKey constructor.
            HaspStatus out_status = Hasp.GetInfo(scopeXMLstr, formatXMLstr, vendor_code_string, ref out_data);

            if(out_status != HaspStatus.StatusOk)
                return keys;
            XmlDocument xmlDocument = new XmlDocument();
            if(out_status != HaspStatus.StatusOk)
                return keys;
            xmlDocument.LoadXml(out_data);
            XmlElement xmlRoot = xmlDocument.DocumentElement;
            // Each id element's next sibling is read as its type, which relies on the format
            // listing id before type. For example, a hasp element holding id 123 and type HASP-HL
            // gives a key with ID 123 and keyType HASP-HL.
            XmlNodeList slist = xmlRoot.GetElementsByTagName("id");
            string keytype = string.Empty;
            for(int i = 0; i < slist.Count; i += 1) {
                keytype = slist[i].NextSibling.InnerText;
                // Each constructor makes its own GetInfo call for the key's products, and each
                // qualifying product makes one more for its features.
                keys.Add(new HaspProtectionKey(slist[i].InnerXml, keytype));
            }
            return keys;
        }

        /// <summary>
        /// Opens a new session through Login on every call: HL selects the HASP_HL scope, otherwise
        /// SL admin mode. The session is added to Sessions and is not logged out here. If the login
        /// fails, Login returns null and the GetFile call throws.
        /// </summary>
        public void WriteToMemory(int featureID, String content,bool HL) {
            HaspSession session;
            if (HL) {
                session = this.Login(featureID, HaspKeyType.HASP_HL);
            } else {
                session = this.Login(featureID, HaspKeyType.HASP_SL_ADMIN_MODE);
            }
            var file = session._hasp.GetFile(HaspFileId.ReadWrite);
            //UTF-8 will be used by memory if write to memory from C# program.
            byte[] data = Encoding.UTF8.GetBytes(content);
            // Writes only data.Length bytes, so bytes left from a longer earlier value stay in
            // memory after them.
            file.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Opens a new session the same way as WriteToMemory, then reads the whole read/write
        /// memory file.
        /// </summary>
        public String ReadMemory(int featureID,bool HL) {
            HaspSession session;
            if (HL) {
                session = this.Login(featureID, HaspKeyType.HASP_HL);
            } else {
                session = this.Login(featureID, HaspKeyType.HASP_SL_ADMIN_MODE);
            }
            var file = session._hasp.GetFile(HaspFileId.ReadWrite);
            HaspStatus status;
            int size = 0;
            // The size reported by the runtime sets the buffer length, so the full memory file is
            // read, including unused space.
            status = file.FileSize(ref size);
            var data = new byte[size];
            file.Read(data, 0, data.Length);
            // Strips trailing zero bytes. For example, abc followed by five zero bytes returns
            // abc; any non-zero bytes left by an earlier, longer write are kept.
            return Encoding.UTF8.GetString(data).TrimEnd('\0');
        }

        /// <summary>
        /// A boolean function used to quickly check if we contain a feature.
        /// This function loads a list of protection keys and the checks vs the 
        /// features within. We perhaos will want to refresh this infrequently.
        /// If it's a HL and the state changes so a feature is newly added
        /// (with the key inserted) we need to refresh the list of products 
        /// (or features) available.
        /// </summary>
        /// <param name="feature">The feature to search for...</param>
        /// <returns>true|false</returns>
        public Boolean SearchFeatureID(int feature) {
            // Calls Keys each time, so every search re-queries the runtime for keys, products and
            // features. The first matching feature id returns true immediately.
            foreach(HaspProtectionKey key in this.Keys()) {
                foreach(SentinelProduct product in key.products) {
                    foreach(SentinelFeature feat in product.Features) {
                        if(feat.ID == feature)
                            return true;
                    }
                }
            }
            return false;
        }
    }
    /// <summary>
    /// Common base for the exception types below. Each subclass exposes a resource key in
    /// errorMessage rather than setting Exception.Message.
    /// </summary>
    public class HaspRuntimeException : SystemException {
        public HaspRuntimeException() {

        }

    }

    /// <summary>
    /// Carries only a message key; this type is not thrown by the code in this file.
    /// </summary>
    public class HaspRuntimeNotFoundTargetKey : HaspRuntimeException {
        public string errorMessage { get; set; }
        public HaspRuntimeNotFoundTargetKey() {
            this.errorMessage = "IDS_LICENSE_NOT_FOUND_TARGET_PROTECTION_KEY";
        }
    }

    /// <summary>
    /// Thrown by the fingerprint and recipient-info queries when the runtime reports an empty scope
    /// result.
    /// </summary>
    public class HaspRuntimeEmptyScopeResults : HaspRuntimeException {
        public string errorMessage { get; set; }
        public HaspRuntimeEmptyScopeResults() {
            this.errorMessage = "IDS_LICENSE_LDK_EMPTY_SCOPE_RESULTS";
        }
    }

    /// <summary>
    /// Thrown by GenerateC2V when no key matches the given id.
    /// </summary>
    public class HaspRuntimeNoUpdateKeyException : HaspRuntimeException {
        public string errorMessage { get; set; }
        public HaspRuntimeNoUpdateKeyException() {
            this.errorMessage = "IDS_LICENSE_NO_UPDATE_KEY";
        }
    }

    /// <summary>
    /// Thrown by GenerateH2H when the runtime reports that rehosting is not allowed.
    /// </summary>
    public class HaspRuntimeRehostNotAllowed : HaspRuntimeException {
        public string errorMessage { get; set; }
        public HaspRuntimeRehostNotAllowed() {
            this.errorMessage = "IDS_LICENSE_TRANSFER_REHOST_NOT_ALLOWED";
        }
    }

    /// <summary>
    /// Thrown by GenerateC2V for a null or empty key id.
    /// </summary>
    public class HaspRuntimeNotFoundHLKeyException : HaspRuntimeException {
        public string errorMessage { get; set; }
        public HaspRuntimeNotFoundHLKeyException() {
            this.errorMessage = "IDS_LICENSE_DONGLE_NO_EXIST";
        }
    }

    /// <summary>
    /// Wraps any other runtime status. HaspError keeps the numeric code, and errorMessage holds
    /// either a message key or translated text.
    /// </summary>
    public class HaspRuntimeOtherException : HaspRuntimeException {
        public string errorMessage { get; set; }
        public int HaspError { get; }
        /// <summary>
        /// The chained constructor runs first and stores the int status and message. The body then
        /// replaces errorMessage with the translated IDS_LICENSE_LDK_OTHER_ERROR text formatted
        /// with status, so the message argument has no lasting effect here.
        /// </summary>
        public HaspRuntimeOtherException(HaspStatus status, string message = "IDS_LICENSE_LDK_OTHER_ERROR") : this((int)status, message) {
            this.errorMessage = String.Format(TheGlobalization.Default.T((IDString)"IDS_LICENSE_LDK_OTHER_ERROR"), status);
        }
        /// <summary>
        /// With no status given, HaspError is -1; SentinelProduct uses this when its feature query
        /// fails.
        /// </summary>
        public HaspRuntimeOtherException(int error = -1, string message = "IDS_LICENSE_LDK_OTHER_ERROR") {
            this.errorMessage = message;
            this.HaspError = error;
        }
    }

    /// <summary>
    /// One key as reported by Keys, holding its id, its type text and the products read from the
    /// runtime for that id.
    /// </summary>
    public class HaspProtectionKey {
        public String ID { get; set; }
        public List<SentinelProduct> products;
        public String keyType { get; set; }

        /// <summary>
        /// Leaves keyType null and makes no runtime call.
        /// </summary>
        public HaspProtectionKey() {
            this.ID = string.Empty;
            this.products = new List<SentinelProduct>();
        }

        /// <summary>
        /// Create a protection key object. Contains the ID found and all products
        /// for that ID.
        /// </summary>
        /// <param name="id">The key id</param>
        public HaspProtectionKey(String id, String keytype) {
            // Assigned before the query because the scope below is built from this.ID.
            this.ID = id;
            this.products = new List<SentinelProduct>();
            this.keyType = keytype;
            string sentinelString = string.Empty;
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<haspscope>" +
                " <hasp id=\"" + this.ID + "\" />" +
                "</haspscope>";

            const string formatXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                        "<haspformat><product>" +
                                        "   <element name=\"id\" />" +
                                        "   <element name=\"name\" />" +
                                        "</product></haspformat>";

            // An empty scope result or any other non-OK status returns with no products; unlike
            // SentinelProduct, this constructor does not throw on a failed query.
            HaspStatus retval = Hasp.GetInfo(scopeXMLstr, formatXMLstr, HaspRuntime.vendor_code_string, ref sentinelString);
            if(retval == HaspStatus.EmptyScopeResults) {
                // if the license manager is installed but no keys connected.
                return;
            }
            XmlDocument xmlDocument = new XmlDocument();
            if(retval != HaspStatus.StatusOk)
                return;
            xmlDocument.LoadXml(sentinelString);
            XmlElement xmlRoot = xmlDocument.DocumentElement;

            // Ids and names are matched by index, which relies on each product in the reply having
            // exactly one id and one name.
            XmlNodeList ids = xmlRoot.GetElementsByTagName("id");
            XmlNodeList productNames = xmlRoot.GetElementsByTagName("name");

            for(int i = 0; i < ids.Count; ++i) {
                // Only ids of exactly four characters that start with 6 become products. For
                // example, 6001 is kept, while 7001 and 61 are skipped.
                if(ids[i].InnerXml.Length == 4 && ids[i].InnerXml.StartsWith("6")) {
                    this.products.Add(new SentinelProduct(int.Parse(ids[i].InnerXml, NumberStyles.AllowThousands), productNames[i].InnerXml, this.ID));
                }
            }
        }
    }

    public class SentinelProduct {
        /// <summary>
        /// The product id...
        /// </summary>
        public int ID { get; }
        /// <summary>
        /// The installed customate...
        /// </summary>
        public string Name { get; }
        /// <summary>
        /// A list of features...
        /// </summary>
        public List<SentinelFeature> Features { get; }

        /// <summary>
        /// Builds a product from an XmlNode whose second child node holds productName,
        /// productIdentifier and any productFeatureRef elements. Each productFeatureRef becomes a
        /// feature through the XmlNode constructor of SentinelFeature.
        /// </summary>
        public SentinelProduct(XmlNode xml) {
            this.Features = new List<SentinelFeature>();
            this.Name = xml.ChildNodes[1]["productName"].InnerXml;
            this.ID = int.Parse((xml.ChildNodes[1]["productIdentifier"].InnerXml), NumberStyles.AllowThousands);
            for(int i = 0; i < xml.ChildNodes[1].ChildNodes.Count; ++i) {
                if(xml.ChildNodes[1].ChildNodes[i].Name == "productFeatureRef") {
                    SentinelFeature newfeature = new SentinelFeature(xml.ChildNodes[1].ChildNodes[i]);
                    this.Features.Add(newfeature);
                }
            }
        }
        /// <summary>
        /// Queries the runtime for the features of product id on key, turning each feature's
        /// license into a term in seconds from the 1970 base before building SentinelFeature.
        /// </summary>
        public SentinelProduct(int id, string name, String key) {
            this.ID = id;
            this.Name = name;
            this.Features = new List<SentinelFeature>();


            int feature_id = 0;
            string name_str = string.Empty;
            int license_term = 0;
            string data = string.Empty;

            string ID_str = this.ID.ToString();
            string scopeXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                "<haspscope>" +
                "  <hasp id=\"" + key + "\">" +
                "        <product id=\"" + ID_str + "\" />" +
                " </hasp></haspscope>";

            const string formatXMLstr = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?>" +
                                        "<haspformat><feature>" +
                                        "   <attribute name=\"id\" />" +
                                        "   <attribute name=\"name\" />" +
                                        "   <attribute name=\"license\" />" +
                                        "</feature></haspformat>";

            // A failed query throws with code -1. Because this runs inside HaspProtectionKey's
            // constructor, the failure propagates out of Keys.
            if(Hasp.GetInfo(scopeXMLstr, formatXMLstr, HaspRuntime.vendor_code_string, ref data) != HaspStatus.StatusOk)
                throw new HaspRuntimeOtherException(-1);
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.LoadXml(data);
            XmlElement xmlRoot = xmlDocument.DocumentElement;
            XmlNodeList xmlNodeList = xmlRoot.ChildNodes;

            for(int i = 0; i < xmlNodeList.Count; i += 1) {
                // Reads id and name by position, relying on the format listing the id attribute
                // first and name second.
                feature_id = int.Parse(xmlNodeList[i].Attributes[0].Value, NumberStyles.AllowThousands);
                name_str = xmlNodeList[i].Attributes[1].Value;
                XmlAttributeCollection attrs = xmlNodeList[i].Attributes;
                XmlAttribute license_type = (XmlAttribute)attrs.GetNamedItem("license_type");
                XmlAttribute time_start = (XmlAttribute)attrs.GetNamedItem("time_start");
                XmlAttribute total_time = (XmlAttribute)attrs.GetNamedItem("total_time");
                // The license term is counted in seconds from the 1970 base. Perpetual uses
                // Int32.MaxValue as a marker that SentinelFeature turns into its far-future date.
                // A license type matching none of the three branches keeps license_term from the
                // previous feature in the loop.
                if(license_type.Value == "perpetual") {
                    license_term = Int32.MaxValue;
                } else if(license_type.Value == "expiration") {
                    license_term = Int32.Parse(((XmlAttribute)attrs.GetNamedItem("exp_date")).Value, System.Globalization.NumberStyles.AllowThousands);
                } else if(license_type.Value == "trial") {
                    string time_start_date = time_start.InnerText;
                    // uninitialized Initial time is currently 1970/1/1 0:00:00
                    if(time_start_date == "uninitialized") {
                        // Parsed with Kind Unspecified and subtracted from UtcNow, so the result
                        // is seconds since the 1970 base measured in UTC.
                        System.DateTime startTime = System.DateTime.Parse("1970/01/01 00:00:00");
                        // A trial that has not started is treated as starting now. For example,
                        // with total_time 2592000 the term ends 30 days from this call.
                        time_start_date = ((Int32)(System.DateTime.UtcNow - startTime).TotalSeconds).ToString();
                    }
                    if(Int32.TryParse(time_start_date, out int start) && Int32.TryParse(total_time.InnerText, out int term))
                        license_term = start + term;
                    else {
                        // A failed parse gives term 0, which SentinelFeature turns into the 1970
                        // base date itself.
                        TheLogger.Error("Failed to calculate license term.");
                        license_term = 0;
                    }
                }
                this.Features.Add(new SentinelFeature(feature_id, name_str, license_term));
            }
        }
    }

    /// <summary>
    /// One feature with its id, name, and either an expiry moment in LicenseTerm or a month count
    /// in License_Months, depending on which constructor built it.
    /// </summary>
    public class SentinelFeature {
        public int ID { get; }
        public string Name { get; }
        public DateTime LicenseTerm { get; }
        public int License_Months { get; }

        /// <summary>
        /// Decides the license kind from the text at ChildNodes[2].ChildNodes[1].ChildNodes[1].
        /// Time Period sets only License_Months and leaves LicenseTerm at its default; any other
        /// text leaves both at their defaults.
        /// </summary>
        public SentinelFeature(XmlNode xml) {
            this.Name = xml["featureName"].InnerXml;
            this.ID = int.Parse(xml["featureIdentifier"].InnerXml, NumberStyles.AllowThousands);
            if(xml.ChildNodes[2].ChildNodes[1].ChildNodes[1].InnerXml == "Perpetual") {
                LicenseTerm = new DateTime(2500, 12, 31, 0, 0, 0, DateTimeKind.Utc);
                License_Months = 0;
            } else if(xml.ChildNodes[2].ChildNodes[1].ChildNodes[1].InnerXml == "Expiration Date") {
                for(int i = 0; i < xml.ChildNodes[2].ChildNodes[1].ChildNodes.Count; ++i) {
                    if(xml.ChildNodes[2].ChildNodes[1].ChildNodes[i].InnerXml.Contains("<attributeName>EXPIRATION_DATE</attributeName>")) {
                        // The first three digit runs in the value text are taken as year, month
                        // and day in that order; any further numbers are ignored.
                        int[] dateinfo = Regex.Matches(xml.ChildNodes[2].ChildNodes[1].ChildNodes[i].ChildNodes[1].InnerXml, "[0-9]+").Cast<System.Text.RegularExpressions.Match>().Select(m => Int32.Parse(m.Value)).ToArray();
                        DateTime expireDate = new DateTime(dateinfo[0], dateinfo[1], dateinfo[2], 0, 0, 0, DateTimeKind.Utc);
                        LicenseTerm = expireDate;
                        License_Months = 0;
                    }
                }
            } else if(xml.ChildNodes[2].ChildNodes[1].ChildNodes[1].InnerXml == "Time Period") {
                XmlNode node = xml.ChildNodes[2].ChildNodes[1];
                License_Months = GetMonthsFeatureTerm(node);
            }

        }

        /// <summary>
        /// Finds the first child whose inner XML contains attributeId 4 and integer-divides its
        /// attributeValue by 30. For example, 90 gives 3 and 29 gives 0. Returns 0 when no such
        /// child or value exists.
        /// </summary>
        private int GetMonthsFeatureTerm(XmlNode feature) {
            int ret = 0;
            foreach(XmlNode xml in feature) {
                if(xml.InnerXml.Contains("<attributeId>4</attributeId>")) {
                    foreach(XmlNode node in xml) {
                        if(node.Name == "attributeValue") {
                            ret = int.Parse(node.InnerText);
                            return ret / 30;
                        }
                    }
                }
            }
            return ret;

        }
        /// <summary>
        /// Maps a term in seconds to LicenseTerm. Int32.MaxValue gives the fixed UTC far-future
        /// date; otherwise the seconds are added to the 1970 base, so 86400 gives one day after it
        /// with Kind Unspecified. License_Months stays 0.
        /// </summary>
        public SentinelFeature(int id, string name, int license_term) {
            this.ID = id;
            this.Name = name;
            DateTime startTime = System.DateTime.Parse("1970/01/01 00:00:00");
            if(license_term == Int32.MaxValue) {
                this.LicenseTerm = new DateTime(2500, 12, 31, 0, 0, 0, DateTimeKind.Utc);
            } else {
                this.LicenseTerm = startTime.AddSeconds(license_term);
            }
        }
        /// <summary>
        /// Formats LicenseTerm as a short date in the current culture. ToLocalTime treats an
        /// Unspecified value as UTC.
        /// </summary>
        public String LicenseTermConvert2LocalTime(Boolean NewLicense) {
            DateTime result;
            if(NewLicense) {
                result = this.LicenseTerm;
                // Midnight UTC plus 23 hours is 23:00 UTC, which is 18:00 on the same day at
                // UTC-5; without the shift it would show as the previous day.
                result = result.AddHours(23);   //Perpetual features are saved in UTC which is the +00:00 offset.
                result = result.ToLocalTime();  //This will shift the time to the correct time of the local system.
                return result.ToString("d");
            } else {
                result = this.LicenseTerm;
                result = result.ToLocalTime();  //This will shift the time to the correct time of the local system.
                return result.ToString("d");
            }
        }
    }
}
