/*
 * Turns spectral reflectance or XYZ color readings received from a CM5 into a MeasuredData object
 * through CM5DataBuilder. Both build methods stamp one timestamp, measurement area and measurement
 * type on every entry. They then add one spectrum or color entry per received item, with its
 * specular component, warnings, geometry and calibration date. The CM5 enums are converted to the
 * library's property types first, and the calibration date is looked up with those converted
 * values. An instance made for demo gives every built result the Demo attribute instead of
 * Measured.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.CalibrationHistory;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Sensor;
using System;
using System.Collections.Generic;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// 測定データプロパティを作るクラスです
    /// </summary>
    internal class CM5MeasurementDataPropertyBuilder
    {
        /// <summary>
        /// Null for normal instances, so GetDataAttribute returns whatever attribute is requested;
        /// only the demo constructor sets it.
        /// </summary>
        private DataAttribute? _forceDataAttribute;

        internal CM5MeasurementDataPropertyBuilder() { }

        private CM5MeasurementDataPropertyBuilder(DataAttribute forceDataAttribute) : this()
        {
            _forceDataAttribute = forceDataAttribute;
        }
        /// <summary>
        /// Used when results must be marked as demo data: both build methods then pass
        /// DataAttribute.Demo to CM5DataBuilder instead of Measured.
        /// </summary>
        internal static CM5MeasurementDataPropertyBuilder CreateInstanceForDemo()
        {
            return new CM5MeasurementDataPropertyBuilder(DataAttribute.Demo);
        }

        internal MeasuredData BuildMeasuredData(List<CM5MeasurementDataPropertyBuilderReceiveData> dataList, SensorInfo info, SensorStatus status, SensorWarningStatus warnings, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5MeasCondModeEnum measuredType)
        {
            //今回の測定で測定されたデータには、すべて同じ測定日・測定エリア・条件モードを
            //プロパティで付与する。そのため、それらは各測定データで共通なので、ビルダー
            //の第２引数で渡している。

            var builder = new CM5DataBuilder(GetDataAttribute(DataAttribute.Measured), info, warnings);

            // Read once before the loop, so all entries of one measurement share the same
            // timestamp rather than each getting its own.
            var mDate = DateTimeOffset.Now;
            var measuredDataProps = new CM5DataBuilder.MeasuredDataProperties
            {
                MeasurementArea = ConvertToMeasurementArea(measurementArea),
                MeasurementDateTime = mDate,
                MeasuredType = ConvertToMeasuredType(measuredType),
            };

            //ここでは反射率タイプのみ。
            foreach (var data in dataList)
            {
                // Any value other than SCI is treated as SCE, so specular is always one of these
                // two and CreateGeometry never reaches its fallback from here.
                var specular = data.SpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI 
                    ? SpecularComponent.SCI : SpecularComponent.SCE;
                // The user calibration flag picks both the calibration type used for the date
                // lookup and the SensorUserCalibrationMode passed to the new entry, so the two
                // always agree.
                var calType = status.IsUserCalibrationMode
                    ? CalibrationHistory.CalibrationTypeEnum.User
                    : CalibrationHistory.CalibrationTypeEnum.Factory;

                var spectrumBuilder = builder.NewSpectrum(measuredDataProps, status.IsUserCalibrationMode ? SensorUserCalibrationMode.True : SensorUserCalibrationMode.False);

                spectrumBuilder.Data(data.ReflectanceValueList);
                spectrumBuilder.Property(specular);
                spectrumBuilder.Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()));
                spectrumBuilder.Property(CreateGeometry(specular));
                // The lookup uses the converted type and area held in measuredDataProps, not the
                // raw CM5 enums, because GetCalibrationDate casts the library values to int; the
                // returned date can be null.
                spectrumBuilder.Property(new CalibratedDate(GetCalibrationDate(status.CalibrationHistories, measuredDataProps.MeasuredType,
                    measuredDataProps.MeasurementArea, specular, calType)));
            }
            return builder.Build();
        }

        internal MeasuredData BuildMeasuredDataFromColor(List<CM5MeasurementDataPropertyBuilderReceiveDataColor> dataList, SensorInfo info, SensorStatus status, SensorWarningStatus warnings, CM5Const.CM5MeasurementAreaEnum measurementArea, CM5Const.CM5MeasCondModeEnum measuredType)
        {
            //今回の測定で測定されたデータには、すべて同じ測定日・測定エリア・条件モードを
            //プロパティで付与する。そのため、それらは各測定データで共通なので、ビルダー
            //の第２引数で渡している。

            var builder = new CM5DataBuilder(GetDataAttribute(DataAttribute.Measured), info, warnings);

            var mDate = DateTimeOffset.Now;
            var measuredDataProps = new CM5DataBuilder.MeasuredDataProperties
            {
                MeasurementArea = ConvertToMeasurementArea(measurementArea),
                MeasurementDateTime = mDate,
                MeasuredType = ConvertToMeasuredType(measuredType),
            };

            // Same steps as the spectral loop, except that each entry gets its XYZ values,
            // observer and illuminant instead of a reflectance list.
            foreach (var data in dataList)
            {
                var specular = data.SpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI
                    ? SpecularComponent.SCI : SpecularComponent.SCE;
                var calType = status.IsUserCalibrationMode
                    ? CalibrationHistory.CalibrationTypeEnum.User
                    : CalibrationHistory.CalibrationTypeEnum.Factory;

                var spectrumBuilder = builder.NewColor(measuredDataProps, status.IsUserCalibrationMode ? SensorUserCalibrationMode.True : SensorUserCalibrationMode.False);
                spectrumBuilder.XYZ(data.X,data.Y,data.Z);
                spectrumBuilder.Observer(data.Observer);
                spectrumBuilder.Illuminant(data.Illuminant);
                spectrumBuilder.Property(specular);
                spectrumBuilder.Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()));
                spectrumBuilder.Property(CreateGeometry(specular));
                spectrumBuilder.Property(new CalibratedDate(GetCalibrationDate(status.CalibrationHistories, measuredDataProps.MeasuredType,
                    measuredDataProps.MeasurementArea, specular, calType)));
            }
            return builder.Build();
        }

        // Propではenumで管理しなければならないが、CM5の測定エリアは255もあるため、そちらの値をそのまま使用する
        // また、形もem_MeasAreaとCM5のMeasAreaで形が違うため、置き換える
        private MeasurementArea ConvertToMeasurementArea(CM5Const.CM5MeasurementAreaEnum measurementArea) {
            // Starts at SAV_3mm, so any CM5 area other than LAV, MAV or SAV also ends up as the 3
            // mm area; for example MAV becomes MAV_8mm and LAV becomes LAV_30mm.
            var area = MeasurementArea.SAV_3mm;
            if (measurementArea == CM5Const.CM5MeasurementAreaEnum.LAV)
            {
                area = MeasurementArea.LAV_30mm;
            }
            else if (measurementArea == CM5Const.CM5MeasurementAreaEnum.MAV)
            {
                area = MeasurementArea.MAV_8mm;
            }
            else if (measurementArea == CM5Const.CM5MeasurementAreaEnum.SAV)
            {
                area = MeasurementArea.SAV_3mm;
            }
            return area;
        }

        // CM5のmeasuredTypeで使うenumはCM5Constで、Hathorのenumはカプセル化されていてアクセスできないので代入
        private MeasuredType ConvertToMeasuredType(CM5Const.CM5MeasCondModeEnum measuredType)
        {
            // Reflectance is the fallback for any mode not listed; REFLECTANCE_PLATE maps to
            // PetriDish and TRANSMITTANCE_LIQUID to Liquid, the reverse of
            // CM5SensorAnalyzer.ConvertMeasCondMode.
            var type = MeasuredType.Reflectance;
            if (measuredType == CM5Const.CM5MeasCondModeEnum.REFLECTANCE)
            {
                type = MeasuredType.Reflectance;
            }
            else if (measuredType == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE)
            {
                type = MeasuredType.Transmittance;
            }
            else if (measuredType == CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE)
            {
                type = MeasuredType.PetriDish;
            }
            else if (measuredType == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID)
            {
                type = MeasuredType.Liquid;
            }
            return type;
        }

        /// <summary>
        /// SCI gives Geo_di8 and SCE gives Geo_de8; any other value falls back to Geo_Applicable.
        /// </summary>
        private Geometry CreateGeometry(SpecularComponent speclarConponent)
        {
            if (speclarConponent == SpecularComponent.SCI)
            {
                return Geometry.Geo_di8;
            }
            if (speclarConponent == SpecularComponent.SCE)
            {
                return Geometry.Geo_de8;
            }
            return Geometry.Geo_Applicable;
        }

        /// <summary>
        /// Returns the forced attribute when one was set at construction, otherwise the attribute
        /// the caller asked for.
        /// </summary>
        private DataAttribute GetDataAttribute(DataAttribute dataAttribute)
        {
            if (_forceDataAttribute != null)
            {
                return (DataAttribute)_forceDataAttribute;
            }
            return dataAttribute;
        }

        private DateTimeOffset? GetCalibrationDate(ICalibrationHistories histories, MeasuredType measuredType, MeasurementArea measurementArea, SpecularComponent specularComponent, CalibrationHistory.CalibrationTypeEnum calibrationType)
        {
            // All four keys are passed as plain ints, so the history store is searched by the
            // numeric values of the type, area, specular and calibration enums.
            return histories.GetCaibrationDate((int)measuredType.Value, (int)measurementArea.Value, (int)specularComponent.Value, (int)calibrationType);
        }
    }
}
