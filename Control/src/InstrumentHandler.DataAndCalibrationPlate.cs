/*
 * Reads and writes an instrument's stored data through theSdk, choosing per-model code by
 * comparing connectedInstInfo.InstName with fixed model strings. Sample and target readers fetch a
 * count or a number list, pull each record, wrap it with the connection info, copy the first
 * GLOSS60G value and attach the count from GetSpecCount. Calibration plate readers fill the
 * calibPlateData field (or calibrationPlateData_M6 for CM-M6) with a wavelength range plus white
 * and gloss values per measurement area, and the writers send such an object back as SDK
 * calibration records. Every SDK call stores its result in the shared ret field, which each
 * failure path packs into an SDKException. The user equation helpers append fixed item groups to
 * capabilityofSettingItemList.UserEquationItemTable.
 */
using System;
using System.Collections.Generic;
using Dradevio;

namespace Control
{
    /// <summary>
   /// Represents the handler of the instrument connected.<br />
   /// Should maintain the SDK pointer and IDResourceConverter here and expect to keep them alive when the handler object is alive,
   /// and destroy them when the object is destroyed.
   /// </summary>
   public partial class InstrumentHandler
   {
      /// <summary>
      /// Appends the COMMON group and then the GU group to UserEquationItemTable; nothing here
      /// clears the table first, so a second call would Add every item again.
      /// </summary>
      private void GetUserEquationItemFrom25cG()
      {
        foreach (string s in UserEquationItemList.USER_EQU_ITEM_COMMON)
        {
            capabilityofSettingItemList.UserEquationItemTable.Add(s);
        }

        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_GU)
        {
            capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }
      }

