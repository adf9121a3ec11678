// Stand-in for the vendor framework's sensor enum conversions (DradeVio.Hathor.Libs.Sensor.Extension).
using System;
using DradeVio.Hathor.Libs.Core;

namespace DradeVio.Hathor.Libs.Sensor.Extension
{
    public static class SensorEnumExtension
    {
        public static ObserverEnum ConvertToObserverEnum(this SensorObserverEnum observer)
        {
            return observer == SensorObserverEnum._10_angle ? ObserverEnum.Angle10 : ObserverEnum.Angle2;
        }

        public static IlluminantEnum ConvertToIlluminantEnum(this SensorIlluminantEnum illuminant)
        {
            switch (illuminant)
            {
                case SensorIlluminantEnum.ID50:
                    return IlluminantEnum.D50CutoffUV;
                case SensorIlluminantEnum.ID65:
                    return IlluminantEnum.D65CutoffUV;
                case SensorIlluminantEnum.Undefined:
                    return IlluminantEnum.None;
                default:
                    IlluminantEnum result;
                    return Enum.TryParse(illuminant.ToString(), out result) ? result : IlluminantEnum.None;
            }
        }
    }
}
