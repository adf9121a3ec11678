/*
 * Holds one CR5 measurement setup (mode, area, specular component, averaging count, observer,
 * illuminant and the transmittance-index flag) and converts it to and from versioned DTOs. FromDTO
 * dispatches on the DTO version to a private reader for that version, while ToDTO always writes
 * the version 2 shape. A version 1 record that is read and written back therefore gains
 * IsGetTransmittanceIndex as false. IsSame, the mode predicates and the group-trait methods all
 * read the same MeasCondMode and SpecularComponent values, so changing either property changes how
 * results are compared and grouped.
 */
using System.Collections.Generic;

using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO;
using System;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// The interface clone forwards to the public typed DeepClone, so both clone paths build the
    /// same copy.
    /// </summary>
    public class CR5MeasurementCondition : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
    {
        /// <summary>
        /// DeepClone and both DTO readers use this constructor, and ToDTO passes values in the same
        /// order. Adding a property means extending this constructor, DeepClone, ToDTO and the DTO
        /// readers together.
        /// </summary>
        public CR5MeasurementCondition(CM5Const.CM5MeasCondModeEnum measCondMode, CM5Const.CM5MeasurementAreaEnum measurementArea,
            CM5Const.CM5SpecularComponentEnum specularComponent, int measCondAutoAverageTimes,
            ObserverEnum observer, IlluminantEnum illuminant,bool isGetTransmittanceIndex)
        {
            MeasCondMode = measCondMode;
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondAutoAverageTimes = measCondAutoAverageTimes;
            Observer = observer;
            Illuminant = illuminant;
            IsGetTransmittanceIndex = isGetTransmittanceIndex;
        }

        /// <summary>
        /// The analyzer's object initializer uses this constructor. The averaging count starts at 1
        /// rather than 0, the enum properties keep their default values and IsGetTransmittanceIndex
        /// stays false.
        /// </summary>
        public CR5MeasurementCondition()
        {
            // CR5ではここで測定条件の値を保持する
            MeasCondAutoAverageTimes = 1;
        }

        // 測定モード切替
        public CM5Const.CM5MeasCondModeEnum MeasCondMode { get; set; }

        // 測定エリア
        public CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        // SCI/SCE
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; set; }

        // AVETime（平均測定回数）
        public int MeasCondAutoAverageTimes { get; set; }

        // 観測視野
        public ObserverEnum Observer { get; set; }

        // 観測光源
        public IlluminantEnum Illuminant { get; set; }

        // 透過率演算値の出力設定

        public bool IsGetTransmittanceIndex { get; set; } = false;

        /// <summary>
        /// The name is looked up through the globalization service on every read, so it follows the
        /// current translation instead of a cached string.
        /// </summary>
        public string SensorName
        {
            get
            {
                return TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CR5_INSTRUMENTNAME");
            }
        }

        public CR5MeasurementCondition DeepClone()
        {
            return new CR5MeasurementCondition(MeasCondMode, MeasurementArea,
                SpecularComponent, MeasCondAutoAverageTimes, Observer, Illuminant, IsGetTransmittanceIndex);
        }

        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
        {
            return DeepClone();
        }

        /// <summary>
        /// Null is rejected with ArgumentException before Version is read. An unknown version such
        /// as 3 throws NotImplementedException, so a new DTO version needs its own case here.
        /// </summary>
        public static CR5MeasurementCondition FromDTO(IMeasurementConditionDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentException("Because Dto is Null, I can not convert it to Model.");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new System.NotImplementedException();
            }
        }

        /// <summary>
        /// This always writes the version 2 DTO, which FromDTO routes to FromDTO_V2, so ToDTO
        /// followed by FromDTO round-trips every property, including IsGetTransmittanceIndex.
        /// </summary>
        public IMeasurementConditionDTO ToDTO()
        {

            return new CR5MeasurementConditionDTO_V2(
                MeasCondMode,
                MeasurementArea,
                SpecularComponent,
                MeasCondAutoAverageTimes,
                Observer,
                Illuminant,
                IsGetTransmittanceIndex);
        }

        /// <summary>
        /// Null or any other condition type returns false, because the is test fails on both. Only
        /// mode, area, specular component, averaging count and the transmittance flag are compared,
        /// so two conditions that differ only in Observer or Illuminant count as the same.
        /// </summary>
        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            if ((measurementCondition is CR5MeasurementCondition) == false)
            {
                return false;
            }

            CR5MeasurementCondition measCond = measurementCondition as CR5MeasurementCondition;
            if (this.MeasCondMode == measCond.MeasCondMode &&
                this.MeasurementArea == measCond.MeasurementArea &&
                this.SpecularComponent == measCond.SpecularComponent &&
                this.MeasCondAutoAverageTimes == measCond.MeasCondAutoAverageTimes &&
                this.IsGetTransmittanceIndex == measCond.IsGetTransmittanceIndex)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Opacity and haze modes each yield a white-back trait and a black-back trait, so their
        /// results can be grouped by backing. Every other mode yields the single NoTrait entry.
        /// </summary>
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            // グループ化の代表的なプロパティ（測定モードの個別条件により返却するプロパティを区別する）
            var retGroupTraits = new List<GroupTrait>();
            switch (this.MeasCondMode)
            {
                case CM5Const.CM5MeasCondModeEnum.OPACITY:
                case CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE:
                    retGroupTraits.Add(new GroupTrait(OpacityBacking.WhiteBack));
                    retGroupTraits.Add(new GroupTrait(OpacityBacking.BlackBack));
                    return retGroupTraits;
                case CM5Const.CM5MeasCondModeEnum.HAZE:
                case CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID:
                    retGroupTraits.Add(new GroupTrait(HazeBacking.WhiteBack));
                    retGroupTraits.Add(new GroupTrait(HazeBacking.BlackBack));
                    return retGroupTraits;
                default:
                    break;
            }

            // This is reached only from the default branch, where the list is still empty, so
            // NoTrait is the only entry returned for those modes.
            if (retGroupTraits.Count == 0)
            {
                retGroupTraits.Add(GroupTrait.NoTrait);
            }

            return retGroupTraits;
        }

        /// <summary>
        /// The list is fixed and does not depend on the current settings. GetActiveGroupTraitType
        /// chooses the trait type for a given condition.
        /// </summary>
        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            return new List<GroupTraitType>()
            {
                GroupTraitType.TestPieceMaterial,
                GroupTraitType.Opacity,
                GroupTraitType.Haze
            };
        }
        /// <summary>
        /// Version 1 DTOs carry no transmittance flag, so it is set to false. A DTO whose Version
        /// is 1 but whose type is not the V1 class throws InvalidCastException.
        /// </summary>
        private static CR5MeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
        {
            CR5MeasurementConditionDTO_V1 cr5dto = dto as CR5MeasurementConditionDTO_V1;
            if (cr5dto == null)
            {
                throw new InvalidCastException("FromDTO Invalid Cast.");
            }

            return new CR5MeasurementCondition(cr5dto.MeasCondMode, cr5dto.MeasurementArea,
                cr5dto.SpecularComponent, cr5dto.MeasCondAutoAverageTimes, cr5dto.Observer, cr5dto.Illuminant, false);
        }

        /// <summary>
        /// The type check is the same as in FromDTO_V1, but here the transmittance flag is read
        /// from the DTO.
        /// </summary>
        private static CR5MeasurementCondition FromDTO_V2(IMeasurementConditionDTO dto)
        {
            CR5MeasurementConditionDTO_V2 cr5dto = dto as CR5MeasurementConditionDTO_V2;
            if (cr5dto == null)
            {
                throw new InvalidCastException("FromDTO Invalid Cast.");
            }

            return new CR5MeasurementCondition(cr5dto.MeasCondMode, cr5dto.MeasurementArea,
                cr5dto.SpecularComponent, cr5dto.MeasCondAutoAverageTimes, cr5dto.Observer, cr5dto.Illuminant, cr5dto.IsGetTransmittanceIndex);
        }

        /// <summary>反射系測定モードか否か</summary>
        /// <remarks>このクラスインスタンスに格納されている測定モードが反射系モードであるかを判定する。</remarks>
        public bool IsMeasurementModeOpacity()
        {
            if (MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY ||
                MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE)
            {
                return true;
            }

            return false;
        }

        /// <summary>ヘイズ系測定モードか否か</summary>
        /// <remarks>このクラスインスタンスに格納されている測定モードがヘイズ系モードであるかを判定する。</remarks>
        public bool IsMeasurementModeHaze()
        {
            if (MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE ||
                MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                return true;
            }

            return false;
        }

        /// <summary>透過測定モードか否か</summary>
        /// <remarks>このクラスインスタンスに格納されている測定モードが透過系モードであるかを判定する。</remarks>
        public bool IsMeasurementTypeTransmittance()
        {
            // Haze modes also count as transmittance here. For HAZE, both this method and
            // IsMeasurementModeHaze return true, while OPACITY returns false from this method.
            if (MeasCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE ||
                MeasCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID ||
                MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE ||
                MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                return true;
            }

            return false;
        }

        /// <summary>SCE測定モードか否か</summary>
        /// <remarks>このクラスインスタンスに格納されている測定モードがSCE有効であるかを判定する。</remarks>
        public bool IsSpecularComponentSCE()
        {
            return (this.SpecularComponent == CM5Const.CM5SpecularComponentEnum.SCE);
        }

        /// <summary> 設定値からグループ化の代表的なプロパティ値を取得する. </summary>
        public GroupTraitType GetActiveGroupTraitType()
        {
            // SCI SCE同時測定時にはSCIのみをトレイトとして取得する
            if (this.SpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
            {
                return GroupTraitType.SCI;
            }

            // This is checked only after the SCI_SCE test. A HAZE condition with SCI_SCE returns
            // SCI, while HAZE with SCE returns Haze.
            if (this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE ||
                        this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                return GroupTraitType.Haze;
            }

            if (this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY ||
                        this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE)
            {
                return GroupTraitType.Opacity;
            }

            // Any other combination falls through to TestPieceMaterial, for example REFLECTANCE
            // with SCE.
            return GroupTraitType.TestPieceMaterial;
        }

        /// <summary>Gloss測定情報をサポートする</summary>
        /// <remarks>Gloss測定情報をサポートする場合はtrueを返す。</remarks>
        public bool HasMeasurementModeGloss()
        {
            // This returns constant false: the condition reports no gloss measurement support,
            // whatever its settings.
            return false;
        }
        /// <summary> UV量変更機能の有無を返す </summary>
        /// <value>trueはUV量変更機能あり、falseはUV量変更機能なし</value>
        public bool HasUvAdjustmentCondition()
        {
            // This returns constant false whatever the settings, so callers never see a UV
            // adjustment option for this condition.
            return false;
        }
    }
}
