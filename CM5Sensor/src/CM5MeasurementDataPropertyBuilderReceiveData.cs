/*
 * Holds one spectral reflectance result from a CM5, with its specular component and an error code
 * that starts empty. The array is sized once from the spectrum count given at construction.
 * SetReflectanceValue fills it in place, and CM5MeasurementDataPropertyBuilder reads it through
 * ReflectanceValueList.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor.SerialCommand;
using System;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CM5の測定データプロパティを作成するための情報を保持することを目的とするクラスです。
    /// 測定データプロパティ作成に必要なCM5から受信した測定データ以外の情報を保持しています
    /// </summary>
    internal class CM5MeasurementDataPropertyBuilderReceiveData
    {
        private double[] _reflectanceValueList;

        public CM5MeasurementDataPropertyBuilderReceiveData(int spectrumDataCount, CM5Const.CM5SpecularComponentEnum specularComponent)
        {
            SpectrumDataCount = spectrumDataCount;
            _reflectanceValueList = new double[SpectrumDataCount];
            SpecularComponent = specularComponent;
            Errcode = String.Empty;
        }
        public int SpectrumDataCount { get; }

        public double[] ReflectanceValueList
        {
            get
            {
                // Returns the internal array itself, so callers see the values written later by
                // SetReflectanceValue.
                return _reflectanceValueList;
            }
        }

        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; }
        public string Errcode { get; set; }

        public void SetReflectanceValue(PoweredFloatCommandParameter[] refValList)
        {
            // The received list must have exactly SpectrumDataCount entries, because the loop
            // below indexes both arrays up to that count.
            HathorAssert.Assert(refValList.Length == SpectrumDataCount);

            for (int index = 0; index < SpectrumDataCount; index++)
            {
                ReflectanceValueList[index] = refValList[index].Value;
            }
        }
    }
}
