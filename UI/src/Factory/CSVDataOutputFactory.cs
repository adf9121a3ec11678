/*
 * Returns the CSV writer for an instrument model name and passes the IDResourceConverter on to it.
 */
using System;
using Control;

namespace UI.Factory
{
    public class CSVDataOutputFactory
    {
        public ICsvDataOutput CreateCsvDataOutput(IDResourceConverter converter, string instName)
        {
            // Matching is exact and case-sensitive, and any unmatched name, including null, falls
            // to default and ends in NotSupportedException. The 17d writer is not given the name.
            switch (instName)
            {
                case "CM-26dG":
                case "CM-26d":
                case "CM-25d":
                case "CM-23d":
                    return new CSVDataOutput_26dGSeries(converter, instName);

                case "CM-25cG":
                    return new CSVDataOutput_25cG(converter,instName);

                case "CM-M6":
                    return new CSVDataOutput_M6(converter, instName);

                case "CM-17d":
                case "CM-16d":
                    return new CSVDataOutput_17dSeries(converter);

                default:
                    break;
            }
            throw new NotSupportedException();
        }
    }
}
