/*
 * View model for the data-output screen. It holds which data set to export. On OutputFile it
 * builds a CSVDataOutput_700dSeries from the handler's resource converter and connected instrument
 * name, then writes either all samples or all targets to the chosen file. Failures are logged and
 * passed to the caller as exceptions whose messages are resource IDs.
 */
using System;
using System.ComponentModel;
using Control;
using DradeVio.Hathor.Libs.Core.Property;
using DradeVio.Hathor.Libs.Infrastructure;

namespace UI
{
    public class DataOutputViewModel_700d
    {
        CM700dInstrumentHandler myHandler;
        bool isAllSamplesOutput;
        bool isAllTargetsOutput;

        public event PropertyChangedEventHandler PropertyChanged;

        public DataOutputViewModel_700d(CM700dInstrumentHandler handler)
        {
            myHandler = handler;
            Initialize();
        }

        private void Initialize()
        {
            // Samples are exported unless the binding changes this.
            isAllSamplesOutput = true;
            isAllTargetsOutput = false;
        }

        public void OutputFile(string fileName)
        {
            OutputCSVFile(fileName);
        }

        public void OutputCSVFile(string fileName)
        {
            // Built outside the try, so a failure here reaches the caller without logging or
            // translation.
            CSVDataOutput_700dSeries output = new CSVDataOutput_700dSeries(myHandler.IDResourceConverter,myHandler.ConnectedInstInfo().InstName);
            try
            {
                // Only isAllSamplesOutput decides the set: targets are written whenever it is
                // false, whatever IsAllTargetsOutput holds.
                if (isAllSamplesOutput)
                {
                    output.SampleDataOutput(fileName, myHandler.GetAllSampleData());
                }
                else
                {
                    output.TargetDataOutput(fileName, myHandler.GetAllTargetData());
                }
            }
            catch (Exception e)
            {
                TheLogger.Error(e.ToString());
                //他レイヤから投げられたものはそのまま投げる
                if (e.Message != "ID_ERROR_OUTPUT_MESSAGE" &&
                    e.Message != "ID_ERROR_DATAOUTPUT_NODATA")
                {
                    throw new Exception("ID_ERROR_SAVEFILE");
                }
                else
                {
                    throw;
                }
            }
        }

        public bool IsAllSamplesOutput
        {
            get
            {
                return isAllSamplesOutput;
            }
            set
            {
                isAllSamplesOutput = value;
                OnPropertyChanged("IsAllSamplesOutput");
            }
        }

        public bool IsAllTargetsOutput
        {
            get
            {
                return isAllTargetsOutput;
            }
            set
            {
                isAllTargetsOutput = value;
                OnPropertyChanged("IsAllTargetsOutput");
            }
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
