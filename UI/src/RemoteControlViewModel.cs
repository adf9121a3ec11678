using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Control;
using Dradevio;

namespace UI
{
    /// <summary>
    /// Drives the remote control page: switches the instrument's remote mode, presses its keys
    /// and shows the screen image the instrument returns after each key.
    /// </summary>
    public class RemoteControlViewModel : INotifyPropertyChanged
    {
        private readonly InstrumentHandler myHandler;
        private bool isRemoteMode;
        private BitmapSource displayImage;

        public event PropertyChangedEventHandler PropertyChanged;

        public RemoteControlViewModel(InstrumentHandler handler)
        {
            myHandler = handler;
            isRemoteMode = handler.IsRemoteMode;
        }

        /// <summary>
        /// MainWindow listens for this property to lock the other tabs while in remote mode.
        /// </summary>
        public bool IsRemoteMode
        {
            get { return isRemoteMode; }
            private set
            {
                isRemoteMode = value;
                OnPropertyChanged(nameof(IsRemoteMode));
            }
        }

        public BitmapSource DisplayImage
        {
            get { return displayImage; }
            private set
            {
                displayImage = value;
                OnPropertyChanged(nameof(DisplayImage));
            }
        }

        public void RemoteModeOn()
        {
            myHandler.RemoteModeON();
            IsRemoteMode = true;
        }

        public void RemoteModeOff()
        {
            myHandler.RemoteModeOFF();
            IsRemoteMode = false;
        }

        public void BtnDisplayLoad() { Show(myHandler.GetInstDisplayImage()); }
        public void BtnMeasure() { Show(myHandler.MeasureBtn()); }
        public void BtnST() { Show(myHandler.STBtn()); }
        public void BtnESC() { Show(myHandler.ESCBtn()); }
        public void BtnCamera() { Show(myHandler.CameraBtn()); }
        public void BtnOk() { Show(myHandler.OkBtn()); }
        public void BtnMenu() { Show(myHandler.MenuBtn()); }
        public void BtnUp() { Show(myHandler.UpBtn()); }
        public void BtnDown() { Show(myHandler.DownBtn()); }
        public void BtnRight() { Show(myHandler.RightBtn()); }
        public void BtnLeft() { Show(myHandler.LeftBtn()); }

        /// <summary>
        /// The instrument's screen comes as 8-bit grey pixels, row by row.
        /// </summary>
        private void Show(ImageInfo image)
        {
            BitmapSource bitmap = BitmapSource.Create(image.Width, image.Height, 96, 96, PixelFormats.Gray8, null, image.Data, image.Width);
            // Frozen so the bound Image and the clipboard can use it from any thread.
            bitmap.Freeze();
            DisplayImage = bitmap;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
