using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5.DTO;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
	/// Measurement Condition for CM5.
	/// </summary>
    public class CM5MeasurementCondition : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
    {
        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="measCondMode">Measurement Mode.</param>
		/// <param name="measurementArea">Measurement Area.</param>
		/// <param name="specularComponent">Specular Component.</param>
		/// <param name="measCondAutoAverageTimes">The number of times of auto average</param>
		/// <param name="isGetTransmittanceIndex">Flag to get transmittance index or not.</param>
		public CM5MeasurementCondition(CM5Const.CM5MeasCondModeEnum measCondMode,
                                       CM5Const.CM5MeasurementAreaEnum measurementArea,
                                       CM5Const.CM5SpecularComponentEnum specularComponent,
                                       int measCondAutoAverageTimes,
                                       bool isGetTransmittanceIndex)
        {
            this.MeasCondMode = measCondMode;
            this.MeasurementArea = measurementArea;
            this.SpecularComponent = specularComponent;
            // The averaging count is stored as given, with no range check.
            this.MeasCondAutoAverageTimes = measCondAutoAverageTimes;

            this.IsGetTransmittanceIndex = isGetTransmittanceIndex;
        }

        /// <summary>
		/// Constructor
		/// </summary>
		public CM5MeasurementCondition()
        {
            // Averaging defaults to 1 measurement; the three enum settings keep their zero value.
            this.MeasCondAutoAverageTimes = 1;
        }

        /// <summary>
        /// Measurement Mode.
        /// </summary>
        public CM5Const.CM5MeasCondModeEnum MeasCondMode { get; set; }

        /// <summary>
        /// Measurement Area.
        /// </summary>
        public CM5Const.CM5MeasurementAreaEnum MeasurementArea { get; set; }

        /// <summary>
        /// Specular Component.
        /// </summary>
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; set; }

        /// <summary>
        /// The number of times of auto average.
        /// </summary>
        public int MeasCondAutoAverageTimes { get; set; }

        /// <summary>
		/// Flag to get transmittance index or not.
		/// </summary>
        public bool IsGetTransmittanceIndex { get; set; }

        /// <summary>
        /// Sensor name.
        /// </summary>
        public string SensorName
        {
            get
            {
                // Looked up on every read, so the name follows the current language setting.
                return TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM5_INSTRUMENTNAME");
            }
        }

        /// <summary>
        /// Present MeasurementCondition can be cloned by use this method.
        /// </summary>
        /// <returns>deep cloned object.</returns>
        public CM5MeasurementCondition DeepClone()
        {
            // Every member is a value type, so copying the five settings through the constructor
            // gives a fully independent copy.
            return new CM5MeasurementCondition(this.MeasCondMode, this.MeasurementArea,
                                        this.SpecularComponent, this.MeasCondAutoAverageTimes, this.IsGetTransmittanceIndex);
        }

        /// <summary>
        /// Present MeasurementCondition as IMeasurementCondition can be cloned by use this method.
        /// </summary>
        /// <returns>deep cloned object.</returns>
        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
        {
            // The interface clone forwards to the typed clone, so both return the same kind of
            // object.
            return this.DeepClone();
        }

        /// <summary>
        /// Convert from DTO to Model.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>it's converted from dto.</returns>
        public static CM5MeasurementCondition FromDTO(IMeasurementConditionDTO dto)
        {
            // A null DTO is reported as ArgumentException.
            if (dto == null)
            {
                throw new System.ArgumentException("Because Dto is Null, I can not convert it to Model.");
            }

            // The stored version number picks the reader. Any version other than 1 or 2 throws
            // NotImplementedException, so adding a DTO version needs a new case and reader here.
            switch (dto.Version)
            {
                case 1:
                    return CM5MeasurementCondition.FromDTO_V1(dto);

                case 2:
                    return CM5MeasurementCondition.FromDTO_V2(dto);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Convert from Model to Current DTO.
        /// </summary>
        /// <returns>Current DTO</returns>
        public IMeasurementConditionDTO ToDTO()
        {
            // Always writes the version 2 shape, so a condition read from version 1 data is saved
            // back as version 2, with IsGetTransmittanceIndex set to false.
            return new CM5MeasurementConditionDTO_V2(this.MeasCondMode, this.MeasurementArea,
                                                     this.SpecularComponent, this.MeasCondAutoAverageTimes, this.IsGetTransmittanceIndex);
        }

        /// <summary>
        /// Check whether the argument's measurement condition is same as this CM5MeasurementCondition or not.
        /// </summary>
        /// <param name="measurementCondition">compare target</param>
        /// <returns>true: same, false: another condition.</returns>
        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            // Returns false for null and for conditions of any other sensor type, so the cast
            // below never yields null.
            if (!(measurementCondition is CM5MeasurementCondition))
            {
                return false;
            }

            CM5MeasurementCondition condition = measurementCondition as CM5MeasurementCondition;

            // All five settings must match. A new setting must be added here, to DeepClone, to
            // ToDTO and to the DTO readers, or equal-looking conditions will compare, clone or
            // store differently.
            if (this.MeasCondMode == condition.MeasCondMode &&
                this.MeasurementArea == condition.MeasurementArea &&
                this.SpecularComponent == condition.SpecularComponent &&
                this.MeasCondAutoAverageTimes == condition.MeasCondAutoAverageTimes &&
                this.IsGetTransmittanceIndex == condition.IsGetTransmittanceIndex)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get group traits of this measurement condition.
        /// </summary>
        /// <returns>group traits</returns>
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            List<GroupTrait> traits = new List<GroupTrait>();
            // SCI_SCE is checked before the mode, so an opacity or haze condition measured with
            // SCI_SCE yields the Sci/Sce pair, not backing traits. GetActiveGroupTraitType uses
            // the same order, and the two must stay in step.
            if (this.SpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
            {
                traits.Add(GroupTrait.Sci);
                traits.Add(GroupTrait.Sce);
                return traits;
            }

            // Each paired mode returns its white-back and black-back pair in that order. Callers
            // get two traits per result group for these modes.
            switch (this.MeasCondMode)
            {
                case CM5Const.CM5MeasCondModeEnum.OPACITY:
                case CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE:
                    traits.Add(new GroupTrait(OpacityBacking.WhiteBack));
                    traits.Add(new GroupTrait(OpacityBacking.BlackBack));
                    return traits;
                case CM5Const.CM5MeasCondModeEnum.HAZE:
                case CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID:
                    traits.Add(new GroupTrait(HazeBacking.WhiteBack));
                    traits.Add(new GroupTrait(HazeBacking.BlackBack));
                    return traits;
            }
            // This is reached only when no trait was added, so the returned list is never empty; a
            // plain condition gives a single NoTrait.
            if (traits.Count == 0)
            {
                traits.Add(GroupTrait.NoTrait);
            }
            return traits;
        }

        /// <summary>
        /// Get group trait types supported by this sensor.
        /// </summary>
        /// <returns>group trait types</returns>
        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            return new List<GroupTraitType>()
            {
                GroupTraitType.NoDetail,
                GroupTraitType.Component,
                GroupTraitType.Opacity,
                GroupTraitType.Haze
            };
        }

        /// <summary>
        /// Restore from DTO V1
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>instance of measurement condition</returns>
        private static CM5MeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
        {
            // A version 1 number on a DTO of any other type fails here with InvalidCastException
            // rather than being read wrongly.
            CM5MeasurementConditionDTO_V1 dtoV1 = dto as CM5MeasurementConditionDTO_V1;
            if (dtoV1 == null)
            {
                throw new System.InvalidCastException("FromDTO Invalid Cast.");
            }

            // Version 1 data carries no transmittance-index flag, so restored conditions always
            // get false for it.
            return new CM5MeasurementCondition(dtoV1.MeasCondMode, dtoV1.MeasurementArea, dtoV1.SpecularComponent, dtoV1.MeasCondAutoAverageTimes, false);
        }

        /// <summary>
        /// Restore from DTO V2
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>instance of measurement condition</returns>
        private static CM5MeasurementCondition FromDTO_V2(IMeasurementConditionDTO dto)
        {
            // Same rule as version 1: the version number and the DTO type must agree.
            CM5MeasurementConditionDTO_V2 dtoV2 = dto as CM5MeasurementConditionDTO_V2;
            if (dtoV2 == null)
            {
                throw new System.InvalidCastException("FromDTO Invalid Cast.");
            }

            return new CM5MeasurementCondition(dtoV2.MeasCondMode, dtoV2.MeasurementArea, dtoV2.SpecularComponent, dtoV2.MeasCondAutoAverageTimes, dtoV2.IsGetTransmittanceIndex);
        }

        /// <summary>
        /// Check wheter is OpacityMeasurement or not.
        /// </summary>
        /// <returns>true : Is Opacity, false : Isn't Opacity</returns>
        public bool IsMeasurementModeOpacity()
        {
            if (this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY ||
                this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check wheter is HazeMeasurement or not.
        /// </summary>
        /// <returns>true : Is Haze, false : Isn't Haze</returns>
        public bool IsMeasurementModeHaze()
        {
            if (this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE ||
                this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check wheter MeasCondMode is Transmittance or not.
        /// </summary>
        /// <returns>true : Is Transmittance, false : Isn't Transmittance</returns>
        public bool IsMeasurementTypeTransmittance()
        {
            // Haze modes count as transmittance here, but opacity modes do not, although both are
            // paired-backing modes in the grouping methods.
            if (this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE ||
                this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.TRANSMITTANCE_LIQUID ||
                this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE ||
                this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Check wheter Specular Component is SCE or not.
        /// </summary>
        /// <returns>Check wheter Specular Component is SCE or not.</returns>
        public bool IsSpecularComponentSCE()
        {
            return this.SpecularComponent == CM5Const.CM5SpecularComponentEnum.SCE;
        }

        /// <summary>
        /// Get active group trait type.
        /// </summary>
        /// <returns>active group trait type</returns>
        public GroupTraitType GetActiveGroupTraitType()
        {
            // The order matches GetGroupTraits: component first, then haze, then opacity, and
            // NoDetail for every other mode.
            if (this.SpecularComponent == CM5Const.CM5SpecularComponentEnum.SCI_SCE)
            {
                return GroupTraitType.Component;
            }
            else if (this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE || 
                        this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.HAZE_LIQUID)
            {
                return GroupTraitType.Haze;
            }
            else if (this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY || 
                        this.MeasCondMode == CM5Const.CM5MeasCondModeEnum.OPACITY_PLATE)
            {
                return GroupTraitType.Opacity;
            }
            else
            {
                return GroupTraitType.NoDetail;
            }
        }

        /// <summary>
        /// Check whether MeasurementMode has Gloss or not.
        /// </summary>
        /// <returns>true: contains gloss mode, false: does not contains gloss mode</returns>
        public bool HasMeasurementModeGloss()
        {
            // This sensor reports no gloss mode for any condition.
            return false;
        }
        
        /// <summary>
        /// Check whether MeasurementCondition has UV condition or not.
        /// </summary>
        /// <returns>true: has UV condition, false: has no UV condition.</returns>
        public bool HasUvAdjustmentCondition()
        {
            // This sensor reports no UV adjustment for any condition.
            return false;
        }
    }
}
