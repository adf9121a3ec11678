/*
 * Writes sample or target records with their properties to the CSV file named by fileName.
 */
using System.Collections.Generic;

namespace UI
{
    public interface ICsvDataOutput
    {
        void SampleDataOutput(string fileName, List<Control.SampleDataAndProperty> data);
        void TargetDataOutput(string fileName, List<Control.TargetDataAndProperty> data);
    }
}
