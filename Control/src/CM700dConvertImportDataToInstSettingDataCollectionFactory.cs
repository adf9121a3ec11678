/*
 * Supplies CM700dImportDataConverter with the converters it searches by FileVersion, after
 * CM700dInstrumentHandler.Is700dSeries confirms the name belongs to the series.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// The file-version converters for one model of the CM-700d series.
    /// </summary>
    public class CM700dConvertImportDataToInstSettingDataCollectionFactory
    {
        public static IList<IConvertImportDataToInstSettingData_700d> Create(string instrumentName)
        {
            if (!CM700dInstrumentHandler.Is700dSeries(instrumentName))
            {
                throw new NotSupportedException("Unsupported instrument." + "InstrumentName:" + instrumentName);
            }

            // Only one converter is listed, so a file of any other version ends in
            // ID_ERROR_READSETTINGFILE.
            return new List<IConvertImportDataToInstSettingData_700d>() { new ConvertImportDataToInstSettingData_700d_Ver1() };
        }
    }
}
