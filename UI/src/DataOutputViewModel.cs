/*
 * Writes either every sample or every target of the connected instrument to a CSV file, through
 * the writer that the factory picks by the model name. IsAllSamplesOutput picks which. Failures
 * are logged and rethrown with a resource ID as their message, for the page to show.
 */
using System;
using System.ComponentModel;
using Control;
using DradeVio.Hathor.Libs.Infrastructure;
using UI.Factory;

namespace UI
{
    /// <summary>
    /// Picks sample or target export for the SDK models, writes it with the model's CSV writer and
    /// turns failures into resource-ID messages.
    /// </summary>
    public class DataOutputViewModel
    {
        protected InstrumentHandler myHandler;
        bool isAllSamplesOutput;
        bool isAllTargetsOutput;

        public event PropertyChangedEventHandler PropertyChanged;

        public DataOutputViewModel(InstrumentHandler handler)
        {
            myHandler = handler;
            // Sample export is the starting choice.
            isAllSamplesOutput = true;
            isAllTargetsOutput = false;
        }

        public void OutputFile(string fileName)
        {
            // The writer is created outside the try, so an exception from the factory reaches the
            // caller as it is, without logging.
            ICsvDataOutput output = new CSVDataOutputFactory().CreateCsvDataOutput(myHandler.IDResourceConverter, myHandler.ConnectedInstInfo.InstName);
            try
            {
                // Only this flag decides: when it is false, targets are written, whatever
                // IsAllTargetsOutput holds.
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
                // The IDs raised by the handler and the writer pass through; anything else
                // becomes ID_ERROR_SAVEFILE.
                if (e.Message != "ID_ERROR_OUTPUT_MESSAGE" &&
                    e.Message != "ID_ERROR_DATAOUTPUT_NODATA")
                {
                    throw new Exception("ID_ERROR_SAVEFILE");
                }
                // A bare throw keeps the original exception, so the caller sees the handler's or
                // the writer's own ID.
                throw;
            }
        }

        public bool IsAllSamplesOutput
        {
            get { return isAllSamplesOutput; }
            set
            {
                isAllSamplesOutput = value;
                // Raises PropertyChanged so that bound controls see the new choice.
                OnPropertyChanged("IsAllSamplesOutput");
            }
        }

        public bool IsAllTargetsOutput
        {
            get { return isAllTargetsOutput; }
            set
            {
                isAllTargetsOutput = value;
                OnPropertyChanged("IsAllTargetsOutput");
            }
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
