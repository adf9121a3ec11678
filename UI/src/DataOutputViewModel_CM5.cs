/*
 * Chooses a CSV writer from the connected instrument's name and gives it either all samples or all
 * targets. When IsAllSamplesOutput is true, samples are written; otherwise targets are written,
 * whatever IsAllTargetsOutput holds, because that flag is only stored and reported. Failures are
 * logged. Two resource-ID messages are rethrown unchanged, and every other failure becomes
 * ID_ERROR_SAVEFILE.
 */
using System.ComponentModel;
using Control;
using DradeVio.Hathor.Libs.Infrastructure;

namespace UI
{
	/// <summary>
	/// Class for CSV output CM5
	/// </summary>
	public class DataOutputViewModel_CM5
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public DataOutputViewModel_CM5(CM5InstrumentHandler handler)
		{
			_myHandler = handler;
			Initialize();
		}

		private void Initialize()
		{
			// By default, samples are exported.
			_isAllSamplesOutput = true;
			_isAllTargetsOutput = false;
		}

		public void OutputFile(string fileName)
		{
			// Names must match exactly. Any other instrument throws NotSupportedException, which
			// is thrown outside the try blocks, so it is not logged or converted.
			switch(_myHandler.ConnectedInstInfo().InstName)
			{
				case "CM-5":
					OutputCSVFileCM5(fileName);
					break;

				case "CR-5":
					OutputCSVFileCR5(fileName);
					break;

				default:
					throw new System.NotSupportedException();
			}
		}

		public void OutputCSVFileCM5(string fileName)
		{
			// This method and OutputCSVFileCR5 differ only in the writer class they create.
			CSVDataOutput_CM5 dataOutput = new CSVDataOutput_CM5(_myHandler.IDResourceConverter, _myHandler.ConnectedInstInfo().InstName);
        
			try
			{
				if (_isAllSamplesOutput)
				{
					dataOutput.SampleDataOutput(fileName, _myHandler.GetAllSampleData());
				}
				else
				{
					dataOutput.TargetDataOutput(fileName, _myHandler.GetAllTargetData());
				}
			}
			catch (System.Exception e)
			{
				TheLogger.Error(e.ToString());
				// "throw;" keeps the original stack. Every other failure, such as an I/O error, is
				// replaced by the generic save-file ID.
				if (e.Message == "ID_ERROR_OUTPUT_MESSAGE" || e.Message == "ID_ERROR_DATAOUTPUT_NODATA")
				{
					throw;
				}
				throw new System.Exception("ID_ERROR_SAVEFILE");
			}
		}

		public void OutputCSVFileCR5(string fileName)
		{
			CSVDataOutput_CR5 dataOutput = new CSVDataOutput_CR5(_myHandler.IDResourceConverter, _myHandler.ConnectedInstInfo().InstName);
        
			try
			{
				if (_isAllSamplesOutput)
				{
					dataOutput.SampleDataOutput(fileName, _myHandler.GetAllSampleData());
				}
				else
				{
					dataOutput.TargetDataOutput(fileName, _myHandler.GetAllTargetData());
				}
			}
			catch (System.Exception e)
			{
				TheLogger.Error(e.ToString());
				if (e.Message == "ID_ERROR_OUTPUT_MESSAGE" || e.Message == "ID_ERROR_DATAOUTPUT_NODATA")
				{
					throw;
				}
				throw new System.Exception("ID_ERROR_SAVEFILE");
			}
		}

		public bool IsAllSamplesOutput
		{
			get { return _isAllSamplesOutput; }
			// The event is raised even when the value does not change. Setting one flag never
			// changes the other.
			set 
			{ 
				_isAllSamplesOutput = value; 
				OnPropertyChanged("IsAllSamplesOutput"); 
			}
		}

		public bool IsAllTargetsOutput
		{
			get { return _isAllTargetsOutput; }
			set 
			{ 
				_isAllTargetsOutput = value; 
				OnPropertyChanged("IsAllTargetsOutput"); 
			}
		}

		protected void OnPropertyChanged(string name)
		{
			// The handler is copied to a local so that an unsubscribe between the null check and
			// the call cannot leave a null delegate to invoke.
			var handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(name));
			}
		}

		private CM5InstrumentHandler _myHandler;
		private bool _isAllSamplesOutput;
		private bool _isAllTargetsOutput;
	}
}
