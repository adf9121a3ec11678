// Stand-in for the vendor framework's list item factory (DradeVio.Hathor.Libs.Core.QC.ListItemFactory).
using System;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Sensor;

namespace DradeVio.Hathor.Libs.Core.QC
{
    /// <summary>Creates the list item of a code, with its display strings looked up by id (IDS_LISTITEM_...).</summary>
    public static class ListItemFactory
    {
        public static IListItem Create(ListItemCode code)
        {
            if (!Enum.IsDefined(typeof(ListItemCode), code))
            {
                return null;
            }
            return new ColorListItem((int)code, new ObservationConditionItem { Observer = ObserverEnum.Angle10, Illuminant = IlluminantEnum.D65 },
                true, ListItemScope.Global, GenerateDispStringFromIDSString(code), GenerateDispStringSelectedFromIDSString(code),
                GetDefaultDecimalDigit(code), new CalcColorParameterCollection(new CalcColorParameter[0]),
                GenerateDispStringSerialPrintFromIDSString(code));
        }

        public static string GenerateDispStringFromIDSString(ListItemCode code)
        {
            return TheGlobalization.Default.T(new IDString("IDS_LISTITEM_" + code));
        }

        public static string GenerateDispStringSelectedFromIDSString(ListItemCode code)
        {
            return TheGlobalization.Default.T(new IDString("IDS_LISTITEM_SELECTED_" + code));
        }

        public static string GenerateDispStringSerialPrintFromIDSString(ListItemCode code)
        {
            return TheGlobalization.Default.T(new IDString("IDS_LISTITEM_PRINT_" + code));
        }

        /// <summary>Two decimals for every colour value and difference.</summary>
        public static int GetDefaultDecimalDigit(ListItemCode code)
        {
            return 2;
        }

        /// <summary>True for colour difference items, whose tolerance is a distance rather than upper/lower limits.</summary>
        public static bool IsDistanceItem(int code)
        {
            var name = Enum.GetName(typeof(ListItemCode), code);
            return name != null && (name.StartsWith("MeasureMode_DELTA_") || name.EndsWith("used"));
        }
    }
}
