/*
 * Picks the set of version-specific converters for an instrument model name. ImportDataConverter
 * later chooses, from that set, the converter whose FileVersion equals the imported file's
 * version. The list length differs by model: five converters for CM-26dG, CM-26d and CM-25d, four
 * for CM-23d and CM-25cG, two for CM-M6, and one each for CM-17d and CM-16d. A name with no switch
 * arm raises NotSupportedException instead of returning an empty collection, so an unknown model
 * never reaches version matching.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Holds no state; its only member is the static Create method.
    /// </summary>
    public class ConvertImportDataToInstSettingDataCollectionFactory
    {
        /// <summary>
        /// The switch compares the whole string exactly and case-sensitively, so "cm-26d" or
        /// "CM-26d " with a trailing space falls to the discard arm and throws, and so does a null
        /// name. Every call builds new converter instances, so collections returned by two calls
        /// share no converter objects.
        /// </summary>
        public static ConvertImportDataToInstSettingDataCollection Create(string instrumentName) =>
            instrumentName switch
            {
                "CM-26dG" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_26dG_Ver1_00_0005(),
                    new ConvertImportDataToInstSettingData_26dG_Ver1(),
                    new ConvertImportDataToInstSettingData_26dG_Ver2(),
                    new ConvertImportDataToInstSettingData_26dG_Ver3(),
                    new ConvertImportDataToInstSettingData_26dG_Ver4()
                }),
                "CM-26d" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_26d_Ver1_00_0005(),
                    new ConvertImportDataToInstSettingData_26d_Ver1(),
                    new ConvertImportDataToInstSettingData_26d_Ver2(),
                    new ConvertImportDataToInstSettingData_26d_Ver3(),
                    new ConvertImportDataToInstSettingData_26d_Ver4()
                }),
                "CM-25d" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_25d_Ver1_00_0005(),
                    new ConvertImportDataToInstSettingData_25d_Ver1(),
                    new ConvertImportDataToInstSettingData_25d_Ver2(),
                    new ConvertImportDataToInstSettingData_25d_Ver3(),
                    new ConvertImportDataToInstSettingData_25d_Ver4()
                }),
                "CM-23d" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_23d_Ver1(),
                    new ConvertImportDataToInstSettingData_23d_Ver2(),
                    new ConvertImportDataToInstSettingData_23d_Ver3(),
                    new ConvertImportDataToInstSettingData_23d_Ver4()
                }),
                "CM-25cG" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_25cG_Ver1(),
                    new ConvertImportDataToInstSettingData_25cG_Ver2(),
                    new ConvertImportDataToInstSettingData_25cG_Ver3(),
                    new ConvertImportDataToInstSettingData_25cG_Ver4()
                }),
                "CM-M6" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_M6_Ver1(),
                    new ConvertImportDataToInstSettingData_M6_Ver2(),
                }),
                "CM-17d" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_17d_Ver1()
                }),
                "CM-16d" => new ConvertImportDataToInstSettingDataCollection(new List<IConvertImportDataToInstSettingData>
                {
                    new ConvertImportDataToInstSettingData_16d_Ver1()
                }),
                _ => throw new NotSupportedException("Unsupported instrument." + "InstrumentName:" + instrumentName),
            };
    }
}
