/*
 * Turns decoded readings from the CM5 instrument into MeasuredData objects for four cases: a fresh
 * measurement, a stored sample, a stored target, and a stored target whose color values are kept
 * as stored. Each internal Create method makes one CM5DataBuilder and walks the DataPropertyData
 * list. For each entry it opens a spectrum or color component through the builder and attaches a
 * chain of properties, then calls Build once after the loop. The private helpers map instrument
 * enums and codes (measuring mode, aperture, specular mode, color space) to library types and are
 * shared by the four paths. The only instance state is the optional forced data attribute, which
 * the demo factory sets and which only the measurement path reads.
 */
using System;
using System.Collections.Generic;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Core.Colorimetric;
using DradeVio.Hathor.Libs.Sensor;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using DradeVio.Hathor.Libs.Core.CalibrationHistory;
using DradeVio.Hathor.Libs.Core.Color;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>データ属性作成クラス </summary>
    internal class CM5DataPropertyCreator
    {
        // GetDataAttributeメソッドで使用。nullableとすることでデータ属性の強制指定の要無しを表現している
        private DataAttribute? _forceDataAttribute;
        /// <summary> コンストラクタ</summary>
        internal CM5DataPropertyCreator()
        {
        }

        /// <summary> コンストラクタ</summary>
        private CM5DataPropertyCreator(DataAttribute forceDataAttribute)
        {
            // Only this private constructor sets the field. An instance from the internal
            // parameterless constructor keeps it null, so GetDataAttribute returns its argument
            // unchanged.
            _forceDataAttribute = forceDataAttribute;
        }

        /// <summary>
        /// Returns a creator that labels measurement data as DataAttribute.Demo instead of Measure.
        /// The sample and target paths pass their attribute straight to the builder, so the
        /// override has no effect there.
        /// </summary>
        internal static CM5DataPropertyCreator CreateInstanceForDemo()
        {
            return new CM5DataPropertyCreator(DataAttribute.Demo);
        }

        /// <summary> 測定データ作成メソッド</summary>
        /// <returns>
        /// マルチコンポーネントデータ</returns>
        internal MeasuredData CreateMeasuredDataForMeasure(
            SensorInfo sensorInfo,
            SensorStatus status,
            SensorWarningStatus warnings,
            MeasuredDataProperty property,
            IList<DataPropertyData> dataPropertyDatas,
            IList<Tuple<CM5Const.CM5SpecularComponentEnum,Dictionary<ColorimetricTypeEnum, string>>> colorimetricDataList)
        {
            // The attribute goes through GetDataAttribute so a demo instance can replace Measure.
            // Warnings are handed to the builder here, which the sample and target paths do not
            // do.
            var builder = new CM5DataBuilder(GetDataAttribute(DataAttribute.Measure), sensorInfo, warnings);

            // 共通
            var measuredArea = GetMeasurementArea( property.MeasurementArea, property.MeasuredType);
            // property.Date is passed as it is, while the sample and target paths rebuild the
            // timestamp from a component array via GetMeasuredDate.
            var measuredDate = new MeasuredDate(property.Date);
            // ConvertMeasuredType folds the eight CM5 modes it lists into four library types; for
            // example HAZE and TRANSMITTANCE both become Transmittance, which the geometry
            // override below depends on.
            var measuredType = ConvertMeasuredType(property.MeasuredType);
            // Each entry is turned into its own component, and all of them share the area, date
            // and type computed above.
            foreach (var dataPropertyData in dataPropertyDatas)
            {
                var sceComp = GetSpecularComponent(dataPropertyData.SpecularComponent);
                // GetGeometry returns Geo_di0 for the transmittance and haze modes; otherwise SCI
                // gives Geo_di8 and SCE gives Geo_de8.
                var geometry = GetGeometry(dataPropertyData.SpecularComponent, property.MeasuredType);
                var valueData = dataPropertyData.DataValue;

                MeasuredDataComponentBuilder dataBuilder = null;
                // property.DataAttribute is an int compared against CM5DataTypeEnum values, so
                // only Spectral and Color produce a component in this path.
                if (property.DataAttribute == (int)CM5Const.CM5DataTypeEnum.Spectral)
                {
                    dataBuilder = CreateMeasuredDataSpec(builder, sceComp, valueData, dataPropertyData.IsOutOfRange);
                }
                else if (property.DataAttribute == (int)CM5Const.CM5DataTypeEnum.Color)
                {
                    // The first three DataValue entries are read as the color triple, so a color
                    // entry needs at least three values; entries that are not
                    // DataPropertyDataColor get no color component.
                    if (dataPropertyData as DataPropertyDataColor != null)
                    {
                        var dataPropertyDataColor = dataPropertyData as DataPropertyDataColor;
                        var observer = dataPropertyDataColor.Observer;
                        var illuminant = dataPropertyDataColor.Illuminant;
                        var colorSpace = GetColorSpace(dataPropertyDataColor.ColorSpace);
                        // Measurement color values go into NewColor exactly as they arrive,
                        // without the Lab-to-XYZ conversion the target path applies through
                        // CalcColorValue.
                        dataBuilder = builder.NewColor(valueData[0], valueData[1], valueData[2], illuminant, observer)
                            .Property(colorSpace)
                            .Property(sceComp)
                            .Property(
                                dataPropertyData.IsOutOfRange
                                    ? MeasuredDataStatus.OutofWarrantRange
                                    : MeasuredDataStatus.InWarrantRange);
                    }
                }

                DateTimeOffset? calibratedDate;
                // Exactly one calibration branch runs, and user calibration mode is tested first.
                // A transmittance reading in user mode is therefore looked up as UserCalibration
                // and gets a UserCalibratedDate, not a HAZE lookup.
                if (status.IsUserCalibrationMode)
                {
                    calibratedDate = GetCalibrationDate(status.CalibrationHistories
                        , measuredType, measuredArea, sceComp, CalibrationTypeEnum.UserCalibration);
                    // 基礎校正(後校正)データ
                    dataBuilder.Property(new UserCalibratedDate(calibratedDate));

                }
                else if (property.MeasuredType == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE ||
                         property.MeasuredType == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID ||
                         property.MeasuredType == CM5Const.CM5MeasCondModeEnum.HAZE ||
                         property.MeasuredType == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
                {
                    // Transmittance and haze readings look up the HAZE calibration type and,
                    // unlike the other two branches, add no branch-specific date or plate
                    // property; their date appears only through CalibratedDate below.
                    calibratedDate = GetCalibrationDate(status.CalibrationHistories
                        , measuredType, measuredArea, sceComp, CalibrationTypeEnum.HAZE);
                }
                else
                {
                    // Only reflectance-type readings outside user calibration mode carry the white
                    // plate ID and white calibration date. The plate ID is skipped when it is null,
                    // as in the sample and target paths.
                    calibratedDate = GetCalibrationDate(status.CalibrationHistories
                        , measuredType, measuredArea, sceComp, CalibrationTypeEnum.Default);
                    if (status.WhiteCalibrationPlateID != null)
                    {
                        dataBuilder.Property(new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
                    }
                    dataBuilder.Property(new WhiteCalibratedDate(calibratedDate));
                }
                // Forces Geo_di0 for every component whose converted type is Transmittance or
                // Liquid, the same choice GetGeometry makes for the four transmittance and haze
                // modes.
                if (measuredType == MeasuredType.Transmittance || measuredType == MeasuredType.Liquid)
                {
                    geometry = Geometry.Geo_di0;
                }
                // Only the four transmittance and haze modes record whether the transmittance
                // index was requested.
                if (property.MeasuredType == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE ||
                    property.MeasuredType == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID ||
                    property.MeasuredType == CM5Const.CM5MeasCondModeEnum.HAZE ||
                    property.MeasuredType == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
                {
                    dataBuilder.Property(new IsGetTransmittanceIndex(property.IsGetTransmittanceIndex));
                }

                // The common properties are added after the branch-specific ones. Whichever branch
                // filled calibratedDate, that same nullable value goes into CalibratedDate,
                // including a null one.
                dataBuilder.Property(measuredDate)
                    .Property(measuredType)
                    .Property(geometry)
                    .Property(UvCondition.Full)                        // 本体側に設定がないのでFull固定
                    .Property(BandPassCorrection.HasCorrection)        // 本体側に設定がないのでHasCorrection固定
                    .Property(DeviceLightSource.Xenon)                 // 本体側に設定がないのでXenon固定
                    .Property(DevicePolarization.None)                 // 本体側に設定がないのでNone固定
                    .Property(DeviceManufacture.DradeVio)         // 本体側に設定がないのでDradeVio固定
                    .Property(sensorInfo.FirmwareVersion)              // 本体側の設定を情報に取得、格納
                    .Property(DeviceClass.Spot)                        // 本体が存在しないので値を固定
                    .Property(measuredArea)
                    .Property(new DeviceWarningsStatus(warnings.ToDataPropertyValue()))
                    .Property(new CalibratedDate(calibratedDate));

                // A default DateTime, compared here with CompareTo, marks an unset annual
                // calibration. AnnualCalibrationDate is attached only when the reported value
                // differs from it.
                var date = status.LastAnnualCalibrationDate;
                if (date.CompareTo(new DateTime()) != 0)
                {
                    dataBuilder.Property(new AnnualCalibrationDate(status.LastAnnualCalibrationDate));
                }
            }

            // Colorimetric results are added after all spectrum or color components, one component
            // per tuple, tagged with that tuple's specular component; the builder returned by
            // CreateColorimetricData is not used further.
            foreach (var data in colorimetricDataList)
            {
                CreateColorimetricData(builder, data);
            }

            // Build is called once, after every component has been added, so all components end up
            // in the same MeasuredData.
            return builder.Build();
        }
        /// <summary> サンプル測定データ作成メソッド</summary>
        /// <returns>
        /// マルチコンポーネントデータ</returns>
        internal MeasuredData CreateMeasuredDataForSample(
            SensorInfo sensorInfo,
            SensorStatus status,
            SampleDataProperty property,
            IList<DataPropertyData> dataPropertyDatas,
            int instrumentSampleNumber)
        {
            // Sample data always uses DataAttribute.Sample, whatever the forced attribute, and the
            // builder receives no warning status.
            var builder = new CM5DataBuilder(DataAttribute.Sample, sensorInfo);

            // 共通
            var measuredArea = GetMeasurementArea(property.MeasurementArea, property.MeasuredType);
            // GetMeasuredDate assembles the timestamp from the Date array; an out-of-range
            // component such as month 13 makes the DateTime constructor throw before any component
            // is built.
            var measuredDate = new MeasuredDate(GetMeasuredDate(property));
            var measuredType = ConvertMeasuredType(property.MeasuredType);

            foreach (var dataPropertyData in dataPropertyDatas)
            {
                // Same per-entry mapping as the measurement path; a specular value other than SCI
                // or SCE yields null from the helpers after their assertion.
                var sceComp = GetSpecularComponent(dataPropertyData.SpecularComponent);
                var geometry = GetGeometry(dataPropertyData.SpecularComponent, property.MeasuredType);
                var valueData = dataPropertyData.DataValue;

                // 測定データの作成
                var dataBuilder = CreateMeasuredDataSpec(builder, sceComp, valueData, dataPropertyData.IsOutOfRange);
                // Sample entries are always spectral. A plate ID is attached only when the
                // returned builder is a SpectrumBuilder: the user plate in user calibration mode,
                // the white plate otherwise, each skipped when null.
                if (dataBuilder as SpectrumBuilder != null)
                {
                    if (status.IsUserCalibrationMode)
                    {
                        if (status.UserCalibrationPlateID != null)
                        {
                            dataBuilder.Property(new UserCalibrationPlateID(status.UserCalibrationPlateID.DispString));
                        }
                    }
                    else
                    {
                        if (status.WhiteCalibrationPlateID != null)
                        {
                            dataBuilder.Property(
                                new WhiteCalibrationPlateID(
                                    status.WhiteCalibrationPlateID.DispString));
                        }
                    }
                    
                }

                // Unlike the measurement path, no UvCondition, calibration date or warning status
                // is set. DataNumber carries the separately passed instrument sample number,
                // shared by every component of this sample.
                dataBuilder.Property(measuredDate)
                    .Property(measuredType)
                    .Property(geometry)
                    .Property(BandPassCorrection.HasCorrection)                   // 本体側に設定がないのでHasCorrection固定
                    .Property(DeviceLightSource.Xenon)                             // 本体側に設定がないのでXenon固定
                    .Property(DevicePolarization.None)                             // 本体側に設定がないのでNone固定
                    .Property(DeviceManufacture.DradeVio)                     // 本体側に設定がないのでDradeVio固定
                    .Property(sensorInfo.FirmwareVersion)                          // 本体側の設定を情報に取得、格納
                    .Property(DeviceClass.Spot)                                    // 本体が存在しないので値を固定
                    .Property(measuredArea)
                    .Property(new DataNumber(instrumentSampleNumber));               // 別途渡されて来る値を測定データに格納する
                
                // Same unset-date test as in the measurement path: only a non-default date is
                // recorded.
                var date = status.LastAnnualCalibrationDate;
                if (date.CompareTo(new DateTime()) != 0)
                {
                    dataBuilder.Property(new AnnualCalibrationDate(status.LastAnnualCalibrationDate));
                }
            }

            return builder.Build();
        }

        /// <summary> ターゲット測定データ作成メソッド</summary>
        /// <returns>
        /// マルチコンポーネントデータ</returns>
        internal MeasuredData CreateMeasuredDataForTarget(
            SensorInfo sensorInfo,
            SensorStatus status,
            TargetDataProperty property,
            IList<DataPropertyData> dataPropertyDatas)
        {
            // Targets are built with DataAttribute.Sample as well, and without warnings.
            var builder = new CM5DataBuilder(DataAttribute.Sample, sensorInfo);

            // 共通
            var measuredArea = GetMeasurementArea(property.MeasurementArea, property.MeasuredType);
            var measuredDate = new MeasuredDate(GetMeasuredDate(property));
            var measuredType = ConvertMeasuredType(property.MeasuredType);

            foreach (var dataPropertyData in dataPropertyDatas)
            {
                var sceComp = GetSpecularComponent(dataPropertyData.SpecularComponent);
                var geometry = GetGeometry(dataPropertyData.SpecularComponent, property.MeasuredType);
                var valueData = dataPropertyData.DataValue;

                // IsSpec and IsColor are exact complements, so every entry takes one of the two
                // branches and any DataAttribute other than Spectral is handled as color.
                if (IsSpec(property))
                {
                    var dataBuilder = CreateMeasuredDataSpec(builder, sceComp, valueData,
                        dataPropertyData.IsOutOfRange);
                    if (dataBuilder as SpectrumBuilder != null)
                    {
                        // For spectral targets only the white plate ID is added, and only outside
                        // user calibration mode; no user plate ID is recorded in this path.
                        if (!status.IsUserCalibrationMode && status.WhiteCalibrationPlateID != null)
                        {
                            dataBuilder.Property(
                                new WhiteCalibrationPlateID(status.WhiteCalibrationPlateID.DispString));
                        }
                    }
                    // SetMeasuredProperty applies the same fixed device properties as the sample
                    // path, without DataNumber.
                    SetMeasuredProperty(dataBuilder, measuredDate, measuredType, geometry,
                        sensorInfo, measuredArea, status);

                }
                else if (IsColor(property))
                {
                    if (dataPropertyData as DataPropertyDataColor != null)
                    {
                        var dataPropertyDataColor = dataPropertyData as DataPropertyDataColor;
                        var observer = dataPropertyDataColor.Observer;
                        var illuminant = dataPropertyDataColor.Illuminant;
                        var illuminant2 = dataPropertyDataColor.Illuminant2;
                        var colorSpace = GetColorSpace(dataPropertyDataColor.ColorSpace);

                        // Indexes 0 to 2 hold the values under the first illuminant. When a second
                        // illuminant is set, indexes 3 to 5 hold the values under that one, so
                        // DataValue then needs six entries.
                        var valueX = valueData[0];
                        var valueY = valueData[1];
                        var valueZ = valueData[2];
                        // 色空間がL*,a*,b*,h*,c*の場合は、L*,a*,b*からX,Y,Zを算出し、ContractValueで使用可能とする
                        CalcColorValue(colorSpace, observer, illuminant, ref valueX, ref valueY, ref valueZ);

                        // The converted values become the color itself, while OriginalColorSpace
                        // and the ColorSpace property record the space the stored values were held
                        // in.
                        var dataBuilder = builder.NewColor(valueX, valueY, valueZ, illuminant, observer)
                            // 格納されている測定データ値もL*,a*,b*,h*,c*で保持されているため、保持値で設定する
                            .OriginalColorSpace(colorSpace.Value)
                            .Property(colorSpace)
                            .Property(sceComp);
                        SetMeasuredProperty(dataBuilder, measuredDate, measuredType, geometry,
                            sensorInfo, measuredArea, status);

                        // A second color component is added only when Illuminant2 differs from
                        // IlluminantEnum_Default. It reuses the observer, color space and specular
                        // component, and gets its own copy of the common properties.
                        if (illuminant2 != IlluminantEnum.IlluminantEnum_Default)
                        {

                            valueX = valueData[3];
                            valueY = valueData[4];
                            valueZ = valueData[5];
                            // 色空間がL*,a*,b*,h*,c*の場合は、L*,a*,b*からX,Y,Zを算出し、ContractValueで使用可能とする
                            CalcColorValue(colorSpace, observer, illuminant2, ref valueX, ref valueY, ref valueZ);

                            // dataBuilder is reassigned to the second component so the
                            // SetMeasuredProperty call below targets it, not the first one.
                            dataBuilder = builder.NewColor(valueX, valueY, valueZ, illuminant2, observer)
                                // 格納されている測定データ値もL*,a*,b*,h*,c*で保持されているため、保持値で設定する
                                .OriginalColorSpace(colorSpace.Value)
                                .Property(colorSpace)
                                .Property(sceComp);
                            SetMeasuredProperty(dataBuilder, measuredDate, measuredType, geometry,
                                sensorInfo, measuredArea, status);
                        }
                    }
                }
            }

            // If the list is empty or no entry qualifies, Build still runs on a builder with no
            // components added.
            return builder.Build();
        }

        /// <summary> ターゲット測定データの測色用データ（計算されていないデータ）作成メソッド</summary>
        /// <returns>測定データ（色）</returns>
        internal MeasuredData CreateMeasuredDataForTargetColorimetricWithoutCalculateInvert(
            SensorInfo sensorInfo,
            SensorStatus status,
            TargetDataProperty property,
            IList<DataPropertyData> dataPropertyDatas)
        {
            // Mirrors the color branch of CreateMeasuredDataForTarget but never calls
            // CalcColorValue, so the stored values reach NewColor unchanged.
            var builder = new CM5DataBuilder(DataAttribute.Sample, sensorInfo);

            // 共通
            var measuredArea = GetMeasurementArea(property.MeasurementArea, property.MeasuredType);
            var measuredDate = new MeasuredDate(GetMeasuredDate(property));
            var measuredType = ConvertMeasuredType(property.MeasuredType);

            foreach (var dataPropertyData in dataPropertyDatas)
            {
                var sceComp = GetSpecularComponent(dataPropertyData.SpecularComponent);
                var geometry = GetGeometry(dataPropertyData.SpecularComponent, property.MeasuredType);
                var valueData = dataPropertyData.DataValue;

                // Entries of a spectral target fail this test and add nothing, so such a target is
                // built from no components.
                if (IsColor(property))
                {
                    if (dataPropertyData as DataPropertyDataColor != null)
                    {
                        var dataPropertyDataColor = dataPropertyData as DataPropertyDataColor;
                        var observer = dataPropertyDataColor.Observer;
                        var illuminant = dataPropertyDataColor.Illuminant;
                        var illuminant2 = dataPropertyDataColor.Illuminant2;
                        var colorSpace = GetColorSpace(dataPropertyDataColor.ColorSpace);

                        var valueX = valueData[0];
                        var valueY = valueData[1];
                        var valueZ = valueData[2];

                        // valueX to valueZ are the stored Lab, Hunter Lab or XYZ numbers
                        // themselves; OriginalColorSpace records which of those they are.
                        var dataBuilder = builder.NewColor(valueX, valueY, valueZ, illuminant, observer)
                            // 格納されている測定データ値もL*,a*,b*,h*,c*で保持されているため、保持値で設定する
                            .OriginalColorSpace(colorSpace.Value)
                            .Property(colorSpace)
                            .Property(sceComp);
                        SetMeasuredProperty(dataBuilder, measuredDate, measuredType, geometry,
                            sensorInfo, measuredArea, status);

                        // Second-illuminant handling matches the target path, reading indexes 3 to
                        // 5, again without conversion.
                        if (illuminant2 != IlluminantEnum.IlluminantEnum_Default)
                        {

                            valueX = valueData[3];
                            valueY = valueData[4];
                            valueZ = valueData[5];

                            dataBuilder =
                                builder.NewColor(valueX, valueY, valueZ, illuminant2, observer)
                                    // 格納されている測定データ値もL*,a*,b*,h*,c*で保持されているため、保持値で設定する
                                    .OriginalColorSpace(colorSpace.Value)
                                    .Property(colorSpace)
                                    .Property(sceComp);
                            SetMeasuredProperty(dataBuilder, measuredDate, measuredType, geometry,
                                sensorInfo, measuredArea, status);
                        }
                    }
                }
            }

            return builder.Build();
        }

        /// <summary> 色値を計算するメソッド</summary>
        private void CalcColorValue(ColorSpace colorSpace, ObserverEnum observer, IlluminantEnum illuminant,
            ref double valueX, ref double valueY, ref double valueZ)
        {
            // The inverse calculation needs the observer and illuminant, which travel to
            // CalculateInvert in this ObservationConditionItem.
            var observationConditionItem = new ObservationConditionItem();
            observationConditionItem.Observer = observer;
            observationConditionItem.Illuminant = illuminant;
            ColorXYZ xyz;

            // Lab（CIE色度指標)
            if (colorSpace == ColorSpace.Lab)
            {
                // The Lab and Hunter Lab branches differ only in the constant passed to
                // CalculateInvert; both pass the three stored coordinates as one array.
                xyz = CalcColor.CalculateInvert(
                    1101, observationConditionItem,
                    new[] {valueX, valueY, valueZ});
                // Writing back through ref replaces the caller's stored coordinates with X, Y, Z.
                // For XYZ, or any other space, neither branch runs and the caller keeps its
                // values.
                valueX = xyz.X;
                valueY = xyz.Y;
                valueZ = xyz.Z;
            }
            // Hunter_Lab（ハンターLab色度指標)
            else if (colorSpace == ColorSpace.Hunter_Lab)
            {
                xyz = CalcColor.CalculateInvert(
                    1601, observationConditionItem,
                    new[] { valueX, valueY, valueZ });
                valueX = xyz.X;
                valueY = xyz.Y;
                valueZ = xyz.Z;
            }
        }

        /// <summary>
        /// Shared tail for both target builders: it adds date, converted type, geometry, the fixed
        /// device values, firmware version and area. It then adds the annual calibration date when
        /// that is not the default DateTime.
        /// </summary>
        private void SetMeasuredProperty(MeasuredDataComponentBuilder mdCompBuilder
            , MeasuredDate measuredDate, MeasuredType measuredType
            , Geometry geometry, SensorInfo sensorInfo, MeasurementArea measurementArea, SensorStatus status)
        {
            mdCompBuilder.Property(measuredDate)
                .Property(measuredType)
                .Property(geometry)
                .Property(BandPassCorrection.HasCorrection) // 本体側に設定がないのでHasCorrection固定
                .Property(DeviceLightSource.Xenon) // 本体側に設定がないのでXenon固定
                .Property(DevicePolarization.None) // 本体側に設定がないのでNone固定
                .Property(DeviceManufacture.DradeVio) // 本体側に設定がないのでDradeVio固定
                .Property(sensorInfo.FirmwareVersion) // 本体側の設定を情報に取得、格納
                .Property(DeviceClass.Spot) // 本体が存在しないので値を固定
                .Property(measurementArea);
            var date = status.LastAnnualCalibrationDate;
            if (date.CompareTo(new DateTime()) != 0)
            {
                mdCompBuilder.Property(new AnnualCalibrationDate(status.LastAnnualCalibrationDate));
            }
        }

        /// <summary> SPEC測定データ作成メソッド</summary>
        /// <returns>測定データ（SPEC）</returns>
        private MeasuredDataComponentBuilder CreateMeasuredDataSpec(
            CM5DataBuilder dataBuilder,
            SpecularComponent specularComponent,
            double[] dataValue,
            bool isOutOfRange)
        {
            // Creates the spectrum component from the raw value array and tags it with its
            // specular component and warranty-range status. The caller adds the remaining
            // properties to the returned builder.
            return dataBuilder.NewSpectrum(dataValue)
                .Property(specularComponent)
                .Property(isOutOfRange ? MeasuredDataStatus.OutofWarrantRange : MeasuredDataStatus.InWarrantRange);
        }

        /// <summary> Colorimetric測定データ作成メソッド
        /// </summary>
        /// <returns>測定データ（Colorimetric）</returns>
        private MeasuredDataComponentBuilder CreateColorimetricData(CM5DataBuilder dataBuilder,
            Tuple<CM5Const.CM5SpecularComponentEnum, Dictionary<ColorimetricTypeEnum, string>> data)
        {
            // Item2 maps colorimetric types to strings and is passed straight to NewColorimetric;
            // Item1 is converted with GetSpecularComponent, so an unknown value hits its
            // assertion.
            return dataBuilder.NewColorimetric(data.Item2)
                .Property(GetSpecularComponent(data.Item1));
        }

        /// <summary> ジオメトリーを取得するメソッド</summary>
        private Geometry GetGeometry(CM5Const.CM5SpecularComponentEnum specularComponent
            , CM5Const.CM5MeasCondModeEnum meascondMode)
        {
            // Stays null only when the mode is not transmittance or haze and the specular value is
            // neither SCI nor SCE.
            Geometry geo = null;

            // Transmittance and haze modes use Geo_di0 regardless of specular component, so SCI
            // and SCE entries get the same geometry there.
            if (meascondMode == CM5Const.CM5MeasCondModeEnum.HAZE
                || meascondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID
                || meascondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE
                || meascondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID)
            {
                geo = Geometry.Geo_di0;
            }
            else
            {
                switch (specularComponent)
                {
                    case CM5Const.CM5SpecularComponentEnum.SCI:
                        geo = Geometry.Geo_di8;
                        break;
                    case CM5Const.CM5SpecularComponentEnum.SCE:
                        geo = Geometry.Geo_de8;
                        break;
                    default:
                        // Any other specular value calls Assert2 with false; if that call returns,
                        // null is passed back.
                        HathorAssert.Assert2(false, "in default " + specularComponent);
                        break;
                }
            }

            return geo;
        }

        /// <summary> 測定日時を取得するメソッド</summary>
        private DateTimeOffset GetMeasuredDate(SampleDataProperty properties)
        {
            // Date is indexed by CM5DateIndex as year, month, day, hour, minute and second. The
            // DateTime has Unspecified kind, so DateTimeOffset applies the local machine's time
            // zone offset.
            return new DateTimeOffset(
                new DateTime(
                    properties.Date[(int)CM5Const.CM5DateIndex.YEAR],
                    properties.Date[(int)CM5Const.CM5DateIndex.MONTH],
                    properties.Date[(int)CM5Const.CM5DateIndex.DAY],
                    properties.Date[(int)CM5Const.CM5DateIndex.HOUR],
                    properties.Date[(int)CM5Const.CM5DateIndex.MINUTE],
                    properties.Date[(int)CM5Const.CM5DateIndex.SECOND])
                );
        }

        /// <summary> 測定日時を取得するメソッド</summary>
        private DateTimeOffset GetMeasuredDate(TargetDataProperty properties)
        {
            // Same assembly as the SampleDataProperty overload, reading the Date array of a
            // TargetDataProperty.
            return new DateTimeOffset(
                new DateTime(
                    properties.Date[(int)CM5Const.CM5DateIndex.YEAR],
                    properties.Date[(int)CM5Const.CM5DateIndex.MONTH],
                    properties.Date[(int)CM5Const.CM5DateIndex.DAY],
                    properties.Date[(int)CM5Const.CM5DateIndex.HOUR],
                    properties.Date[(int)CM5Const.CM5DateIndex.MINUTE],
                    properties.Date[(int)CM5Const.CM5DateIndex.SECOND])
                );
        }

        /// <summary> 測長エリアを取得するメソッド</summary>
        internal static MeasurementArea GetMeasurementArea(
            CM5Const.CM5MeasurementAreaEnum measurementArea
            , CM5Const.CM5MeasCondModeEnum meascondMode)
        {
            // Static, so callers can map an aperture without a creator instance.
            MeasurementArea area = null;

            // Transmittance and haze modes report a fixed 20 mm area, ignoring the selected
            // aperture.
            if (meascondMode == CM5Const.CM5MeasCondModeEnum.HAZE
                || meascondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID
                || meascondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE
                || meascondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID)
            {
                area = MeasurementArea._20mm;
            }
            else
            {
                // Otherwise SAV maps to 3 mm, MAV to 8 mm and LAV to 30 mm; any other value
                // asserts and leaves area null.
                switch (measurementArea)
                {
                    case CM5Const.CM5MeasurementAreaEnum.SAV:
                        area = MeasurementArea.SAV_3mm;
                        break;
                    case CM5Const.CM5MeasurementAreaEnum.MAV:
                        area = MeasurementArea.MAV_8mm;
                        break;
                    case CM5Const.CM5MeasurementAreaEnum.LAV:
                        area = MeasurementArea.LAV_30mm;
                        break;
                    default:
                        HathorAssert.Assert2(false, "in default " + measurementArea);
                        break;
                }
            }
            return area;
        }

        /// <summary> 正反射成分情報を取得するメソッド</summary>
        private SpecularComponent GetSpecularComponent(CM5Const.CM5SpecularComponentEnum specularComponent)
        {
            SpecularComponent sceComp = null;

            // Only SCI and SCE are mapped; any other value asserts and returns null.
            switch (specularComponent)
            {
                case CM5Const.CM5SpecularComponentEnum.SCI:
                    sceComp = SpecularComponent.SCI;
                    break;
                case CM5Const.CM5SpecularComponentEnum.SCE:
                    sceComp = SpecularComponent.SCE;
                    break;

                default:
                    HathorAssert.Assert2(false, "in default " + specularComponent);
                    break;
            }
            return sceComp;
        }

        /// <summary> 色空間を取得するメソッド</summary>
        private ColorSpace GetColorSpace(int colorSpace)
        {
            ColorSpace cs = null;

            // The instrument's integer code selects the space: 1 gives Lab, 3 Hunter Lab and 5
            // XYZ. Other codes assert and yield null.
            switch (colorSpace)
            {
                case 1:
                    cs = ColorSpace.Lab;
                    break;
                case 3:
                    cs = ColorSpace.Hunter_Lab;
                    break;
                case 5:
                    cs = ColorSpace.XYZ;
                    break;

                default:
                    HathorAssert.Assert2(false, "in default " + colorSpace);
                    break;
            }
            return cs;
        }

        /// <summary> 測定データ作成種別がターゲット(SPEC)かどうかを取得する</summary>
        private bool IsSpec(TargetDataProperty property)
        {
            // Compares the int DataAttribute with the Spectral enum value cast to int.
            return property.DataAttribute == (int)CM5Const.CM5DataTypeEnum.Spectral;
        }

        /// <summary> 測定データ作成種別がターゲット(COLOR)かどうかを取得する</summary>
        private bool IsColor(TargetDataProperty property)
        {
            // Defined as the negation of IsSpec, so every non-spectral value, not only Color,
            // counts as color.
            return !IsSpec(property);
        }

        ///<summary> _forceDataAttributeの有無でデータ属性を判断するメソッド </summary>
        private DataAttribute GetDataAttribute(DataAttribute dataAttribute)
        {
            // nullであればデータ属性の強制指定の要無しと判断し、設定値をそのまま返す
            return _forceDataAttribute ?? dataAttribute;
        }

        /// <summary>測定条件モードを変換するメソッド</summary>
        private MeasuredType ConvertMeasuredType(CM5Const.CM5MeasCondModeEnum src)
        {
            // Any mode not listed in the switch leaves dst null, and that null is returned.
            MeasuredType dst = null;
            switch (src)
            {
                // Opacity modes share the reflectance type and haze modes share the transmittance
                // type; the _PLATE variants become PetriDish and the _LIQUID variants Liquid.
                case CM5Const.CM5MeasCondModeEnum.REFLECTANCE:
                case CM5Const.CM5MeasCondModeEnum.OPACITY:
                    dst = MeasuredType.Reflectance;
                    break;
                case CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE:
                case CM5Const.CM5MeasCondModeEnum.HAZE:
                    dst = MeasuredType.Transmittance;
                    break;
                case CM5Const.CM5MeasCondModeEnum.REFLECTANCE_PLATE:
                case CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE:
                    dst = MeasuredType.PetriDish;
                    break;
                case CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID:
                case CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID:
                    dst = MeasuredType.Liquid;
                    break;
            }
            return dst;
        }

        /// <summary> 校正日時を取得する</summary>
        private DateTimeOffset? GetCalibrationDate(
            ICalibrationHistories histories,
            MeasuredType measuredType,
            MeasurementArea measurementArea,
            SpecularComponent specularComponent,
            CalibrationTypeEnum calibrationType)
        {
            // Each library value is reduced to its underlying integer before the history lookup.
            // The key combines measured type, area, specular component and calibration type, and
            // the nullable result is returned as is.
            return histories.GetCaibrationDate(
                (int)measuredType.Value, (int)measurementArea.Value,
                (int)specularComponent.Value, (int)calibrationType);
        }
    }
}
