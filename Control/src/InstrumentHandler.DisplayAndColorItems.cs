/*
 * Moves the instrument's display, observer and illuminant, color space, equation, custom item,
 * display data, group name, target filter, UV coefficient and tolerance settings between theSdk
 * and the shared instSettingsData model. Each getter calls a theSdk method that fills ref outputs,
 * then passes the result to ExecuteSdkGetApi or ExecuteSdkGetCapabilityApi with callbacks. The
 * callbacks either convert the raw value or take a fallback path: record the item through
 * AddNotSupportItemList, substitute a value from defultSettingParam and set the modified flag.
 * Capability getters turn the SDK's integer codes into resource-string lists through myIDConverter
 * tables. Setters map strings back through IDResourceConverter tables and call ExecuteSdkSetApi,
 * usually only when a modified flag is set. Every call targets connectedInstInfo.ComPort, and
 * several methods leave the raw SDK result in the shared ret field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    public partial class InstrumentHandler
    {
        // ---------------------------Display Type---------------------------------------
        private void ConvertDisplayTypeIDForGet(Dradevio.DisplayType type, bool isModified)
        {
            // Each flag is tested with (type & F) == F, so a flag made of several bits counts as
            // on only when all of its bits are set in type. Flags not set become false, so each
            // call rewrites all twelve display booleans instead of merging with earlier values.
            if ((type & Dradevio.DisplayType.ABS) == Dradevio.DisplayType.ABS)
            {
                instSettingsData.IsDisplayAbs = true;
            }
            else
            {
                instSettingsData.IsDisplayAbs = false;
            }
            // Every modified marker in this method gets the same isModified value, whatever its
            // flag's state, so one call marks the whole display-type group as changed or unchanged
            // together.
            instSettingsData.Modifies.IsModifiedIsDisplayAbs = isModified;

            if ((type & Dradevio.DisplayType.DIF) == Dradevio.DisplayType.DIF)
            {
                instSettingsData.IsDisplayDif = true;
            }
            else
            {
                instSettingsData.IsDisplayDif = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayDif = isModified;

            if ((type & Dradevio.DisplayType.ABSDIF) == Dradevio.DisplayType.ABSDIF)
            {
                instSettingsData.IsDisplayAbsDif = true;
            }
            else
            {
                instSettingsData.IsDisplayAbsDif = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayAbsDif = isModified;

            if ((type & Dradevio.DisplayType.CUSTOM) == Dradevio.DisplayType.CUSTOM)
            {
                instSettingsData.IsDisplayCustom = true;
            }
            else
            {
                instSettingsData.IsDisplayCustom = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayCustom = isModified;

            if ((type & Dradevio.DisplayType.ABSGRAPH) == Dradevio.DisplayType.ABSGRAPH)
            {
                instSettingsData.IsDisplayAbsGraph = true;
            }
            else
            {
                instSettingsData.IsDisplayAbsGraph = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayAbsGraph = isModified;

            if ((type & Dradevio.DisplayType.DIFGRAPH) == Dradevio.DisplayType.DIFGRAPH)
            {
                instSettingsData.IsDisplayDifGraph = true;
            }
            else
            {
                instSettingsData.IsDisplayDifGraph = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayDifGraph = isModified;

            if ((type & Dradevio.DisplayType.SPECGRAPH) == Dradevio.DisplayType.SPECGRAPH)
            {
                instSettingsData.IsDisplaySpecGraph = true;
            }
            else
            {
                instSettingsData.IsDisplaySpecGraph = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplaySpecGraph = isModified;

            if ((type & Dradevio.DisplayType.PASSFAIL) == Dradevio.DisplayType.PASSFAIL)
            {
                instSettingsData.IsDisplayPassFail = true;
            }
            else
            {
                instSettingsData.IsDisplayPassFail = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayPassFail = isModified;

            if ((type & Dradevio.DisplayType.METAMERISM) == Dradevio.DisplayType.METAMERISM)
            {
                instSettingsData.IsDisplayMI = true;
            }
            else
            {
                instSettingsData.IsDisplayMI = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayMI = isModified;

            if ((type & Dradevio.DisplayType.LINECHART) == Dradevio.DisplayType.LINECHART)
            {
                instSettingsData.IsDisplayLineGraph = true;
            }
            else
            {
                instSettingsData.IsDisplayLineGraph = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayLineGraph = isModified;

            if ((type & Dradevio.DisplayType.NJUDGE) == Dradevio.DisplayType.NJUDGE)
            {
                instSettingsData.IsDisplayAudi2000Ec = true;
            }
            else
            {
                instSettingsData.IsDisplayAudi2000Ec = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayAudi2000Ec = isModified;

            if ((type & Dradevio.DisplayType.PARAMETRIC) == Dradevio.DisplayType.PARAMETRIC)
            {
                instSettingsData.IsDisplayAudi2000Ep = true;
            }
            else
            {
                instSettingsData.IsDisplayAudi2000Ep = false;
            }
            instSettingsData.Modifies.IsModifiedIsDisplayAudi2000Ep = isModified;
        }

        /// <summary>
        /// This is the shape every capability getter here shares. The theSdk call runs while the
        /// arguments are evaluated, before ExecuteSdkGetCapabilityApi is entered, so the lambda,
        /// which captures mode as a variable, sees the list the SDK filled. _capType is filled but
        /// not read. The conversion lambda is the only thing that replaces tmp, so if it never
        /// runs, cap is an empty list, not null.
        /// </summary>
        private int GetCapabilityOfDisplayType(out List<string> cap)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfDisplayType(ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                   () => this.ConvertParamIntToString(this.myIDConverter.DisplayTypeResourceTable,
                                                                          mode, out tmp),
                                                                          "GetCapabilityOfDisplayType");

            cap = tmp;

            return errid;
        }

        /// <summary>
        /// Sends the whole display mask in one call, rebuilt from the twelve booleans, and only
        /// when IsDisplayTypeModified reports a change. A change to any single flag therefore
        /// resends all of them.
        /// </summary>
        private void SetDisplayType()
        {
            if (IsDisplayTypeModified())
            {
                ExecuteSdkSetApi(theSdk.SetDisplayType(ConvertDisplayTypeIDForSet(), this.connectedInstInfo.ComPort),
                                         "SetDisplayType");
            }
        }

        /// <summary>
        /// Reverse of ConvertDisplayTypeIDForGet: it starts from an empty mask and ORs in the enum
        /// flag for each boolean that is true. Only the twelve tested flags survive a read and
        /// write round trip, because the getter keeps nothing else from the mask.
        /// </summary>
        private Dradevio.DisplayType ConvertDisplayTypeIDForSet()
        {
            Dradevio.DisplayType type = (Dradevio.DisplayType)0;
            if (instSettingsData.IsDisplayAbs)
            {
                type |= Dradevio.DisplayType.ABS;
            }
            if (instSettingsData.IsDisplayDif)
            {
                type |= Dradevio.DisplayType.DIF;
            }
            if (instSettingsData.IsDisplayAbsDif)
            {
                type |= Dradevio.DisplayType.ABSDIF;
            }
            if (instSettingsData.IsDisplayCustom)
            {
                type |= Dradevio.DisplayType.CUSTOM;
            }
            if (instSettingsData.IsDisplayAbsGraph)
            {
                type |= Dradevio.DisplayType.ABSGRAPH;
            }
            if (instSettingsData.IsDisplayDifGraph)
            {
                type |= Dradevio.DisplayType.DIFGRAPH;
            }
            if (instSettingsData.IsDisplaySpecGraph)
            {
                type |= Dradevio.DisplayType.SPECGRAPH;
            }
            if (instSettingsData.IsDisplayPassFail)
            {
                type |= Dradevio.DisplayType.PASSFAIL;
            }
            if (instSettingsData.IsDisplayMI)
            {
                type |= Dradevio.DisplayType.METAMERISM;
            }
            if (instSettingsData.IsDisplayLineGraph)
            {
                type |= Dradevio.DisplayType.LINECHART;
            }
            if (instSettingsData.IsDisplayAudi2000Ec)
            {
                type |= Dradevio.DisplayType.NJUDGE;
            }
            if (instSettingsData.IsDisplayAudi2000Ep)
            {
                type |= Dradevio.DisplayType.PARAMETRIC;
            }
            return type;
        }

        //--------------------------------------- Observer and Illminant ----------------------------

        private int GetObsIlluminant(int num, out Dradevio.Observer obs, out Dradevio.Illuminant ill, out bool isModified)
        {
            // Reads observer and illuminant pair num. num 0 is the first pair and any other value
            // is the second, matching the 0 and 1 that SetObsIlluminant1 and SetObsIlluminant2
            // send. The work is done on locals because C# lambdas cannot capture out parameters,
            // and the locals are copied out after the call.
            Dradevio.Observer tmpObs = default(Dradevio.Observer);
            Dradevio.Illuminant tmpIll = default(Dradevio.Illuminant);
            bool tmpIsModified = false;

            int errid = ExecuteSdkGetApi(theSdk.GetObserverAndIlluminant(num, ref tmpObs, ref tmpIll, this.connectedInstInfo.ComPort),
                                         () => {  
                                                  if (num == 0)
                                                  {   
                                                      // On the fallback path the not-supported resource ID
                                                      // depends on which pair was asked for, so the two
                                                      // pairs are reported separately.
                                                      AddNotSupportItemList("ID_STCONFIG_DEFAULT_OBSILL1");
                                                  }
                                                  else
                                                  {
                                                      AddNotSupportItemList("ID_STCONFIG_DEFAULT_OBSILL2");
                                                  }
                                                  // Defaults come per pair from defultSettingParam.
                                                  // isModified is reported true so the caller can tell
                                                  // the values were substituted, not read.
                                                  tmpObs = defultSettingParam.GetObserverDefault(num);
                                                  tmpIll = defultSettingParam.GetIlluminantDefault(num);
                                                  tmpIsModified = true;
                                               },
                                         "GetObsIlluminant"
                                        );

            obs = tmpObs;
            ill = tmpIll;
            isModified = tmpIsModified;

            return errid;
        }

        /// <summary>
        /// An illNum above zero selects the indexed theSdk overload. The default -1, zero and any
        /// negative value all select the overload without an index. The measured-value list is
        /// created here and never returned.
        /// </summary>
        public string GetUserIllminant(int illNum = -1)
        {
            List<double> lastMeasValue = new List<double>();
            string userIllName;
            if (illNum > 0)
            {
                ret = theSdk.GetUserIlluminant(illNum, lastMeasValue, out userIllName, this.connectedInstInfo.ComPort);
            }
            else
            {
                ret = theSdk.GetUserIlluminant(lastMeasValue, out userIllName, this.connectedInstInfo.ComPort);
            }

            // ret is the shared field, so after this call it holds this result whether the read
            // succeeds or throws.
            if (IsSucceeded(ret.errorCode))
            {
                // Names come back padded, so they are trimmed before use. On failure an
                // SDKException carrying ret is thrown instead of returning an empty name.
                userIllName = userIllName.Trim();
                return userIllName;
            }
            else
            {
                throw new SDKException("Get User Illminant Error",
                                         "ID_ERROR_SETTING_GET",
                                         ret);
            }
        }

        /// <summary>
        /// Same capability pattern as GetCapabilityOfDisplayType, for observer pair num and its own
        /// resource table.
        /// </summary>
        private int GetCapabilityOfObserver(int num, out List<string> cap)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfObserver(num, ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                   () => this.ConvertParamIntToString(this.myIDConverter.ObserverResourceTable,
                                                                          mode, out tmp),
                                                                          "GetCapabilityOfObserver");
            cap = tmp;

            return errid;
        }

        private int GetCapabilityOfIllminant(int num, out List<string> cap)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            // Besides converting codes to strings, this callback also loads user illuminant names
            // into instSettingsData.UserIllname when the capability list includes user
            // illuminants.
            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfIlluminant(num, ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                   () => { 
                                                            this.ConvertParamIntToString(this.myIDConverter.IlluminantResourceTable,
                                                                                                mode, out tmp);
                                                            // The multiple-user check is tested first and wins
                                                            // over the single user-defined check, so an
                                                            // instrument reporting both gets three names, not
                                                            // one.
                                                            if (HasMultiUserIllminant(mode))
                                                            {
                                                                // Names are fetched only for pair 0 or while
                                                                // UserIllname is still empty. Querying pair 1 after
                                                                // pair 0 therefore adds nothing, and new names are
                                                                // appended to whatever the list already holds.
                                                                if (num == 0 || instSettingsData.UserIllname.Count == 0)
                                                                {
                                                                    // Indices 0, 1 and 2 are requested. Index 0 goes to
                                                                    // the overload without an index, because
                                                                    // GetUserIllminant only indexes values above zero.
                                                                    // An SDKException from any of these calls is not
                                                                    // caught in this callback.
                                                                    for (int i = 0; i < 3; i++)
                                                                    {
                                                                        instSettingsData.UserIllname.Add(GetUserIllminant(i));
                                                                    }
                                                                }
                                                            }
                                                            else if (HasUserIllminant(mode))
                                                            {
                                                                if (num == 0 || instSettingsData.UserIllname.Count == 0)
                                                                {
                                                                    // Single user illuminant: one name, read through the
                                                                    // overload without an index.
                                                                    instSettingsData.UserIllname.Add(GetUserIllminant());
                                                                }
                                                            }

                                                        },
                                                        "GetCapabilityOfIllminant");

            cap = tmp;

            return errid;

        }

        /// <summary>
        /// Both checks look for one enum code in the raw integer capability list, before any
        /// conversion to strings.
        /// </summary>
        private bool HasUserIllminant(List<int> illuminantCapabilityList)
        {
            return illuminantCapabilityList.Contains((int)Dradevio.IlluminantParam.USERDEF);
        }

        private bool HasMultiUserIllminant(List<int> illuminantCapabilityList)
        {
            return illuminantCapabilityList.Contains((int)Dradevio.IlluminantParam.UMULTIPLE_USER_ILLUMINANTS);
        }


        private void SetObsIlluminant1()
        {
            // Observer and illuminant go to theSdk as one pair, so a change to either one sends
            // both current values for pair 0. The stored resource strings are mapped back to SDK
            // IDs through IDResourceConverter tables.
            if (this.InstSettingsData.Modifies.IsModifiedObserver1 ||
                 this.InstSettingsData.Modifies.IsModifiedIllminant1)
            {
                ExecuteSdkSetApi(theSdk.SetObserverAndIlluminant(0,
                                                                this.IDResourceConverter.ObserverIDTable[this.instSettingsData.Observer1],
                                                                this.IDResourceConverter.IlluminantIDTable[this.instSettingsData.Illminant1],
                                                                this.connectedInstInfo.ComPort),
                                "SetObsIlluminant1");
            }
        }

        private void SetObsIlluminant2()
        {
            // Same as SetObsIlluminant1, but for pair 1 using the second observer and illuminant.
            if (this.InstSettingsData.Modifies.IsModifiedObserver2 ||
                 this.InstSettingsData.Modifies.IsModifiedIllminant2)
            {
                ExecuteSdkSetApi(theSdk.SetObserverAndIlluminant(1,
                                                                this.IDResourceConverter.ObserverIDTable[this.instSettingsData.Observer2],
                                                                this.IDResourceConverter.IlluminantIDTable[this.instSettingsData.Illminant2],
                                                                this.connectedInstInfo.ComPort),
                                "SetObsIlluminant2");
            }
        }

        //----------------------------------ColorSpace-------------------
        private int GetColorSpace(out Dradevio.ColorSpace colorSpace, out bool isModified)
        {
            // Same fallback pattern as GetObsIlluminant, with locals copied out for the same
            // lambda reason. The fallback records the color space item as unsupported and returns
            // the default color space with isModified true.
            Dradevio.ColorSpace tmpColorSpace = default(Dradevio.ColorSpace);
            bool tmpIsModified = false;

            int errid = ExecuteSdkGetApi(theSdk.GetColorSpace(ref tmpColorSpace, this.connectedInstInfo.ComPort),
                                         () => { 
                                               AddNotSupportItemList("ID_STCONFIG_MEASCOND_DISPLAY_COLORSPACE"); 
                                               tmpColorSpace = defultSettingParam.GetColorSpaceDefault();
                                               tmpIsModified = true;
                                             },
                                        "GetColorSpace"
                                        );

            colorSpace = tmpColorSpace;
            isModified = tmpIsModified;
            return errid;
        }

        private int GetCapabilityOfColorSpace(out List<string> cap)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            // Color space capability codes are converted through ColorSpaceResourceTable. cap is
            // empty if the conversion never runs.
            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfColorSpace(ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                   () => this.ConvertParamIntToString(this.myIDConverter.ColorSpaceResourceTable,
                                                                          mode, out tmp),
                                                                          "GetCapabilityOfColorSpace");

            cap = tmp;

            return errid;
        }

        private void SetColorSpace()
        {
            // Written only when its modified flag is set. The stored resource string is mapped to
            // the SDK enum through ColorSpaceIDTable.
            if (this.InstSettingsData.Modifies.IsModifiedColorSpace)
            {
                ExecuteSdkSetApi(theSdk.SetColorSpace(this.IDResourceConverter.ColorSpaceIDTable[this.instSettingsData.ColorSpace],
                                                         this.connectedInstInfo.ComPort),
                                 "SetColorSpace");
            }
        }

        // --------------------------------Equation------------------------------------------
        private int GetEquation(out Dradevio.Equation equation, out bool isModified)
        {
            // Same fallback pattern for the equation. The default equation and isModified true
            // replace an unreadable value.
            Dradevio.Equation tmpEquation = default(Dradevio.Equation);
            bool tmpIsModified = false;

            int errid = ExecuteSdkGetApi(theSdk.GetEquation(ref tmpEquation, this.connectedInstInfo.ComPort),
                                        () => 
                                        { AddNotSupportItemList("ID_STCONFIG_MEASCOND_DISPLAY_EQUATION"); 
                                          tmpEquation = defultSettingParam.GetEquationDefault();
                                          tmpIsModified = true;
                                        },
                                        "GetEquation");

            equation = tmpEquation;

            isModified = tmpIsModified;

            return errid;
        }

        private int GetCapabilityOfEquation(out List<string> cap)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            // Equation capability codes are converted through EquationResourceTable, following the
            // shared capability pattern.
            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfEquation(ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                   () => this.ConvertParamIntToString(this.myIDConverter.EquationResourceTable,
                                                                          mode, out tmp),
                                                                          "GetCapabilityOfEquation");

            cap = tmp;
            return errid;
        }

        private void SetEquation()
        {
            // Written only when its modified flag is set, after mapping the stored string through
            // EquationIDTable.
            if (this.InstSettingsData.Modifies.IsModifiedEquation)
            {
                ExecuteSdkSetApi(theSdk.SetEquation(this.IDResourceConverter.EquationIDTable[this.instSettingsData.Equation],
                                                         this.connectedInstInfo.ComPort),
                                 "SetEquation");
            }
        }

        //---------------Custom-------------------------
        private int GetCustomItem(int num, out CustomID customID, out bool isModified)
        {
            // Custom item slot num uses the two-callback form of ExecuteSdkGetApi. The first
            // callback converts the raw SDK value to a CustomID through SDKToAppCustomIDConverter.
            // The second records the item as unsupported and falls back to the slot default. tmp
            // starts at that default, so customID is defined even if neither callback runs.
            Dradevio.CustomItem tmpcustomItem = default(Dradevio.CustomItem);
            bool tmpIsModified = false;
            CustomID tmp = defultSettingParam.GetCustomItemDefault(num);

            int errid = ExecuteSdkGetApi(theSdk.GetCustomItem(num, ref tmpcustomItem, this.connectedInstInfo.ComPort),
                                               () => tmp = this.ConvertSDKIdToAppId(sDKFunctionIDConverter.SDKToAppCustomIDConverter, (int)tmpcustomItem),
                                               () => {
                                                       AddNotSupportItemList("ID_STCONFIG_MEASCOND_DISPLAY_CUSTOM");
                                                       tmp = defultSettingParam.GetCustomItemDefault(num);
                                                       tmpIsModified = true;
                                                     },
                                               "GetCustomItem");

            customID = tmp;
            isModified = tmpIsModified;
            return errid;
        }

        private string GetCustomItemByIndex(int num, out bool isModified)
        {
            CustomID customID;
            // The error code from GetCustomItem is discarded. A failed read still yields the
            // resource string of whatever CustomID came back, such as the slot default.
            GetCustomItem(num, out customID, out isModified);
            return IDResourceConverter.CustomItemResourceTable[customID];
        }

        /// <summary>
        /// Maps each raw integer code to the TSDK enum with Enum.ToObject and looks it up in
        /// converter. Any failure, such as an unknown code or a TSDK that is not an enum, is
        /// rethrown as a bare Exception with no message or inner exception.
        /// </summary>
        private List<TAPP> ConvertSDKIdListToAppIdList<TSDK, TAPP>(Dictionary<TSDK, TAPP> converter, List<int> from)
        {
            try
            {
                List<TAPP> result = new List<TAPP>();
                foreach (int customItem in from)
                {
                    result.Add(converter[(TSDK)Enum.ToObject(typeof(TSDK), customItem)]);
                }
                // Results are sorted by TAPP's default comparer, so output order follows the
                // application IDs, not the SDK order. Example: SDK codes whose application IDs are
                // 5 and 2 come back as 2, 5.
                result.Sort();
                return result;
            }
            catch
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Single-value form of the list conversion above. Any lookup or enum conversion failure
        /// becomes the same bare Exception.
        /// </summary>
        private TAPP ConvertSDKIdToAppId<TSDK, TAPP>(Dictionary<TSDK, TAPP> converter, int from)
        {
            try
            {
                return converter[(TSDK)Enum.ToObject(typeof(TSDK), from)];
            }
            catch
            {
                throw new Exception();
            }
        }

        /// <summary>
        /// Reverse lookup from application ID to SDK value. A missing key also ends in a bare
        /// Exception.
        /// </summary>
        private TSDK ConvertAppIDToSDK<TAPP, TSDK>(Dictionary<TAPP, TSDK> converter, TAPP id)
        {
            try
            {
                return converter[id];
            }
            catch
            {
                throw new Exception();
            }
        }

        private int GetCapabilityOfCustomItem(out List<string> cap)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfCustomItem(ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                   () => {
                                                            List<int> tmpInt = new List<int>();
                                                            tmpInt = ConvertSDKIdListToAppIdList(sDKFunctionIDConverter.SDKToAppCustomIDConverter,
                                                                                                  mode).Select(item => (int)item).ToList();
                                                            this.ConvertParamIntToString(this.myIDConverter.CustomItemResourceTable,
                                                                                                 tmpInt,
                                                                                                 out tmp);
                                                        },
                                                   "GetCapabilityOfCustomItem");

            cap = tmp;

            return errid;
        }

        private void SetCustomItem(CustomID customItem, int num, bool isModified)
        {
            // num is the slot index. isModified comes from the caller rather than from
            // instSettingsData.Modifies, so the caller decides whether anything is written.
            if (isModified)
            {
                // An application ID missing from AppToSDKCustomIDConverter throws here, before any
                // SDK call is made.
                Dradevio.CustomItem customItemSDK = ConvertAppIDToSDK(sDKFunctionIDConverter.AppToSDKCustomIDConverter, customItem);
                ExecuteSdkSetApi(theSdk.SetCustomItem(num, customItemSDK, this.connectedInstInfo.ComPort),
                                 "SetCustomItem");
            }
        }

        //--------------------DisplayData--------------------------
        private int GetDisplayData(out Dradevio.DisplayData displayData, out bool isModified)
        {
            // Same fallback pattern for display data. The fallback reports the display direction
            // resource ID as unsupported and returns the default with isModified true.
            Dradevio.DisplayData tmpDisplayData = default(Dradevio.DisplayData);
            bool tmpIsModified = false;

            int errid = ExecuteSdkGetApi(theSdk.GetDisplayData(ref tmpDisplayData, this.connectedInstInfo.ComPort),
                                         () => { 
                                               AddNotSupportItemList("ID_STCONFIG_MEASCOND_DISPLAY_DIRECTION");
                                               tmpDisplayData = defultSettingParam.GetDisplayDataDefault();
                                               tmpIsModified = true;
                                             },
                                         "GetDisplayData");

            displayData = tmpDisplayData;
            isModified = tmpIsModified;

            return errid;
        }

        private int GetCapabilityOfDisplayData(out List<string> displayData)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            // Display data capability codes are converted through DisplayDataResourceTable. The
            // out parameter is the resulting string list.
            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfDisplayData(ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                  () => this.ConvertParamIntToString(this.myIDConverter.DisplayDataResourceTable,
                                                                                     mode, out tmp),
                                                 "GetCapabilityOfDisplayData");

            displayData = tmp;
            return errid;
        }

        private void SetDisplayData()
        {
            // Written only when its modified flag is set, after mapping the stored string through
            // DisplayDataIDTable.
            if (this.InstSettingsData.Modifies.IsModifiedDisplayData)
            {
                ExecuteSdkSetApi(theSdk.SetDisplayData(this.IDResourceConverter.DisplayDataIDTable[this.InstSettingsData.DisplayData],
                                                         this.connectedInstInfo.ComPort),
                                 "Set displayData Error");
            }
        }

        // ---------------------All Group Name -------------------------
        private int GetAllGroupName(out List<string> groupList, out List<bool> isModified)
        {
            // Reads group names numbered from 1 up to 50 and appends one name and one modified
            // flag per group, so both lists grow together and stay the same length. The loop stops
            // as soon as a read returns ERR_NO_ACCESSORY, so the lists can end up shorter than 50.
            // errid is the result of the last read made.
            int errid = (int)Dradevio.ReturnValue.ERR_NO_ACCESSORY;
            List<string> tmp = new List<string>();
            List<bool> tmpIsModified = new List<bool>();
            for (int i = 1; i < 51; i++)
            {
                // name is reset for each group and captured by the callbacks, which run after
                // theSdk has filled it.
                string name = "";

                errid = ExecuteSdkGetApi(theSdk.GetGroupName(i, ref name, this.connectedInstInfo.ComPort),
                                        () => { 
                                                 // A successful read keeps the name without trailing
                                                 // padding and marks it unmodified.
                                                 tmp.Add(name.TrimEnd());
                                                 tmpIsModified.Add(false);
                                              },
                                        () => { 
                                                 AddNotSupportItemList("ID_STCONFIG_GROUP_TABLE"); 
                                                 // The fallback keeps the lists aligned by adding an
                                                 // empty name marked modified, and records the whole
                                                 // group table as unsupported.
                                                 tmp.Add("");
                                                 tmpIsModified.Add(true);
                                               },
                                        "GetAllGroupName");

                // This check runs after the callbacks, so the group that returned ERR_NO_ACCESSORY
                // may already have an entry in both lists.
                if (errid == (int)Dradevio.ReturnValue.ERR_NO_ACCESSORY)
                {
                    break;
                }
            }

            groupList = tmp;
            isModified = tmpIsModified;
            return errid;
        }

        private void SetAllGroupName()
        {
            // Table index i holds group i + 1, matching the 1-based numbers that GetAllGroupName
            // reads. Both AllGroupNameTable and IsModifiedAllGroupNameTable must hold at least 50
            // entries.
            for (int i = 0; i < 50; i++)
            {
                // Only groups whose own flag is set are written, each with a separate SDK call.
                if (instSettingsData.Modifies.IsModifiedAllGroupNameTable[i])
                {
                    ExecuteSdkSetApi(theSdk.SetGroupName((i + 1),
                                                             instSettingsData.AllGroupNameTable[i],
                                                             this.connectedInstInfo.ComPort),
                                      "SetAllGroupName");
                }
            }
        }

        //------------------Coefficient for UVC----------------------------

        private Dradevio.MeasArea GetPresentMeasArea()
        {
            // Reads the current measurement area, which CheckUVCCoefficient uses for both
            // coefficient queries.
            Dradevio.MeasArea measArea = default(Dradevio.MeasArea);
            try
            {
                ret = theSdk.GetMeasurementArea(ref measArea, this.connectedInstInfo.ComPort);
            }
            catch
            {
                // Any exception from theSdk is rethrown as an SDKException carrying the shared ret
                // field.
                throw new SDKException("Get Measurement Area Error",
                                            "ID_ERROR_SETTING_GET",
                                            ret);
            }
            return measArea;
        }

        /// <summary>
        /// Queries the UV adjustment coefficient only to learn whether one exists. The returned
        /// condition and the freshly created UvAdjustCoef are not used afterwards.
        /// </summary>
        private bool GetHasUVCoefficient(Dradevio.MeasArea measArea, Dradevio.UvAdjustDataType sc)
        {
            Dradevio.CondUvAdjust condAdjust = default(Dradevio.CondUvAdjust);
            ret = theSdk.GetCoefForUvAdjust(measArea, sc, ref condAdjust, new Dradevio.UvAdjustCoef(), this.connectedInstInfo.ComPort);

            // There are three outcomes. Success gives true, ERR_NO_COEF_UNSUPPORTED gives false,
            // and any other error code throws an SDKException built from ret.
            if (IsSucceeded(ret.errorCode))
            {
                return true;
            }
            else if (ret.errorCode == (int)Dradevio.ReturnValue.ERR_NO_COEF_UNSUPPORTED)
            {
                return false;
            }
            else
            {
                throw new SDKException("Get Coefficient for UVC Error",
                                         "ID_ERROR_SETTING_GET",
                                         ret);
            }
        }

        private void CheckUVCCoefficient()
        {
            // Replaces HasUVCCoefficient with a new dictionary on every call. On a normal return
            // it holds exactly three keys: the SCI, SCE and SCIE_AUTOSWITCH resource strings.
            HasUVCCoefficient = new Dictionary<string, bool>();
            // The SDK is queried only when SCI_UVC appears in the measurement-condition capability
            // list. Otherwise no SDK call is made and all three entries are false.
            if (CapabilityofSettingItemList.MeasCondUvTable.Contains(this.IDResourceConverter.MeasCondUvResourceTable[Dradevio.MeasCondUv.SCI_UVC]))
            {
                Dradevio.MeasArea measArea = GetPresentMeasArea();

                // SCI takes the TYPE_460 result and SCE takes the TYPE_420 result, both for the
                // one area read above.
                bool hasUVC_R460Coe = GetHasUVCoefficient(measArea, Dradevio.UvAdjustDataType.TYPE_460);
                bool hasUVC_R420Coe = GetHasUVCoefficient(measArea, Dradevio.UvAdjustDataType.TYPE_420);
                HasUVCCoefficient.Add(this.IDResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.SCI], hasUVC_R460Coe);
                HasUVCCoefficient.Add(this.IDResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.SCE], hasUVC_R420Coe);

                // The auto-switch entry is true only when both coefficients exist. Example:
                // TYPE_460 found and TYPE_420 unsupported gives SCI true, SCE false and
                // auto-switch false.
                if (hasUVC_R460Coe && hasUVC_R420Coe)
                {
                    HasUVCCoefficient.Add(this.IDResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.SCIE_AUTOSWITCH], true);
                }
                else
                {
                    HasUVCCoefficient.Add(this.IDResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.SCIE_AUTOSWITCH], false);
                }
            }
            else
            {
                HasUVCCoefficient.Add(this.IDResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.SCI], false);
                HasUVCCoefficient.Add(this.IDResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.SCE], false);
                HasUVCCoefficient.Add(this.IDResourceConverter.MeasCondScieResourceTable[Dradevio.MeasCondScie.SCIE_AUTOSWITCH], false);
            }
        }

        //----------------------------Target Filter-----------------------------

        private int GetTargetFilter(out Dradevio.FilterIndex filterIndex, out List<int> groups, out bool isModified)
        {
            // tmpGroups starts null. theSdk fills it through the ref parameter, or the fallback
            // replaces it with the default group list, together with the default filter index and
            // isModified true.
            Dradevio.FilterIndex tmpFilterIndex = default(Dradevio.FilterIndex);
            List<int> tmpGroups = null;
            bool tmpIsModified = false;

            int errid = ExecuteSdkGetApi(theSdk.GetTargetFilter(ref tmpFilterIndex, ref tmpGroups, this.connectedInstInfo.ComPort),
                                         () => { 
                                               AddNotSupportItemList("ID_STCONFIG_TARGET_FILTER");
                                               tmpFilterIndex = defultSettingParam.GetTargetFilterDefault();
                                               tmpGroups = defultSettingParam.GetGroupsDefault();
                                               tmpIsModified = true;
                                             },
                                         "GetTargetFilter");
            filterIndex = tmpFilterIndex;
            groups = tmpGroups;
            isModified = tmpIsModified;

            return errid;
        }

        private int GetCapabilityOfTargetFilter(out List<string> cap)
        {
            List<int> mode = null;
            List<string> tmp = new List<string>();
            Dradevio.CapType _capType = default(Dradevio.CapType);

            // Target filter capability codes are converted through TargetFilterResourceTable,
            // following the shared capability pattern.
            int errid = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfTargetFilter(ref _capType, ref mode, this.connectedInstInfo.ComPort),
                                                  () => this.ConvertParamIntToString(this.myIDConverter.TargetFilterResourceTable,
                                                                                     mode, out tmp),
                                                 "GetCapabilityOfTargetFilter");

            cap = tmp;
            return errid;
        }

        private void SetTargetFilter()
        {
            // The filter index and the selected-group table go to theSdk in one call, so a change
            // to either one resends both.
            if (this.InstSettingsData.Modifies.IsModifiedTargetFilter ||
                 this.InstSettingsData.Modifies.IsModifiedSelectGroupFilterTable)
            {
                ExecuteSdkSetApi(theSdk.SetTargetFilter(this.IDResourceConverter.TargetFilterIDTable[instSettingsData.TargetFilter],
                                                             instSettingsData.SelectGroupFilterTable,
                                                             this.connectedInstInfo.ComPort),
                                 "SetTargetFilter");
            }
        }

        //-------------------Default Tolerance--------------------------------------------------

        private int GetDefaultTolerance(Dradevio.DataForm data, int obsIllnum, out Dradevio.ToleranceData tolerance, Dradevio.ToleranceData toleranceData1 = null)
        {
            // Builds the request for GetTolerance: one empty ToleranceParam per tolerance item in
            // the capability list, keyed by the item's ToleranceID as an int.
            Dradevio.ToleranceData tmpTolerance = new Dradevio.ToleranceData();
            tmpTolerance.Tolerance = new Dictionary<int, Dradevio.ToleranceParam>();

            List<string> CapabilityToleranceList = new List<string>();
            CapabilityToleranceList = this.capabilityofSettingItemList.ToleranceTable;
            for (int i = 0; i < CapabilityToleranceList.Count; i++)
            {
                // For obsIllnum 1 the MI and DGU items are left out of the request. Example: a
                // capability list of DSX, MI and DGU requests only DSX. EditToleranceData can then
                // bring MI and DGU back from toleranceData1.
                if (obsIllnum == 1 && (CapabilityToleranceList[i] == "ID_TOLERANCE_MI" || CapabilityToleranceList[i] == "ID_TOLERANCE_DGU"))
                    continue;
                else
                {
                    // Every capability string must be a key of ToleranceIDTable. Duplicate strings
                    // would make the dictionary Add throw.
                    int id = (int)this.IDResourceConverter.ToleranceIDTable[CapabilityToleranceList[i]];
                    Dradevio.ToleranceParam tolParams = new Dradevio.ToleranceParam();
                    tmpTolerance.Tolerance.Add(id, tolParams);
                }
            }
            int errid = 0;

            errid = ExecuteSdkGetApi(theSdk.GetTolerance(obsIllnum, data, tmpTolerance, this.connectedInstInfo.ComPort),
                                    () => {
                                           // The first callback hands the data to
                                           // EditToleranceData. The second callback is empty, so
                                           // on that path tolerance is returned without DSX/DSY
                                           // scaling or the obsIllnum 1 rebuild.
                                           tmpTolerance = EditToleranceData(tmpTolerance, data, obsIllnum, CapabilityToleranceList, toleranceData1);
                                          },
                                    () => { 
                                          },
                                    "GetDefaultTolerance");

            tolerance = tmpTolerance;
            return errid;
        }

        private int GetDefaultToleranceM6(Dradevio.DataForm data, int obsIllnum, out Dradevio.ToleranceData tolerance)
        {
            // Same request building as GetDefaultTolerance, but over a copy of the capability list
            // and with no items skipped for any obsIllnum.
            Dradevio.ToleranceData tmpTolerance = new Dradevio.ToleranceData();
            tmpTolerance.Tolerance = new Dictionary<int, Dradevio.ToleranceParam>();

            List<string> CapabilityToleranceList = new List<string>(this.capabilityofSettingItemList.ToleranceTable);
            for (int i = 0; i < CapabilityToleranceList.Count; i++)
            {
                int id = (int)this.IDResourceConverter.ToleranceIDTable[CapabilityToleranceList[i]];
                Dradevio.ToleranceParam tolParams = new Dradevio.ToleranceParam();
                tmpTolerance.Tolerance.Add(id, tolParams);
            }

            int errid = 0;

            // Both callbacks are empty, so the data is returned without the scaling and merging
            // that GetDefaultTolerance applies.
            errid = ExecuteSdkGetApi(theSdk.GetTolerance(obsIllnum, data, tmpTolerance, this.connectedInstInfo.ComPort),
                                    () => {
                                          },
                                    () => { 
                                          },
                                    "GetDefaultToleranceM6");


            
            tolerance = tmpTolerance;
            return errid;
        }

        private void ConvertDefaultToleranceDataForGet(Dradevio.ToleranceData data, List<ToleranceTable> dataTable, IDictionary<string, bool> isModified)
        {
            // Turns each tolerance entry into a ToleranceTable row, in the dictionary's key order.
            List<int> keyList = data.Tolerance.Keys.ToList();
            for (int i = 0; i < keyList.Count; i++)
            {
                Dradevio.ToleranceParam tolParams = data.Tolerance[keyList[i]];
                ToleranceTable tmp = new ToleranceTable();
                // The integer key is converted back to a ToleranceID so its resource string can
                // become the row's ItemCode.
                tmp.ItemCode = this.IDResourceConverter.ToleranceResourceTable[(ToleranceID)Enum.ToObject(typeof(ToleranceID), keyList[i])];
                tmp.UpperLimit = tolParams.Upper_value;
                tmp.LowerLimit = tolParams.Lower_value;
                // The enable values go through Convert.ToBoolean before they reach the row's
                // active flags.
                tmp.IsUpperActive = Convert.ToBoolean(tolParams.Upper_enable);
                tmp.IsLowerActive = Convert.ToBoolean(tolParams.Lower_enable);

                dataTable.Add(tmp);
                // Each item code is added to isModified as false. Add throws if the dictionary
                // already holds that code, so the dictionary passed in must not contain these
                // codes yet.
                isModified.Add(tmp.ItemCode, false);
            }
        }

        private void ConvertDefaultToleranceDataForGetM6_V1_0(List<ToleranceTable> data, List<ToleranceTable> dataTable, IDictionary<string, bool> isModified)
        {

            // Keeps only each row's item code and ignores its limits. Every row gets upper limit
            // 1.0, lower limit 0.0 and both limits disabled, with the same duplicate-key rule for
            // isModified.
            for (int i = 0; i < data.Count; i++)
            {
                ToleranceTable tmp = new ToleranceTable();
                tmp.ItemCode = data[i].ItemCode;
                tmp.UpperLimit = 1.0;
                tmp.LowerLimit = 0.0;
                tmp.IsUpperActive = Convert.ToBoolean(false);
                tmp.IsLowerActive = Convert.ToBoolean(false);

                dataTable.Add(tmp);
                isModified.Add(tmp.ItemCode, false);
            }

        }

        private Dradevio.ToleranceData EditToleranceData(Dradevio.ToleranceData tolerance, Dradevio.DataForm data, int obsIllnum, List<string> list, Dradevio.ToleranceData tolerance1=null)
        {
            // DSX and DSY limits are divided by 100 in place when present. Example: an upper value
            // of 150 becomes 1.5. Both ToleranceIDTable lookups need their keys to exist, whether
            // or not the entry is present.
            if(tolerance.Tolerance.ContainsKey((int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]))
            {
                tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]].Upper_value = 
                             tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]].Upper_value / 100;
                tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]].Lower_value = 
                             tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]].Lower_value / 100;
            }
            if (tolerance.Tolerance.ContainsKey((int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]))
            {
                tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]].Upper_value =
                             tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]].Upper_value / 100;
                tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]].Lower_value =
                             tolerance.Tolerance[(int)this.IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]].Lower_value / 100;
            }
            // For obsIllnum 1 a new dictionary is built in capability-list order, reusing each
            // item present in tolerance. The scaling above has already run, so entries copied from
            // tolerance1 are not scaled here.
            if (obsIllnum == 1)
            {
                Dradevio.ToleranceData newTolerance = new Dradevio.ToleranceData();
                newTolerance.Tolerance = new Dictionary<int, Dradevio.ToleranceParam>();
                for (int i = 0; i < list.Count; i++)
                {
                    int id = (int)this.IDResourceConverter.ToleranceIDTable[list[i]];
                    if (tolerance.Tolerance.ContainsKey(id))
                    {
                        newTolerance.Tolerance.Add(id, tolerance.Tolerance[id]);
                    }
                    else
                    {
                        // When tolerance lacks an MI or DGU entry, it is copied from tolerance1 if
                        // tolerance1 has it and is dropped otherwise. tolerance1 must be non-null
                        // whenever the list contains MI or DGU and tolerance lacks them.
                        if (list[i] == "ID_TOLERANCE_MI" || list[i] == "ID_TOLERANCE_DGU")
                        {
                            if (tolerance1.Tolerance.ContainsKey(id))
                            {
                                newTolerance.Tolerance.Add(id, tolerance1.Tolerance[id]);
                            }                               
                        }
                    }
                }
                return newTolerance;
            }
            // Any other obsIllnum returns the same object it was given, with DSX and DSY already
            // scaled in place.
            return tolerance;

        }

    }
}
