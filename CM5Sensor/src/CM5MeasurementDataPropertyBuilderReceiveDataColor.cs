/*
 * Holds one XYZ color result from a CM5 for
 * CM5MeasurementDataPropertyBuilder.BuildMeasuredDataFromColor, along with the observer,
 * illuminant and specular component it was measured under. Those three are fixed at construction,
 * while X, Y and Z stay 0 until SetXYZValue sets all three together; Errcode starts empty.
 */
using DradeVio.Hathor.Libs.Core;
using DradeVio.Hathor.Libs.Core.DataBuilder;
using System;

namespace DradeVio.Hathor.Sensors.CM5Sensor.CM5
{
    /// <summary>
    /// CM5の測定データプロパティを作成するための情報を保持することを目的とするクラスです。
    /// 測定データプロパティ作成に必要なCM5から受信した測定データ以外の情報を保持しています
    /// </summary>
    internal class CM5MeasurementDataPropertyBuilderReceiveDataColor
    {
        public CM5MeasurementDataPropertyBuilderReceiveDataColor(CM5Const.CM5SpecularComponentEnum specularComponent, ObserverEnum observer, IlluminantEnum illuminant)
        {
            Observer = observer;
            Illuminant = illuminant;
            SpecularComponent = specularComponent;
            Errcode = String.Empty;
        }
        public double X { get; private set; }
        public double Y { get; private set; }
        public double Z { get; private set; }
        public ObserverEnum Observer { get; }
        public IlluminantEnum Illuminant { get; }
        public CM5Const.CM5SpecularComponentEnum SpecularComponent { get; }
        public string Errcode { get; set; }

        public void SetXYZValue(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }
    }
}