      /// <summary>
      /// Appends COMMON, SCI and SCE, then the two UV groups only for new enough firmware, and GU
      /// last, so the table order follows this group order.
      /// </summary>
      private void GetUserEquationItemFrom26dG()
      {
        foreach (string s in UserEquationItemList.USER_EQU_ITEM_COMMON)
        {
          capabilityofSettingItemList.UserEquationItemTable.Add(s);
        }

        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCI)
        {
          capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }

        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCE)
        {
          capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }
        // Both version strings are parsed with FirmwareVersion, and UVFULL and UVCUT are added
        // only when CompareTo returns zero or more; a version equal to 1.20.0000 gives 0 and
        // passes, while a lower one gives a negative result and skips both groups.
        if (FirmwareVersion.Parse(connectedInstInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
        {
          foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_UVFULL)
          {
            capabilityofSettingItemList.UserEquationItemTable.Add(s1);
          }

          foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_UVCUT)
          {
            capabilityofSettingItemList.UserEquationItemTable.Add(s1);
          }
        }

        // GU is appended after the optional UV groups, so it ends up last whether or not they were
        // added.
        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_GU)
        {
          capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }
      }


      /// <summary>
      /// Same sequence as the 26dG builder, including the firmware check on the UV groups, but
      /// without the GU group.
      /// </summary>
      private void GetUserEquationItemFrom26d()
      {
        foreach (string s in UserEquationItemList.USER_EQU_ITEM_COMMON)
        {
          capabilityofSettingItemList.UserEquationItemTable.Add(s);
        }

        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCI)
        {
          capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }

        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCE)
        {
          capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }
        if (FirmwareVersion.Parse(connectedInstInfo.Version).CompareTo(FirmwareVersion.Parse("1.20.0000")) >= 0)
        {
          foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_UVFULL)
          {
            capabilityofSettingItemList.UserEquationItemTable.Add(s1);
          }

          foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_UVCUT)
          {
            capabilityofSettingItemList.UserEquationItemTable.Add(s1);
          }
        }
      }

      /// <summary>
      /// COMMON, SCI and SCE only, with no firmware check and no UV or GU groups.
      /// </summary>
      private void GetUserEquationItemFrom25d()
      {
        foreach (string s in UserEquationItemList.USER_EQU_ITEM_COMMON)
        {
            capabilityofSettingItemList.UserEquationItemTable.Add(s);
        }

        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCI)
        {
            capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }

        foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCE)
        {
            capabilityofSettingItemList.UserEquationItemTable.Add(s1);
        }
      }
      /// <summary>
      /// Uses the _23d variants of the three groups instead of the shared lists.
      /// </summary>
      private void GetUserEquationItemFrom23d()
      {
          foreach (string s in UserEquationItemList.USER_EQU_ITEM_COMMON_23d)
          {
              capabilityofSettingItemList.UserEquationItemTable.Add(s);
          }

          foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCI_23d)
          {
              capabilityofSettingItemList.UserEquationItemTable.Add(s1);
          }

          foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCE_23d)
          {
              capabilityofSettingItemList.UserEquationItemTable.Add(s1);
          }
      }

        /// <summary>
        /// Uses the _17d variants of the COMMON, SCI and SCE groups.
        /// </summary>
        private void GetUserEquationItemFrom17d()
        {
            foreach (string s in UserEquationItemList.USER_EQU_ITEM_COMMON_17d)
            {
                capabilityofSettingItemList.UserEquationItemTable.Add(s);
            }

            foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCI_17d)
            {
                capabilityofSettingItemList.UserEquationItemTable.Add(s1);
            }

            foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCE_17d)
            {
                capabilityofSettingItemList.UserEquationItemTable.Add(s1);
            }
        }

        /// <summary>
        /// Appends the same three _17d groups as GetUserEquationItemFrom17d, so both builders
        /// produce identical tables.
        /// </summary>
        private void GetUserEquationItemFrom16d()
        {
            foreach (string s in UserEquationItemList.USER_EQU_ITEM_COMMON_17d)
            {
                capabilityofSettingItemList.UserEquationItemTable.Add(s);
            }

            foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCI_17d)
            {
                capabilityofSettingItemList.UserEquationItemTable.Add(s1);
            }

            foreach (string s1 in UserEquationItemList.USER_EQU_ITEM_SCE_17d)
            {
                capabilityofSettingItemList.UserEquationItemTable.Add(s1);
            }
        }

        /// <summary>
        /// Returns the measurement area names the instrument reports, or a per-model fallback when
        /// the query fails; on success each integer code is mapped to a name through
        /// myIDConverter.MeasAreaResourceTable.
        /// </summary>
        private List<string> GetCapabilityOfMeasArea()
      {
         CapType capType;
         List<int> capabilityOfMeasAreaTable;

         // The result goes into the shared ret field, so the branches below and any SDKException
         // read this call's error code.
         ret = theSdk.GetCapabilityOfMeasArea(out capType, out capabilityOfMeasAreaTable, connectedInstInfo.ComPort);
         if (IsSucceeded(ret.errorCode))
         {
            List<string> measAreaNames = new List<string>();
            ConvertParamIntToString<MeasArea>(
               myIDConverter.MeasAreaResourceTable,
               capabilityOfMeasAreaTable,
               out measAreaNames);

            return measAreaNames;
         }
         else if(ret.errorCode == (int)Dradevio.ErrorCode.CANNOT_COMMAND && IsMeasurementAreaMAVOnly(connectedInstInfo.InstName))
         {
            // When the instrument answers CANNOT_COMMAND and is one of the models
            // IsMeasurementAreaMAVOnly lists, the result is a one-item list holding only the
            // MEASAREA_LARGE name.
            return new List<string>(){IDResourceConverter.MeasAreaResourceTable[MeasArea.MEASAREA_LARGE]};
         }
         else if (connectedInstInfo.InstName == "CM-M6")
         {
            // CM-M6 gets null for any failure code, not only CANNOT_COMMAND, so callers must
            // handle a null list as well as a filled one.
            return null;
         }
         else
         {
            // Any other failure, including CANNOT_COMMAND from a model outside both checks, raises
            // SDKException carrying ret.
            throw new SDKException("Get MeasArea capability Error", "ID_ERROR_SETTING_GET", ret);
         }
      }

      /// <summary>
      /// get the measurement area only for 25d 23d 16d
      /// </summary>   
      /// <returns> 
      /// return true means it's MAV-Only instrument, or false is not
      /// </returns>
      private bool IsMeasurementAreaMAVOnly(string instrumentName)
      {
          //because the error code is not consistent for MAV-Only input and CM-M6
          return instrumentName == "CM-25d" || instrumentName == "CM-23d"|| instrumentName == "CM-16d";
      }
      
      /// <summary>
      /// Gets the data of all the target.
      /// </summary>
      /// <returns>all the target's data</returns>
      public List<TargetDataAndProperty> GetAllTargetData()
      {
         // An SDKException from the number list, any target read or GetSpecCount stops the whole
         // loop; the catch replaces it with a plain Exception holding only the resource key, so
         // the items built so far and the SDK details are dropped.
         try
         {
            List<TargetDataAndProperty> targetDataList = new List<TargetDataAndProperty>();

            // Targets are read by the numbers the instrument lists rather than by a 1-based range
            // as samples are, so only listed numbers are fetched.
            List<int> targetNumberList = this.GetTargetNumTable();
            foreach (int targetNumber in targetNumberList)
            {
               TargetDataAndProperty targetDataAndprop = new TargetDataAndProperty(
                  GetTargetData(targetNumber), 
                  connectedInstInfo, 
                  targetNumber);

               // Gloss is set only when a GLOSS60G entry exists and holds at least one value, and
               // then only the first value is used; otherwise Gloss keeps what the constructor
               // left.
               if (targetDataAndprop.TargetData.data.ContainsKey(DataId.GLOSS60G) && targetDataAndprop.TargetData.data[DataId.GLOSS60G].Count > 0)
               {
                  targetDataAndprop.Gloss = targetDataAndprop.TargetData.data[DataId.GLOSS60G][0];
               }

               // GetSpecCount depends only on the instrument name, so every item in one call gets
               // the same value; for an unlisted name it throws SDKException, which the catch
               // turns into the generic exception.
               targetDataAndprop.SpecCount = GetSpecCount();

               targetDataList.Add(targetDataAndprop);
            }

            return targetDataList;
         }
         catch (SDKException)
         {
            throw new Exception("ID_ERROR_OUTPUT_MESSAGE");
         }
      }
      /// <summary>
      /// Gets the data of all the sample.
      /// </summary>
      /// <returns>all the sample's data</returns>
      public List<SampleDataAndProperty> GetAllSampleData()
      {
         // Same error handling as GetAllTargetData: any SDKException, including one from
         // GetSpecCount, discards the partial list and becomes a plain Exception with the resource
         // key.
         try
         {
            List<SampleDataAndProperty> sampleDataAndpropList = new List<SampleDataAndProperty>();

            int count = this.GetSampleCount();

            // Sample numbers run from 1 through count inclusive; a count of 3 reads samples 1, 2
            // and 3, and a count of 0 skips the loop and returns an empty list.
            for (int i = 1; i < count + 1; i++)
            {
               SampleDataAndProperty sampleDataAndprop = new SampleDataAndProperty(
                  GetSampleData(i),
                  connectedInstInfo);
               // Same GLOSS60G rule as for targets: first value only, and only when the list is
               // non-empty.
               if (sampleDataAndprop.SampleData.data.ContainsKey(DataId.GLOSS60G) && sampleDataAndprop.SampleData.data[DataId.GLOSS60G].Count > 0)
               {
                  sampleDataAndprop.Gloss = sampleDataAndprop.SampleData.data[DataId.GLOSS60G][0];
               }
               sampleDataAndprop.SpecCount = GetSpecCount();
               sampleDataAndpropList.Add(sampleDataAndprop);
            }

            return sampleDataAndpropList;
         }
         catch (SDKException)
         {
            throw new Exception("ID_ERROR_OUTPUT_MESSAGE");
         }
      }

      /// <summary>
      /// Gets the specified sample data.
      /// </summary>
      /// <param name="sampleNum">The sample number.</param>
      /// <returns>Specified sample data</returns>
      /// <exception cref="SDKException">Throw out SDKException if take action failed</exception>
      private Dradevio.SampleDataPack GetSampleData(int sampleNum)
      {
         // A new SampleDataPack is handed to the SDK to fill and is returned only on success; on
         // failure it is discarded and the SDKException carries ret.
         Dradevio.SampleDataPack data = new Dradevio.SampleDataPack();
         ret = theSdk.GetSampleData(sampleNum, data, connectedInstInfo.ComPort);
         if (IsSucceeded(ret.errorCode))
         {
            return data;
         }
         else
         {
            throw new SDKException("Get SampleData Error", "ID_ERROR_GETDATA", ret);
         }
      }

      /// <summary>
      /// Gets the specified target data.
      /// </summary>
      /// <param name="targetNum">The target number.</param>
      /// <returns>Specified target data</returns>
      /// <exception cref="SDKException">Throw out SDKException if take action failed</exception>
      private Dradevio.TargetDataPack GetTargetData(int targetNum)
      {
         // Same pattern as GetSampleData: a fresh TargetDataPack is filled by the SDK and returned
         // only when the call succeeds.
         Dradevio.TargetDataPack data = new Dradevio.TargetDataPack();
         ret = theSdk.GetTargetData(targetNum, data, connectedInstInfo.ComPort);
         if (IsSucceeded(ret.errorCode))
         {
            return data;
         }
         else
         {
            throw new SDKException("Get TargetData Error", "ID_ERROR_GETDATA", ret);
         }
      }

      /// <summary>
      /// Gets the numbers of the stored targets
      /// </summary>
      /// <returns>numbers of the stored targets</returns>
      /// <exception cref="SDKException">Throw out SDKException if take action failed</exception>
      private List<int> GetTargetNumTable()
      {
         List<int> targetNumTable;
         // On success the list is returned as the SDK produced it, and GetAllTargetData iterates
         // it in that order.
         ret = theSdk.GetTargetNumberList(out targetNumTable,connectedInstInfo.ComPort);
         if (IsSucceeded(ret.errorCode))
         {
            return targetNumTable;
         }
         else
         {
            throw new SDKException("Get target number table Error", "ID_ERROR_GETDATA", ret);
         }
      }

      /// <summary>
      /// Gets the count of sample
      /// </summary>
      /// <returns>count of sample</returns>
      /// <exception cref="SDKException">Throw out SDKException if take action failed</exception>
      private int GetSampleCount()
      {
         int count;
         // On failure the out value is not returned; SDKException is thrown instead, so callers
         // never loop over a failed count.
         ret = theSdk.GetSampleCount(out count, connectedInstInfo.ComPort);
         if (IsSucceeded(ret.errorCode))
         {
            return count;
         }
         else
         {
            throw new SDKException("Get sample count Error", "ID_ERROR_GETDATA", ret);
         }
      }

      /// <summary>
      /// Deletes all sample data.
      /// </summary>
      /// <exception cref="SDKException">Throw out SDKException if take action failed</exception>
      public void DeleteAllSampleData()
      {
         // Passes -1 as the sample number in a single SDK call; success returns nothing, and any
         // failure raises SDKException with ret attached.
         ret = theSdk.DeleteSampleData(-1, connectedInstInfo.ComPort);
         if (!IsSucceeded(ret.errorCode))
         {
            throw new SDKException("Delete samples Error", "ID_ERROR_GETDATA_DELETESAMPLE", ret);
         }
      }

      /// <summary>
      /// Gets specified count
      /// </summary>
      public int GetSpecCount()
      {
          // The per-model counts match the DataCount the calibration readers set: 39 for models
          // read from 360 to 740 in steps of 10, since (740 - 360) / 10 + 1 = 39, and 31 for those
          // read from 400 to 700, since (700 - 400) / 10 + 1 = 31.
          if (connectedInstInfo.InstName == "CM-25cG")
          {
              return 39;
          }
          else if (connectedInstInfo.InstName == "CM-26dG")
          {
              return 39;
          }
          else if (connectedInstInfo.InstName == "CM-26d")
          {
              return 39;
          }
          else if (connectedInstInfo.InstName == "CM-25d")
          {
              return 31;
          }
          else if (connectedInstInfo.InstName == "CM-23d")
          {
              return 31;
          }
          else if (connectedInstInfo.InstName == "CM-M6")
          {
              return 31;
          }
          else if (connectedInstInfo.InstName == "CM-17d")
          {
              return 31;
          }
          else if (connectedInstInfo.InstName == "CM-16d")
          {
              return 31;
          }
          // Any name not listed above reaches this throw; the exception carries whatever ret the
          // last SDK call left, not a result of this method.
          throw new SDKException("Get SpecCount Error", "ID_ERROR_GETDATA_DELETESAMPLE", ret);
      }

      /// <summary>
      /// Gets the calibration plate data from CM.
      /// </summary>
      public void GetCalibrationPlateData()
      {
         // Dispatches on the exact model string; a name matching no branch leaves calibPlateData
         // and calibrationPlateData_M6 unchanged and returns without error.
         if (connectedInstInfo.InstName == "CM-25cG")
         {
            GetCalibrationPlateDataFrom25cG();
         }
         else if (connectedInstInfo.InstName == "CM-26dG")
         {
            GetCalibrationPlateDataFrom26dG();
         }
         else if(connectedInstInfo.InstName == "CM-26d")
         {
            GetCalibrationPlateDataFrom26d();
         }
         else if(connectedInstInfo.InstName == "CM-25d")
         {
            GetCalibrationPlateDataFrom25d();
         }
         else if(connectedInstInfo.InstName == "CM-23d")
         {
            GetCalibrationPlateDataFrom23d();
         }
         else if (connectedInstInfo.InstName == "CM-M6")
         {
            // CM-M6 fills calibrationPlateData_M6 instead of calibPlateData, so code reading
            // calibPlateData sees no update for this model.
            GetCalibrationPlateDataFromM6();
         }
         else if (connectedInstInfo.InstName == "CM-17d")
         {
            GetCalibrationPlateDataFrom17d();
         }
         else if (connectedInstInfo.InstName == "CM-16d")
         {
            GetCalibrationPlateDataFrom16d();
         }
      }

      /// <summary>
      /// Gets the calibration plate data from 25cG.
      /// </summary>
      private void GetCalibrationPlateDataFrom25cG()
      {
         // A fresh object is built on each call, so values from a previously connected model do
         // not carry over; 360 to 740 in steps of 10 gives 39 points, matching DataCount.
         calibPlateData = new CalibrationPlateData();
         calibPlateData.MinWaveLength = 360;
         calibPlateData.MaxWaveLength = 740;
         calibPlateData.WaveLengthPitch = 10;
         calibPlateData.DataCount = 39;

         DataForm SCIType = new DataForm();
         // This model uses one DataForm with DATATYPE_UKN for both areas instead of a pair of
         // forms.
         SCIType.DataType = DataType.DATATYPE_UKN;
         SCIType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
         //get the white calibration data
         ColorCalData MavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCIType);
         ColorCalData SavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, SCIType);
         //get the gloss calibration data
         GlossCalData MavGloss = GetGlossCalibrationData(MeasArea.MEASAREA_LARGE);
         GlossCalData SavGloss = GetGlossCalibrationData(MeasArea.MEASAREA_SMALL);
         //set calibration plate data
         calibPlateData.WhitePlateID = MavWhite_SCI.PlateId;
         calibPlateData.GlossPlateID = MavGloss.PlateId;
         calibPlateData.MAVWhiteCalibrationPlateData(MavWhite_SCI.Data);
         calibPlateData.SAVWhiteCalibrationPlateData(SavWhite_SCI.Data);
         calibPlateData.MAVGlossCalibrationPlateData = MavGloss.Data;
         calibPlateData.SAVGlossCalibrationPlateData = SavGloss.Data;
      }

      /// <summary>
      /// Gets the calibration plate data from 26dG.
      /// </summary>
      private void GetCalibrationPlateDataFrom26dG()
      {
        // Reads four white records, one for each area with each DataForm, and both gloss records,
        // then stores them through the four area-and-type setters.
        calibPlateData = new CalibrationPlateData();
        calibPlateData.MinWaveLength = 360;
        calibPlateData.MaxWaveLength = 740;
        calibPlateData.WaveLengthPitch = 10;
        calibPlateData.DataCount = 39;

        DataForm SCIType = new DataForm(), SCEType = new DataForm();
        // SCIType and SCEType are separate objects so each read carries its own DataType;
        // SetCalibrationPlateDataFor26dG uses the same name-to-DataType pairing, so data read here
        // is written back under the same DataType.
        SCIType.DataType = DataType.DATATYPE_SPECULAR_EXCLUDED;
        SCIType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
        SCEType.DataType = DataType.DATATYPE_SPECULAR_INCLUDED;
        SCEType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;

        //get the white calibration data
        ColorCalData MavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCIType);
        ColorCalData MavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCEType);
        
        ColorCalData SavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, SCIType);
        ColorCalData SavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, SCEType);

        //get the gloss calibration data
        GlossCalData SavGloss = GetGlossCalibrationData(MeasArea.MEASAREA_SMALL);            

        // The small-area gloss is read before the large-area one, and only the large-area PlateId
        // is kept as GlossPlateID.
        GlossCalData MavGloss = GetGlossCalibrationData(MeasArea.MEASAREA_LARGE);

        //set calibration plate data
        calibPlateData.WhitePlateID = MavWhite_SCI.PlateId;
        calibPlateData.GlossPlateID = MavGloss.PlateId;
        calibPlateData.MAVSCIWhiteCalibrationPlateData(MavWhite_SCI.Data);
        calibPlateData.SAVSCIWhiteCalibrationPlateData(SavWhite_SCI.Data);
        calibPlateData.MAVSCEWhiteCalibrationPlateData(MavWhite_SCE.Data);
        calibPlateData.SAVSCEWhiteCalibrationPlateData(SavWhite_SCE.Data);
        calibPlateData.MAVGlossCalibrationPlateData = MavGloss.Data;
        calibPlateData.SAVGlossCalibrationPlateData = SavGloss.Data;
      }

       /// <summary>
       /// Same four white reads and 360 to 740 range as the 26dG reader, but with no gloss reads,
       /// so GlossPlateID and the gloss fields are not set here.
       /// </summary>
       private void GetCalibrationPlateDataFrom26d()
      {
        calibPlateData = new CalibrationPlateData();
        calibPlateData.MinWaveLength = 360;
        calibPlateData.MaxWaveLength = 740;
        calibPlateData.WaveLengthPitch = 10;
        calibPlateData.DataCount = 39;

        DataForm SCIType = new DataForm(), SCEType = new DataForm();
        SCIType.DataType = DataType.DATATYPE_SPECULAR_EXCLUDED;
        SCIType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
        SCEType.DataType = DataType.DATATYPE_SPECULAR_INCLUDED;
        SCEType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;

        //get the white calibration data
        ColorCalData MavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCIType);
        ColorCalData MavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCEType);
        
        ColorCalData SavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, SCIType);
        ColorCalData SavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, SCEType);

        //set calibration plate data
        calibPlateData.WhitePlateID = MavWhite_SCI.PlateId;
        // Only the white plate ID is stored for this model, taken from the large-area read.
        calibPlateData.MAVSCIWhiteCalibrationPlateData(MavWhite_SCI.Data);
        calibPlateData.SAVSCIWhiteCalibrationPlateData(SavWhite_SCI.Data);
        calibPlateData.MAVSCEWhiteCalibrationPlateData(MavWhite_SCE.Data);
        calibPlateData.SAVSCEWhiteCalibrationPlateData(SavWhite_SCE.Data);
      }

       /// <summary>
       /// Gets the calibration plate data from 25d.
       /// </summary>
       private void GetCalibrationPlateDataFrom25d()
       {
           // Reads only MEASAREA_LARGE, matching IsMeasurementAreaMAVOnly, which lists this model;
           // 400 to 700 in steps of 10 gives 31 points.
           calibPlateData = new CalibrationPlateData();
           calibPlateData.MinWaveLength = 400;
           calibPlateData.MaxWaveLength = 700;
           calibPlateData.WaveLengthPitch = 10;
           calibPlateData.DataCount = 31;

           DataForm SCIType = new DataForm(), SCEType = new DataForm();
           SCIType.DataType = DataType.DATATYPE_SPECULAR_EXCLUDED;
           SCIType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
           SCEType.DataType = DataType.DATATYPE_SPECULAR_INCLUDED;
           SCEType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;

           //get the white calibration data
           ColorCalData MavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCIType);
           ColorCalData MavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCEType);
                 
           //set calibration plate data
           calibPlateData.WhitePlateID = MavWhite_SCI.PlateId;
           calibPlateData.MAVSCIWhiteCalibrationPlateData(MavWhite_SCI.Data);
           calibPlateData.MAVSCEWhiteCalibrationPlateData(MavWhite_SCE.Data);
       }

       /// <summary>
       /// Gets the calibration plate data from 23d.
       /// </summary>
       private void GetCalibrationPlateDataFrom23d()
       {
           // Same as the 25d reader: large area only, both DataForms, 31 points.
           calibPlateData = new CalibrationPlateData();
           calibPlateData.MinWaveLength = 400;
           calibPlateData.MaxWaveLength = 700;
           calibPlateData.WaveLengthPitch = 10;
           calibPlateData.DataCount = 31;

           DataForm SCIType = new DataForm(), SCEType = new DataForm();
           SCIType.DataType = DataType.DATATYPE_SPECULAR_EXCLUDED;
           SCIType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
           SCEType.DataType = DataType.DATATYPE_SPECULAR_INCLUDED;
           SCEType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;

           //get the white calibration data
           ColorCalData MavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCIType);
           ColorCalData MavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCEType);

           //set calibration plate data
           calibPlateData.WhitePlateID = MavWhite_SCI.PlateId;
           calibPlateData.MAVSCIWhiteCalibrationPlateData(MavWhite_SCI.Data);
           calibPlateData.MAVSCEWhiteCalibrationPlateData(MavWhite_SCE.Data);
       }
       /// <summary>
       /// Gets the calibration plate data from CM-M6.
       /// </summary>
       private void GetCalibrationPlateDataFromM6()
       {
            // The first read supplies the plate ID for the whole object, and CalDataType 0 through
            // 11 are paired in order with LM15, L15, L25, L45, L75, L110 and then RM15, R15, R25,
            // R45, R75, R110.
            ColorCalData LM15White = GetWhiteCalibrationData(CalDataType.CAL_DATA_0);
            // The numbers 400, 700, 10 and 31 match the range, step and count that the 25d, 23d,
            // 17d and 16d readers set on calibPlateData.
            calibrationPlateData_M6 = new CalibrationPlateData_M6(LM15White.PlateId, 400, 700, 10, 31);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.LM15, LM15White.Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.L15, GetWhiteCalibrationData(CalDataType.CAL_DATA_1).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.L25, GetWhiteCalibrationData(CalDataType.CAL_DATA_2).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.L45, GetWhiteCalibrationData(CalDataType.CAL_DATA_3).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.L75, GetWhiteCalibrationData(CalDataType.CAL_DATA_4).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.L110, GetWhiteCalibrationData(CalDataType.CAL_DATA_5).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.RM15, GetWhiteCalibrationData(CalDataType.CAL_DATA_6).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.R15, GetWhiteCalibrationData(CalDataType.CAL_DATA_7).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.R25, GetWhiteCalibrationData(CalDataType.CAL_DATA_8).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.R45, GetWhiteCalibrationData(CalDataType.CAL_DATA_9).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.R75, GetWhiteCalibrationData(CalDataType.CAL_DATA_10).Data);
            calibrationPlateData_M6.AddCalibrationPlateData(CalibrationPlateData_M6.Angle.R110, GetWhiteCalibrationData(CalDataType.CAL_DATA_11).Data);
       }
       /// <summary>
       /// Gets the calibration plate data from 17d.
       /// </summary>
       private void GetCalibrationPlateDataFrom17d()
       {
           // Reads both areas with both DataForms like the 26d reader, but over 400 to 700 with 31
           // points.
           calibPlateData = new CalibrationPlateData();
           calibPlateData.MinWaveLength = 400;
           calibPlateData.MaxWaveLength = 700;
           calibPlateData.WaveLengthPitch = 10;
           calibPlateData.DataCount = 31;

           DataForm SCIType = new DataForm(), SCEType = new DataForm();
           SCIType.DataType = DataType.DATATYPE_SPECULAR_EXCLUDED;
           SCIType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
           SCEType.DataType = DataType.DATATYPE_SPECULAR_INCLUDED;
           SCEType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;

           //get the white calibration data
           ColorCalData MavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCIType);
           ColorCalData MavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCEType);

           ColorCalData SavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, SCIType);
           ColorCalData SavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, SCEType);

           //set calibration plate data
           calibPlateData.WhitePlateID = MavWhite_SCI.PlateId;
           calibPlateData.MAVSCIWhiteCalibrationPlateData(MavWhite_SCI.Data);
           calibPlateData.SAVSCIWhiteCalibrationPlateData(SavWhite_SCI.Data);
           calibPlateData.MAVSCEWhiteCalibrationPlateData(MavWhite_SCE.Data);
           calibPlateData.SAVSCEWhiteCalibrationPlateData(SavWhite_SCE.Data);
       }
        /// <summary>
        /// Gets the calibration plate data from 16d.
        /// </summary>
        private void GetCalibrationPlateDataFrom16d()
        {
            // Large area only, as for 25d and 23d; IsMeasurementAreaMAVOnly lists this model with
            // them.
            calibPlateData = new CalibrationPlateData();
            calibPlateData.MinWaveLength = 400;
            calibPlateData.MaxWaveLength = 700;
            calibPlateData.WaveLengthPitch = 10;
            calibPlateData.DataCount = 31;

            DataForm SCIType = new DataForm(), SCEType = new DataForm();
            SCIType.DataType = DataType.DATATYPE_SPECULAR_EXCLUDED;
            SCIType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
            SCEType.DataType = DataType.DATATYPE_SPECULAR_INCLUDED;
            SCEType.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;

            //get the white calibration data
            ColorCalData MavWhite_SCI = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCIType);
            ColorCalData MavWhite_SCE = GetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, SCEType);

            //set calibration plate data
            calibPlateData.WhitePlateID = MavWhite_SCI.PlateId;
            calibPlateData.MAVSCIWhiteCalibrationPlateData(MavWhite_SCI.Data);
            calibPlateData.MAVSCEWhiteCalibrationPlateData(MavWhite_SCE.Data);
        }

      /// <summary>
      /// Sets the calibration plate data to CM.
      /// </summary>
      /// <param name="data">The data.</param>
      public void SetCalibrationPlateData(CalibrationPlateData data)
      {
         // There is no CM-M6 branch, so CM-M6 and any unmatched name fall through with no SDK call
         // and no error.
         if (this.ConnectedInstInfo.InstName == "CM-25cG")
         {
            SetCalibrationPlateDataFor25cG(data);
         }
         else if (this.ConnectedInstInfo.InstName == "CM-26dG")
         {
            SetCalibrationPlateDataFor26dG(data);
         }
         else if(this.ConnectedInstInfo.InstName == "CM-26d")
         {
            SetCalibrationPlateDataFor26d(data);
         }
         else if(this.ConnectedInstInfo.InstName == "CM-25d")
         {
            SetCalibrationPlateDataFor25d(data);
         }
         else if(this.ConnectedInstInfo.InstName == "CM-23d")
         {
            SetCalibrationPlateDataFor23d(data);
         }
         else if(this.ConnectedInstInfo.InstName == "CM-17d")
         {
            SetCalibrationPlateDataFor17d(data);
         }
         else if (this.ConnectedInstInfo.InstName == "CM-16d")
         {
            SetCalibrationPlateDataFor16d(data);
         }
      }

      /// <summary>
      /// Sets the calibration plate data to 25cG.
      /// </summary>
      /// <param name="data">The data.</param>
      private void SetCalibrationPlateDataFor25cG(CalibrationPlateData data)
      {
         // A WhitePlateID of 0 skips both white writes; the gloss block is checked separately, so
         // either part can be sent without the other.
         if (data.WhitePlateID != 0)
         {
            DataForm type = new DataForm();
            type.DataType = DataType.DATATYPE_UKN;
            type.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
            ColorCalData data1 = new ColorCalData();
            data1.PlateId = data.WhitePlateID;
            data1.Data = new List<double>();

            // The source collections are indexed with the wavelength value rather than the
            // position: the loop starts at MinWaveLength and adds WaveLengthPitch once per entry,
            // so with 360, 10 and 39 entries it reads keys 360, 370 and so on up to 360 + 38 * 10
            // = 740, in that order.
            int waveLength = data.MinWaveLength;
            for (int i = 0; i < data.MavWhiteCalibrationPlateData.Count; i++)
            {
               data1.Data.Add(data.MavWhiteCalibrationPlateData[waveLength]);
               waveLength += data.WaveLengthPitch;
            }

            // The large-area record is sent before the small-area list is built; both use the same
            // DataForm and plate ID.
            SetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, type, data1);
            ColorCalData data2 = new ColorCalData();
            data2.PlateId = data.WhitePlateID;
            data2.Data = new List<double>();
            waveLength = data.MinWaveLength;
            for (int i = 0; i < data.SavWhiteCalibrationPlateData.Count; i++)
            {
               data2.Data.Add(data.SavWhiteCalibrationPlateData[waveLength]);
               waveLength += data.WaveLengthPitch;
            }
            SetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, type, data2);
         }

         // One GlossCalData object is reused: PlateId stays and only Data is swapped, so the
         // large-area write goes out with the MAV data before Data is replaced for the small area.
         if (data.GlossPlateID != 0)
         {
            GlossCalData data1 = new GlossCalData();
            data1.PlateId = data.GlossPlateID;
            data1.Data = data.MAVGlossCalibrationPlateData;
            SetGlossCalibrationData(MeasArea.MEASAREA_LARGE, data1);
            data1.Data = data.SAVGlossCalibrationPlateData;
            SetGlossCalibrationData(MeasArea.MEASAREA_SMALL, data1);
         }
      }



      /// <summary>
      /// Sets the calibration plate data to 26dG.
      /// </summary>
      /// <param name="data">The data.</param>
      private void SetCalibrationPlateDataFor26dG(CalibrationPlateData data)
      {
        // Sends four white records: both areas under one DataType, then both areas again after
        // switching the shared DataForm.
        if (data.WhitePlateID != 0)
        {
          DataForm typeTmp = new DataForm();
          typeTmp.DataType = DataType.DATATYPE_SPECULAR_EXCLUDED;
          typeTmp.IrradiationDirection = IrradiationDirection.IIRRADIATION_DEFAULT;
          ColorCalData dataTmp1 = new ColorCalData();
          dataTmp1.PlateId = data.WhitePlateID;
          dataTmp1.Data = new List<double>();

          // Same wavelength-keyed read as the 25cG writer; each loop takes its count from its own
          // source collection, so the four lists can differ in length.
          int waveLength = data.MinWaveLength;
          for (int i = 0; i < data.MavSCIWhiteCalibrationPlateData.Count; i++)
          {
            dataTmp1.Data.Add(data.MavSCIWhiteCalibrationPlateData[waveLength]);
            waveLength += data.WaveLengthPitch;
          }

          SetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, typeTmp, dataTmp1);
          ColorCalData dataTmp2 = new ColorCalData();
          dataTmp2.PlateId = data.WhitePlateID;
          dataTmp2.Data = new List<double>();
          waveLength = data.MinWaveLength;
          for (int i = 0; i < data.SavSCIWhiteCalibrationPlateData.Count; i++)
          {
            dataTmp2.Data.Add(data.SavSCIWhiteCalibrationPlateData[waveLength]);
            waveLength += data.WaveLengthPitch;
          }
          SetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, typeTmp, dataTmp2);

          // The same DataForm object is changed in place, so the first two writes used the earlier
          // DataType and the last two use this one; moving this line would change which data is
          // sent under which type.
          typeTmp.DataType = DataType.DATATYPE_SPECULAR_INCLUDED;

          ColorCalData dataTmp3 = new ColorCalData();
          dataTmp3.PlateId = data.WhitePlateID;
          dataTmp3.Data = new List<double>();

          waveLength = data.MinWaveLength;
          for (int i = 0; i < data.MavSCEWhiteCalibrationPlateData.Count; i++)
          {
            dataTmp3.Data.Add(data.MavSCEWhiteCalibrationPlateData[waveLength]);
            waveLength += data.WaveLengthPitch;
          }

          SetWhiteCalibrationData(MeasArea.MEASAREA_LARGE, typeTmp, dataTmp3);
          ColorCalData dataTmp4 = new ColorCalData();
          dataTmp4.PlateId = data.WhitePlateID;
          dataTmp4.Data = new List<double>();
          waveLength = data.MinWaveLength;
          for (int i = 0; i < data.SavSCEWhiteCalibrationPlateData.Count; i++)
          {
            dataTmp4.Data.Add(data.SavSCEWhiteCalibrationPlateData[waveLength]);
            waveLength += data.WaveLengthPitch;
          }
          SetWhiteCalibrationData(MeasArea.MEASAREA_SMALL, typeTmp, dataTmp4);
        }

        // Gloss follows the 25cG writer: one reused GlossCalData, large area first, skipped when
        // GlossPlateID is 0.
        if (data.GlossPlateID != 0)
        {
          GlossCalData data1 = new GlossCalData();
          data1.PlateId = data.GlossPlateID;
          data1.Data = data.MAVGlossCalibrationPlateData;
          SetGlossCalibrationData(MeasArea.MEASAREA_LARGE, data1);
          data1.Data = data.SAVGlossCalibrationPlateData;
          SetGlossCalibrationData(MeasArea.MEASAREA_SMALL, data1);
        }
      }
   }
}
