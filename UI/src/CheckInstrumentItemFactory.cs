/*
 * Returns the check object for an instrument name string; seven exact names are recognized, each
 * mapped to its own subclass.
 */
using System;

namespace UI
{
    /// <summary>
    /// 測定器共通設定値チェック部品生成クラスです。
    /// </summary>
    public class CheckInstrumentItemFactory
    {
        public static CheckInstrumentItem CreateCheckInstrumentItem(string pInstName)
        {
            CheckInstrumentItem check = null;

            // The match is exact and case-sensitive. Any other value, including null, reaches
            // default and throws NotSupportedException, so the method never returns null.
            switch (pInstName)
            {
                case "CM-23d":
                    check = new CheckInstrumentItemFor23d();
                    break;
                case "CM-26d":
                    check = new CheckInstrumentItemFor26d();
                    break;
                case "CM-25d":
                    check = new CheckInstrumentItemFor25d();
                    break;
                case "CM-26dG":
                    check = new CheckInstrumentItemFor26dG();
                    break;
                case "CM-25cG":
                    check = new CheckInstrumentItemFor25cG();
                    break;
                case "CM-17d":
                    check = new CheckInstrumentItemFor17d();
                    break;
                case "CM-16d":
                    check = new CheckInstrumentItemFor16d();
                    break;
                default:
                    throw new NotSupportedException("Unsupported instrument." + "InstrumentName:" + pInstName);
            }

            return check;
        }
    }
}
