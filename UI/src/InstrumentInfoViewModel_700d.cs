/*
 * Exposes the connected instrument's name, serial number, version and periodic calibration date as
 * strings for the instrument-info view, reading the ConnectableInstInfo given at construction on
 * each get.
 */
using System;

namespace UI
{
    /// <summary>
    /// CM-700d版の InstrumentInfoViewer.xaml 用 ViewModel
    /// </summary>
    public class InstrumentInfoViewModel_700d
    {
        private Control.ConnectableInstInfo _connectableInstInfo;

        public InstrumentInfoViewModel_700d(Control.ConnectableInstInfo connectableInstInfo)
        {
            _connectableInstInfo = connectableInstInfo;
        }

        public string InstName
        {
            get { return _connectableInstInfo.InstName; }
        }

        public string SerialNum
        {
            get { return _connectableInstInfo.SerialNum.ToString(); }
        }

        public string Version
        {
            get { return _connectableInstInfo.Version; }
        }

        public string PeriodicalCalDate
        {
            get
            {
                // Without a calibration date the text for ID_NODATA is returned; otherwise the
                // date is formatted as the current culture's short date.
                if (_connectableInstInfo.PeriodicalCalDate != null)
                {
                    return _connectableInstInfo.PeriodicalCalDate.Value.ToShortDateString();
                }else
                {
                    return ResourceConverter.LocalResourceConvert("ID_NODATA");
                }
            }
        }
    }
}
