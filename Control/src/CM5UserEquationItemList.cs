/*
 * Holds a fixed list of twenty-two item name strings in one static array. The last eleven repeat
 * the first eleven with a T appended.
 */
using System;
using DradeVio.Hathor.Sensors.CM5Sensor.CM5;

namespace Control
{
    /// <summary>
    /// Has no instance members. The readonly field keeps the array reference fixed, but its
    /// elements can still be changed.
    /// </summary>
    public class CM5UserEquationItemList
    {

        /// <summary>ユーザー色指標</summary>
        public static readonly String[] USER_EQU_ITEM_MEASUREMENT = new String[]
        {
            "X",
            "Y",
            "Z",
            "L",
            "A",
            "B",
            "C",
            "H",
            "LH",
            "AH",
            "BH",
            "XT",
            "YT",
            "ZT",
            "LT",
            "AT",
            "BT",
            "CT",
            "HT",
            "LHT",
            "AHT",
            "BHT"
        };
    }
}
