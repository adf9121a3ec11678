/*
 * Moves instrument settings between the UI model and the connected instrument through theSdk, and
 * every call addresses connectedInstInfo.ComPort. Most GetX methods call the SDK and hand the
 * result to ExecuteSdkGetApi or ExecuteSdkGetCapabilityApi. They also pass a callback that can put
 * a default from defultSettingParam in place of the value, record the item code with
 * AddNotSupportItemList and set isModified to true; the value and flag go out, and the error code
 * comes back. Each gated SetX method sends an instSettingsData value only when its Modifies flag
 * is set, mapping UI values to SDK values through converter tables. Tolerance and parametric
 * helpers reshape lists between SDK and UI types, and the user equation methods pick call variants
 * by model and firmware.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Instrument Handler
    /// </summary>
    public partial class InstrumentHandler
    {
        /// <summary>
        /// Convert SDK data list of Tolerance ID to the display list of Tolerance ID in UI.
        /// </summary>
        /// <param name="itemList"> List of tolerance ID to be displayed </param>
        /// <param name="dataList"> List of tolerance ID to be displayed in UI</param>
        /// <param name="isModified"> For initialization, use only isModified = false.</param>
        private void ConvertDefaultToleranceIdForGet(  List<Dradevio.ToleranceId> itemList,   List<string> dataList,   IDictionary<  string,   bool> isModified)
        {
            // Walks the SDK list in order, so dataList keeps the instrument's order and drops
            // CIE_NONE entries: for example, [X, CIE_NONE, Y] yields two display strings.
            for (  int i = 0 ; i < itemList.Count ; i ++ )
            {
                if(  itemList[i] !=   Dradevio.ToleranceId.CIE_NONE )
                {
                      // Enum.ToObject reinterprets the SDK value by its number as a ToleranceID,
                      // so the two enums must agree numerically for the lookup to find the
                      // intended UI string; a value missing from the table fails the lookup.
                      string str = IDResourceConverter.ToleranceResourceTable[(  ToleranceID )   Enum.ToObject(  typeof(  ToleranceID ),(  object ) itemList[i] )];
                    dataList.Add(  str );
                    // Every listed string starts unmodified. IDictionary.Add throws
                    // ArgumentException on a key already present, so two SDK values mapping to the
                    // same string, or a dictionary that already holds it, make this call fail.
                    isModified.Add(  str,   false);
                }
            }
        }

        /// <summary>
        /// Asks the instrument which tolerance items it supports and returns them as UI strings.
        /// The SDK call runs as an argument before ExecuteSdkGetCapabilityApi is entered, so mode
        /// is filled by the time the callback converts it.
        /// </summary>
        private int GetCapabilityOfTolerance(out List<string> cap)
        {
            List<int> mode;
            // Starts as an empty list, so cap is never null even when the conversion callback does
            // not run.
            List<string> tmp = new List<string>();

              Dradevio.CapType type;
              // Get function supported from instrument and convert value from int to enum
            int errorCode = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfToleranceItem(out type, out mode, connectedInstInfo.ComPort),
                                            () =>
                                            {
                                                // Maps each integer mode to its resource string and
                                                // replaces the empty tmp with the converted list.
                                                ConvertParamIntToString(myIDConverter.ToleranceResourceTable, mode, out tmp);
                                            },
                                            "GetCapabilityOfTolerance"   );

            cap = tmp;

            return errorCode;
        }


        /// <summary>
        /// Sends a tolerance map, such as one built by ConvertDefaultToleranceDataForSet or its M6
        /// variant, for the index obsIllnum. No Modifies flag is checked here, so the caller alone
        /// decides whether it is sent.
        /// </summary>
        private void SetDefaultTolerance(  Dradevio.DataForm data,   int obsIllnum, Dradevio.ToleranceData tolerance)
        {
            ExecuteSdkSetApi(theSdk.SetTolerance(obsIllnum, data, tolerance, connectedInstInfo.ComPort),
                                    "SetDefaultTolerance");
        }

        /// <summary>
        /// Builds the SDK tolerance map keyed by the integer tolerance ID of each row's ItemCode.
        /// With obsIllnum 0, an MI row takes its limits and key from the same index of dataList2,
        /// and DGU is dropped for REFLECTANCE data. With obsIllnum 1, MI and DGU are both dropped.
        /// Every other row copies its own limits. dataList2 may be null only when obsIllnum 0 never
        /// reaches an MI row, and otherwise it must be index-aligned with dataList.
        /// </summary>
        private  Dradevio.ToleranceData ConvertDefaultToleranceDataForSet(  int obsIllnum,   Dradevio.DataType dataType,
                                                                  List<ToleranceTable> dataList,   List<ToleranceTable> dataList2 = null)
        {
              Dradevio.ToleranceData tolerance = new    Dradevio.ToleranceData();
              // A Dictionary, so a second row that resolves to an ID already present makes Add
              // throw ArgumentException; rows must resolve to distinct IDs.
              tolerance.Tolerance = new Dictionary<  int,    Dradevio.ToleranceParam>();

            for (  int i = 0 ; i < dataList.Count ; i ++ )
            {
                   Dradevio.ToleranceParam param;
                if(  obsIllnum == 0)
                {
                    if(  dataList[i].ItemCode == "ID_TOLERANCE_MI" )
                    {
                          //MI in F4-F12 observer condition is set at ID_TOLERANCE_DMBI in SDK
                          Dradevio.ToleranceParam param_dmbi = new Dradevio.ToleranceParam();
                        // Limits are read from dataList2[i], not dataList[i], so the MI row in
                        // dataList only supplies the position to look at.
                        param_dmbi.Lower_value = dataList2[i].LowerLimit;
                        param_dmbi.Upper_value = dataList2[i].UpperLimit;
                        param_dmbi.Lower_enable = Convert.ToByte(dataList2[i].IsLowerActive);
                        param_dmbi.Upper_enable = Convert.ToByte(dataList2[i].IsUpperActive);
                        // The key comes from dataList2's item code, so the entry lands under
                        // whatever ID that row names. The continue skips the generic copy below,
                        // so this row adds no second entry.
                        tolerance.Tolerance.Add((int)IDResourceConverter.ToleranceIDTable[dataList2[i].ItemCode], param_dmbi);
                        continue;
                    }
                    else if( dataList[i].ItemCode == "ID_TOLERANCE_DGU" && dataType == Dradevio.DataType.REFLECTANCE )
                    {
                        //DGU is not available when data is SCI/Reflectance
                        continue;
                    }
                }
                else if( obsIllnum == 1 && (dataList[i].ItemCode == "ID_TOLERANCE_MI" || dataList[i].ItemCode == "ID_TOLERANCE_DGU")) 
                {
                    //MI & DGU is not available when data is F11-F2 observer condition
                    continue;
                }

                // Reached by every row the conditions above did not skip. For bool flags,
                // Convert.ToByte gives 1 for true and 0 for false.
                param = new    Dradevio.ToleranceParam();
                param.Lower_value = dataList[i].LowerLimit;
                param.Upper_value = dataList[i].UpperLimit;
                param.Lower_enable = Convert.ToByte(dataList[i].IsLowerActive);
                param.Upper_enable = Convert.ToByte(dataList[i].IsUpperActive);
                tolerance.Tolerance.Add((int)IDResourceConverter.ToleranceIDTable[dataList[i].ItemCode], param);

            }

            // Scaling runs once after the loop, so each stored DSX limit is multiplied exactly
            // once; an upper limit of 0.35 is sent as 35. The compound assignment through the
            // indexer compiles only because ToleranceParam is a reference type, so the stored
            // object changes in place.
            if( tolerance.Tolerance.ContainsKey((int)IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]))
            {
                tolerance.Tolerance[(int)IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]].Upper_value *= 100.0;
                tolerance.Tolerance[(int)IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSX"]].Lower_value *= 100.0;
            }

            // DSY limits get the same factor of 100 when present; when no DSY row was added, the
            // map is left as it is.
            if( tolerance.Tolerance.ContainsKey((int)IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]))
            {
                tolerance.Tolerance[(int)IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]].Upper_value *= 100.0;
                tolerance.Tolerance[(int)IDResourceConverter.ToleranceIDTable["ID_TOLERANCE_DSY"]].Lower_value *= 100.0;
            }

            return tolerance;
        }

        /// <summary>
        /// Does the same row-to-map copy as ConvertDefaultToleranceDataForSet, but with no
        /// obsIllnum filtering, no second list and no factor of 100 on DSX or DSY, so every row's
        /// limits go to the SDK exactly as entered. Duplicate IDs still make Add throw.
        /// </summary>
        private  Dradevio.ToleranceData ConvertDefaultToleranceDataForSetM6(  List<ToleranceTable> dataList)
        {
              Dradevio.ToleranceData tolerance = new    Dradevio.ToleranceData();
              tolerance.Tolerance = new Dictionary<  int,    Dradevio.ToleranceParam>();

            for (  int i = 0 ; i < dataList.Count ; i ++ )
            {
                  Dradevio.ToleranceParam param = new    Dradevio.ToleranceParam();
                param.Lower_value = dataList[i].LowerLimit;
                param.Upper_value = dataList[i].UpperLimit;
                param.Lower_enable = Convert.ToByte(dataList[i].IsLowerActive);
                param.Upper_enable = Convert.ToByte(dataList[i].IsUpperActive);
                tolerance.Tolerance.Add((int)IDResourceConverter.ToleranceIDTable[dataList[i].ItemCode], param);
            }

            return tolerance;
        }

        /// <summary>
        /// Reads parametric coefficients for one data form. The SDK fills an object passed in
        /// rather than returned, so the four lists are created first. The callback may replace the
        /// whole object with the default and mark it modified.
        /// </summary>
        private int GetParametricCoef(  Dradevio.DataForm data, out  Dradevio.ParametricCoef param, out bool isModified)
        {
              Dradevio.ParametricCoef tmpParam          = new    Dradevio.ParametricCoef();
            // Empty lists ready for the SDK to fill. ConvertParametricDataForGet later indexes
            // them by position, so they must end up with enough elements.
            tmpParam.CMC = new List<double> { };
            tmpParam.DeltaE00 = new List<double> { };
            tmpParam.DeltaE94 = new List<double> { };
            tmpParam.DeltaE94SP = new List<double> { };

            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetParametric(data, tmpParam, connectedInstInfo.ComPort),
                                             ()=>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_DEFAULT_PARAMETRIC");
                                                // Replaces the whole object, lists included, rather
                                                // than filling the one already handed to the SDK.
                                                tmpParam = defultSettingParam.GetParametricDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetParametricCoef");

            param = tmpParam;
            isModified = tmpIsModified;

            return errorCode;
        }

        /// <summary>
        /// Flattens the coefficient lists into one ParametricTable row and flags all eleven
        /// parametric keys with the same isModified value. CMC needs at least two elements, and
        /// DeltaE00 and DeltaE94 at least three each, or the indexing throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void ConvertParametricDataForGet(  Dradevio.ParametricCoef data, bool isModified,   List<ParametricTable> list,   IDictionary<  string,   bool> isModifiedList)
        {
            ParametricTable p = new ParametricTable();

            p.ParametricCMCl = data.CMC[0];
            p.ParametricCMCc = data.CMC[1];

            p.ParametricE00l = data.DeltaE00[0];
            p.ParametricE00c = data.DeltaE00[1];
            p.ParametricE00h = data.DeltaE00[2];

            p.ParametricE94l = data.DeltaE94[0];
            p.ParametricE94c = data.DeltaE94[1];
            p.ParametricE94h = data.DeltaE94[2];

            // DeltaE94SP is optional: an empty list leaves the SP fields at their ParametricTable
            // defaults, while a non-empty one must hold at least three values.
            if( data.DeltaE94SP.Count != 0 )
            {
                p.ParametricE94SPl = data.DeltaE94SP[0];
                p.ParametricE94SPc = data.DeltaE94SP[1];
                p.ParametricE94SPh = data.DeltaE94SP[2];
            }

            // Exactly one row is appended per call, holding all coefficient families.
            list.Add(p);

            // The SP keys are added even when DeltaE94SP was empty. Add throws if isModifiedList
            // already holds any of these keys, so each call needs a dictionary without them.
            isModifiedList.Add("ID_PARAM_LCMC",isModified);
            isModifiedList.Add("ID_PARAM_CCMC",isModified);

            isModifiedList.Add("ID_PARAM_LDEST94",isModified);
            isModifiedList.Add("ID_PARAM_CDEST94",isModified);
            isModifiedList.Add("ID_PARAM_HDEST94",isModified);

            isModifiedList.Add("ID_PARAM_LDEST94SP",isModified);
            isModifiedList.Add("ID_PARAM_CDEST94SP",isModified);
            isModifiedList.Add("ID_PARAM_HDEST94SP",isModified);

            isModifiedList.Add("ID_PARAM_LDE00",isModified);
            isModifiedList.Add("ID_PARAM_CDE00",isModified);
            isModifiedList.Add("ID_PARAM_HDE00",isModified);
        }

        /// <summary>
        /// Writes the coefficients for one data form on every call; no Modifies flag is consulted
        /// here.
        /// </summary>
        private void SetParametricCoef(  Dradevio.DataForm data,   Dradevio.ParametricCoef param)
        {
            ExecuteSdkSetApi(theSdk.SetParametric(data, param, connectedInstInfo.ComPort), "SetParametricCoef");
        }

        /// <summary>
        /// Follows the pattern shared by the scalar getters. The SDK call fills tmp while arguments
        /// are evaluated, before ExecuteSdkGetApi runs, and the callback can then overwrite tmp
        /// with the default and set the flag. The out parameters are assigned only afterwards, from
        /// the locals the lambda captured.
        /// </summary>
        private int GetWarningLevel(out int warningLevel, out bool isModified)
        {
            int tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetWarningLevel(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_DEFAULT_WARNING");
                                                // Replaces the value the SDK wrote, so the caller
                                                // sees the default rather than the instrument's
                                                // value.
                                                tmp = defultSettingParam.GetWarningLevelDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetWarningLevel");

            warningLevel = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetWarningLevel()
        {
            // Skipped when the level is unchanged, so an untouched value is never written back to
            // the instrument.
            if(this.InstSettingsData.Modifies.IsModifiedWarningLevel == true)
            {
                ExecuteSdkSetApi(theSdk.SetWarningLevel(instSettingsData.WarningLevel, connectedInstInfo.ComPort), "SetWarningLevel");
            }
        }

        private int GetAutoPrint(out  Dradevio.OnOff auto, out bool isModified)
        {
              Dradevio.OnOff tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetAutoPrint(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_AUTOPRINT");
                                                tmp = defultSettingParam.GetAutoPrintDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetAutoPrint");

            auto = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetAutoPrint()
        {
            if(this.InstSettingsData.Modifies.IsModifiedIsAutoPrint == true)
            {
                // The bool IsAutoPrint is turned into the SDK on/off value through OnOffIDTable
                // before the call; the lookup happens while arguments are evaluated, ahead of the
                // SDK call.
                ExecuteSdkSetApi(theSdk.SetAutoPrint(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsAutoPrint], connectedInstInfo.ComPort), "SetAutoPrint");
            }
        }

        private int GetBrightness(out int brightness, out bool isModified)
        {
            int tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetBrightness(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_BRIGHTNESS");
                                                tmp = defultSettingParam.GetBrightnessDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetBrightness");

            brightness = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetBrightness()
        {
            if(this.InstSettingsData.Modifies.IsModifiedBrightness == true)
            {
                // The instrument receives one less than the stored value: a stored brightness of 3
                // is sent as 2, and 1 is sent as 0.
                ExecuteSdkSetApi(theSdk.SetBrightness(instSettingsData.Brightness - 1, connectedInstInfo.ComPort), "SetBrightness");
            }
        }

        private int GetSound(out  Dradevio.OnOff sound, out bool isModified)
        {
              Dradevio.OnOff tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetSound(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_BEEP");
                                                tmp = defultSettingParam.GetSoundDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetSound");

            sound = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetSound()
        {
            if(this.InstSettingsData.Modifies.IsModifiedIsBeepOn == true)
            {
                // The beep flag is mapped through OnOffIDTable like the other on/off settings.
                ExecuteSdkSetApi(theSdk.SetSound(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsBeepOn], connectedInstInfo.ComPort), "SetSound");
            }
        }

        private int GetCalibrationInterval(out int interval, out bool isModified)
        {
            int tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetCalibrationInterval(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_CAL_INTERVAL");
                                                tmp = defultSettingParam.GetCalibrationIntervalDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetCalibrationInterval");

            interval = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetCalibrationInterval()
        {
            if(this.InstSettingsData.Modifies.IsModifiedCalIntervalHour == true)
            {
                // CalIntervalHour is passed to the SDK without any conversion.
                ExecuteSdkSetApi(theSdk.SetCalibrationInterval(instSettingsData.CalIntervalHour, connectedInstInfo.ComPort), "SetCalibrationInterval");
            }
        }

        private int GetAnnualCalibration(out  Dradevio.OnOff annualCal, out bool isModified)
        {
              Dradevio.OnOff tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetAnnualCalibration(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_CAL_ANNUAL");
                                                tmp = defultSettingParam.GetAnnualCalibrationDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetAnnualCalibration");

            annualCal = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetAnnualCalibration()
        {
            if(this.InstSettingsData.Modifies.IsModifiedIsAnualCalOn == true)
            {
                // IsAnualCalOn is mapped through OnOffIDTable before the call.
                ExecuteSdkSetApi(theSdk.SetAnnualCalibration(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsAnualCalOn], connectedInstInfo.ComPort), "SetAnnualCalibration");
            }
        }

        private int GetUserCalibrationEnable(out  Dradevio.OnOff usercal, out bool isModified)
        {
              Dradevio.OnOff tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetUserCalibrationEnable(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_CAL_USER");
                                                tmp = defultSettingParam.GetUserCalibrationEnableDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetUserCalibrationEnable");

            usercal = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetUserCalibrationEnable()
        {
            if(this.InstSettingsData.Modifies.IsModifiedIsUserCalOn == true)
            {
                // This on/off lookup goes through myIDConverter's OnOffIDTable, and the lookup
                // runs before the SDK is called.
                ExecuteSdkSetApi(theSdk.SetUserCalibrationEnable(myIDConverter.OnOffIDTable[instSettingsData.IsUserCalOn], connectedInstInfo.ComPort), "SetUserCalibrationEnable");
            }
        }

        private int GetZeroCalibrationSkip(out  Dradevio.OnOff skip, out bool isModified)
        {
              Dradevio.OnOff tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetZeroCalibrationSkip(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_ZEROCAL_SKIP");
                                                tmp = defultSettingParam.GetZeroCalibrationSkipDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetZeroCalibrationSkip");

            skip = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetZeroCalibrationSkip()
        {
            if(this.InstSettingsData.Modifies.IsModifiedIsZeroCalSkipOn == true)
            {
                // IsZeroCalSkipOn is sent through the same on/off mapping.
                ExecuteSdkSetApi(theSdk.SetZeroCalibrationSkip(myIDConverter.OnOffIDTable[instSettingsData.IsZeroCalSkipOn], connectedInstInfo.ComPort), "SetZeroCalibrationSkip");
            }
        }

        /// <summary>
        /// Reads the local clock with DateTime.Now, so the instrument gets local time taken at the
        /// moment SetDateTime runs.
        /// </summary>
        private DateTime GetPCDateTime()
        {
            return DateTime.Now;
        }

        private void SetDateTime()
        {
            // Gated by IsApplyPCDate rather than a Modifies flag, so the PC clock is pushed
            // whenever that option is on, even if nothing else changed.
            if(instSettingsData.IsApplyPCDate == true)
            {
                ExecuteSdkSetApi(theSdk.SetDateTime(GetPCDateTime(), connectedInstInfo.ComPort), "SetDateTime");
            }
        }

        private int GetDateFormat(out  Dradevio.DateFormat format, out bool isModified)
        {
              Dradevio.DateFormat tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetDateFormat(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_DATEFORMAT");
                                                tmp = defultSettingParam.GetDateFormatDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetDateFormat");

            format = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        /// <summary>
        /// Has the same shape as GetCapabilityOfTolerance but uses the date format resource table;
        /// cap stays an empty list when the conversion does not run.
        /// </summary>
        private int GetCapabilityOfDateFormat(out List<string> cap)
        {
            List<int> mode;
            List<string> tmp = new List<string>();

              Dradevio.CapType type;
              // Get function supported from instrument and convert value from int to enum
            int errorCode = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfDateFormat(out type, out mode, connectedInstInfo.ComPort),
                                            () =>
                                            {
                                                ConvertParamIntToString(myIDConverter.DateForematResourceTable, mode, out tmp);
                                            },
                                            "GetCapabilityOfDateFormat"   );

            cap = tmp;

            return errorCode;
        }

        private void SetDateFormat()
        {
            if(this.InstSettingsData.Modifies.IsModifiedDateFormat == true)
            {
                // DateFormat is mapped through DateForematIDTable while arguments are evaluated,
                // so a value not in the table fails before any SDK call is made.
                ExecuteSdkSetApi(theSdk.SetDateFormat(myIDConverter.DateForematIDTable[instSettingsData.DateFormat], connectedInstInfo.ComPort), "SetDateFormat");
            }
        }

        private int GetLanguage(out  Dradevio.Language language, out bool isModified)
        {
              Dradevio.Language tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetLanguage(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_LANGUAGE");
                                                tmp = defultSettingParam.GetLanguageDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetLanguage");

            language = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        /// <summary>
        /// Lists the languages the instrument offers, as UI strings, in the same way as the other
        /// capability readers.
        /// </summary>
        private int GetCapabilityOfLanguage(out List<string> cap)
        {
            List<int> mode;
            List<string> tmp = new List<string>();

              Dradevio.CapType type;
              // Get function supported from instrument and convert value from int to enum
            int errorCode = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfLanguage(out type, out mode, connectedInstInfo.ComPort),
                                            () =>
                                            {
                                                ConvertParamIntToString(myIDConverter.LanguageResourceTable, mode, out tmp);
                                            },
                                            "GetCapabilityOfLanguage"   );

            cap = tmp;

            return errorCode;
        }

        private void SetLanguage()
        {
            if(this.InstSettingsData.Modifies.IsModifiedLanguage == true)
            {
                // The UI language value is mapped to the SDK language through LanguageIDTable
                // before sending.
                ExecuteSdkSetApi(theSdk.SetLanguage(this.IDResourceConverter.LanguageIDTable[instSettingsData.Language], connectedInstInfo.ComPort), "SetLanguage");
            }
        }

        private int GetTargetProtect(out  Dradevio.OnOff isProtect, out bool isModified)
        {
              Dradevio.OnOff tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetTargetProtect(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_TARGET_PROTECT");
                                                tmp = defultSettingParam.GetTargetProtectDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetTargetProtect");

            isProtect = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetTargetProtect()
        {
            if(this.InstSettingsData.Modifies.IsModifiedIsTargetProtectOn == true)
            {
                // IsTargetProtectOn is mapped through OnOffIDTable before the call.
                ExecuteSdkSetApi(theSdk.SetTargetProtect(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsTargetProtectOn], connectedInstInfo.ComPort), "SetTargetProtect");
            }
        }

        /// <summary>
        /// Reads the instrument's wake-on-communication flag, with the same default-and-flag
        /// fallback as the other getters.
        /// </summary>
        private int GetWakeOnMode(out  Dradevio.OnOff isProtect, out bool isModified)
        {
              Dradevio.OnOff tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetWakeOnCommunication(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_WAKEONMODE");
                                                tmp = defultSettingParam.GetWakeOnModeDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetWakeOnMode");

            isProtect = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetWakeOnMode()
        {
            if(this.InstSettingsData.Modifies.IsModifiedIsWakeOnModeOn == true)
            {
                // IsWakeOnModeOn goes to the SDK's wake-on-communication setter after the on/off
                // mapping.
                ExecuteSdkSetApi(theSdk.SetWakeOnCommunication(this.IDResourceConverter.OnOffIDTable[instSettingsData.IsWakeOnModeOn], connectedInstInfo.ComPort), "SetWakeOnMode");
            }
        }

        private int GetAutoPowerOff(out int autoPowerOffTime, out bool isModified)
        {
            int tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetAutoPowerOff(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_AUTOPOWEROFF");
                                                tmp = defultSettingParam.GetAutoPowerOffDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetAutoPowerOff");

            autoPowerOffTime = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetAutoPowerOff()
        {
            if(this.InstSettingsData.Modifies.IsModifiedAutoPowerOffMin == true)
            {
                // AutoPowerOffMin is passed to the SDK without conversion.
                ExecuteSdkSetApi(theSdk.SetAutoPowerOff(instSettingsData.AutoPowerOffMin, connectedInstInfo.ComPort), "SetAutoPowerOff");
            }
        }

        private int GetScreenDirection(out  Dradevio.ScreenDirection direction, out bool isModified)
        {
              Dradevio.ScreenDirection tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetScreenDirection(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_DISPLAYDIR");
                                                tmp = defultSettingParam.GetScreenDirectionDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetScreenDirection");

            direction = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        /// <summary>
        /// Lists the supported screen directions as UI strings; cap is empty when the conversion
        /// callback does not run.
        /// </summary>
        private int GetCapabilityOfScreenDirection(out List<string> cap)
        {
            List<int> mode;
            List<string> tmp = new List<string>();

              Dradevio.CapType type;
              // Get function supported from instrument and convert value from int to enum
            int errorCode = ExecuteSdkGetCapabilityApi(theSdk.GetCapabilityOfScreenDirection(out type, out mode, connectedInstInfo.ComPort),
                                            () =>
                                            {
                                                ConvertParamIntToString(myIDConverter.ScreenDirectionResourceTable, mode, out tmp);
                                            },
                                            "GetCapabilityOfScreenDirection"   );

            cap = tmp;

            return errorCode;
        }

        private void SetScreenDirection()
        {
            if(this.InstSettingsData.Modifies.IsModifiedDisplayDir == true)
            {
                // DisplayDir is mapped through ScreenDirectionIDTable to the SDK value before
                // sending.
                ExecuteSdkSetApi(theSdk.SetScreenDirection(this.IDResourceConverter.ScreenDirectionIDTable[instSettingsData.DisplayDir], connectedInstInfo.ComPort), "SetScreenDirection");
            }
        }

        /// <summary>
        /// Reads the admin password string; on fallback, the default from defultSettingParam is
        /// used and marked modified.
        /// </summary>
        private int GetAdminPassword(out string password, out bool isModified)
        {
            string tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetAdminPassword(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_SYSTEM_ADMINPASS");
                                                tmp = defultSettingParam.GetAdminPasswordDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetAdminPassword");

            password = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        private void SetAdminPassword()
        {
            if(this.InstSettingsData.Modifies.IsModifiedPassword == true)
            {
                // Password is converted with ToString before it is passed to the SDK.
                ExecuteSdkSetApi(theSdk.SetAdminPassword(instSettingsData.Password.ToString(), connectedInstInfo.ComPort), "SetAdminPassword");
            }
        }

        /// <summary>
        /// Handles the SDK result itself instead of going through ExecuteSdkGetApi. Success returns
        /// the read mode; RESULT_NOT_SUPPORTED records the item and returns the default; any other
        /// code throws SDKException. The result is stored in the shared field ret, overwriting
        /// whatever an earlier call left there.
        /// </summary>
        private  Dradevio.InstrumentMode GetInstrumentMode()
        {
              Dradevio.InstrumentMode tmp;
            ret = theSdk.GetInstrumentMode(out tmp, connectedInstInfo.ComPort);
            if(IsSucceeded(ret.errorCode) == true)
            {
                return tmp;
            }
            else if(ret.errorCode == RESULT_NOT_SUPPORTED)
            {
                AddNotSupportItemList("ID_STCONFIG_SYSTEM_INSTMODE");
                return defultSettingParam.GetInstrumentModeDefault();
            }
            else
            {
                throw new SDKException("Get Instrument Mode Error", "ID_ERROR_SETTING_GET", ret);
            }
        }

        /// <summary>
        /// Unlike GetInstrumentMode, this has no not-supported fallback: every non-success result,
        /// including not supported, throws SDKException, and the result also lands in the shared
        /// field ret.
        /// </summary>
        private List<string> GetCapabilityOfInstrumentMode()
        {
            List<int> mode;

              Dradevio.CapType type;
              // Get function supported from instrument and convert value from int to enum
            ret = theSdk.GetCapabilityOfInstrumentMode(out type, out mode, connectedInstInfo.ComPort);
            if(IsSucceeded(ret.errorCode) == true)
            {
                List<string> cap = new List<string>();

                // Converts the supported integer modes to UI strings through
                // InstrumentModeResourceTable; cap is the list this conversion produces.
                ConvertParamIntToString(myIDConverter.InstrumentModeResourceTable, mode, out cap);

                return cap;
            }
            else
            {
                throw new SDKException("Get InstrumentMode capability Error", "ID_ERROR_SETTING_GET", ret);
            }
        }

        private void SetInstrumentMode(  Dradevio.InstrumentMode mode)
        {
            // Sends the mode on every call, with no Modifies flag, so the caller decides when it
            // applies.
            ExecuteSdkSetApi(theSdk.SetInstrumentMode(mode, connectedInstInfo.ComPort), "SetInstrumentMode");
        }

        private int GetSMCCondition(out  Dradevio.MeasCondSMC smcCond, out bool isModified)
        {
              Dradevio.MeasCondSMC tmp;
            bool tmpIsModified = false;
            int errorCode = ExecuteSdkGetApi(theSdk.GetCondSMC(out tmp, connectedInstInfo.ComPort),
                                             () =>
                                             {
                                                AddNotSupportItemList("ID_STCONFIG_MEASCOND_SMC");
                                                tmp = defultSettingParam.GetCondSMCDefault();
                                                tmpIsModified = true;
                                             },
                                              "GetSMCCondition");

            smcCond = tmp;
            isModified = tmpIsModified;
            return errorCode;
        }

        /// <summary>
        /// isModified defaults to true, so callers that omit it always send; passing false skips
        /// the SDK call entirely.
        /// </summary>
        private void SetSMCCondition(  Dradevio.MeasCondSMC smcCond, bool isModified = true)
        {
            if(isModified == true)
            {
                ExecuteSdkSetApi(theSdk.SetCondSMC(smcCond, connectedInstInfo.ComPort), "SetSMCCondition");
            }
        }

        /// <summary>
        /// Decides whether the user equation API variant with names is used. Two models return true
        /// whatever their firmware. Two model groups need firmware at or above a version parsed
        /// from a literal and compared with FirmwareVersion.CompareTo. Any other model returns
        /// false. The connected version is parsed before the model is checked.
        /// </summary>
        private bool IsSetUserEquationName()
        {
            FirmwareVersion currentFwVersion = FirmwareVersion.Parse(this.connectedInstInfo.Version);

            if(this.connectedInstInfo.InstName == "CM-17d" || this.connectedInstInfo.InstName == "CM-16d")
            {
                return true;
            }
            else if(this.connectedInstInfo.InstName == "CM-23d")
            {
                return ( currentFwVersion.CompareTo(FirmwareVersion.Parse("1.10.0000")) >= 0 );
            }
            else if(this.connectedInstInfo.InstName == "CM-26dG" || this.connectedInstInfo.InstName == "CM-26d" ||
                    this.connectedInstInfo.InstName == "CM-25d" || this.connectedInstInfo.InstName == "CM-25cG")
            {
                return ( currentFwVersion.CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0 );
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the three user equations at indexes 0 to 2, using the variant with names when
        /// IsSetUserEquationName allows it. Each callback appends one UserEquationInfo and one flag
        /// together, so the two lists stay index-aligned. The returned code is that of the last SDK
        /// call made.
        /// </summary>
        private int GetUserEquation(out  List<UserEquationInfo> userEquationList, out List<bool> isModified)
        {
            int errorCode = 30;
            List<UserEquationInfo> tmp = new List<UserEquationInfo>();
            List<bool> tmpIsModified = new List<bool>();

            for(int i = 0; i < 3; i++)
            {
                // Re-evaluated on every pass, so the model and firmware check runs once per index.
                if ( this.IsSetUserEquationName() == true )
                {
                    string formula, userClass, formulaName, userClassName;
                    errorCode = ExecuteSdkGetApi(theSdk.GetUserEquation(i, out formula, out userClass, out formulaName, out userClassName, connectedInstInfo.ComPort),
                                                () =>
                                                {
                                                    // This callback marks the entry modified (true) and
                                                    // the one below marks it unmodified (false). Both
                                                    // use the strings the SDK wrote, because the SDK
                                                    // call ran before ExecuteSdkGetApi.
                                                    tmp.Add(new UserEquationInfo(formula, userClass, formulaName, userClassName));
                                                    tmpIsModified.Add(true);
                                                },
                                                () =>
                                                {
                                                    tmp.Add(new UserEquationInfo(formula, userClass, formulaName, userClassName));
                                                    tmpIsModified.Add(false);
                                                },
                                                "GetUserEquation");
                }
                else
                {
                    string formula, userClass;
                    errorCode = ExecuteSdkGetApi(theSdk.GetUserEquation(i, out formula, out userClass, connectedInstInfo.ComPort),
                                                () =>
                                                {
                                                    // Without names, the entry gets a 1-based number, so
                                                    // index 0 becomes equation 1.
                                                    tmp.Add(new UserEquationInfo(i + 1, formula, userClass));
                                                    tmpIsModified.Add(true);
                                                },
                                                () =>
                                                {
                                                    tmp.Add(new UserEquationInfo(i + 1, formula, userClass));
                                                    tmpIsModified.Add(false);
                                                },
                                                "GetUserEquation");
                }

                // A CANNOT_COMMAND result stops the loop, so fewer than three entries can come
                // back and the method returns that error code.
                if(errorCode == (int)Dradevio.ErrorCode.CANNOT_COMMAND)
                {
                    break;
                }
            }

            userEquationList = tmp;
            isModified = tmpIsModified;

            return errorCode;
        }

        /// <summary>
        /// Writes back each of the three equations whose Modifies entry reports a change. Whether
        /// names are sent depends on capabilityofSettingFunctionHashSet holding
        /// FUNCID_COND_USEREQU_NAME, not on IsSetUserEquationName as in GetUserEquation.
        /// </summary>
        private void SetUserEquation()
        {
            for(int i = 0; i < 3; i++)
            {
                if(this.InstSettingsData.Modifies.IsModifiedUserEquationTable[i].IsModified() == true)
                {
                    if (this.capabilityofSettingFunctionHashSet.Contains(  FunctionID.FUNCID_COND_USEREQU_NAME) == true)
                    {
                        // Sends the formula, the class and both display names for index i.
                        ExecuteSdkSetApi(theSdk.SetUserEquation(i, 
                                                                instSettingsData.UserEquationTable[i].Formula, 
                                                                instSettingsData.UserEquationTable[i].UserClass, 
                                                                instSettingsData.UserEquationTable[i].FormulaName, 
                                                                instSettingsData.UserEquationTable[i].UserClassName, 
                                                                connectedInstInfo.ComPort), 
                                        "SetUserEquation");
                    }
                    else
                    {
                        // Only the formula and class are sent, so any names held in the table are
                        // not written to the instrument.
                        ExecuteSdkSetApi(theSdk.SetUserEquation(i, 
                                                                instSettingsData.UserEquationTable[i].Formula, 
                                                                instSettingsData.UserEquationTable[i].UserClass, 
                                                                connectedInstInfo.ComPort), 
                                        "SetUserEquation");
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches to a per-model reader by exact InstName match. The literals are distinct, so
        /// at most one branch runs, and an unlisted model reads nothing.
        /// </summary>
        private void GetUserEquationItem()
        {
            if(this.connectedInstInfo.InstName == "CM-25cG")
            {
                this.GetUserEquationItemFrom25cG();
            }

            if(this.connectedInstInfo.InstName == "CM-26dG")
            {
                this.GetUserEquationItemFrom26dG();
            }

            if(this.connectedInstInfo.InstName == "CM-26d")
            {
                this.GetUserEquationItemFrom26d();
            }

            if(this.connectedInstInfo.InstName == "CM-25d")
            {
                this.GetUserEquationItemFrom25d();
            }

            if(this.connectedInstInfo.InstName == "CM-23d")
            {
                this.GetUserEquationItemFrom23d();
            }

            if(this.connectedInstInfo.InstName == "CM-17d")
            {
                this.GetUserEquationItemFrom17d();
            }

            if(this.connectedInstInfo.InstName == "CM-16d")
            {
                this.GetUserEquationItemFrom16d();
            }
        }
    }
}
