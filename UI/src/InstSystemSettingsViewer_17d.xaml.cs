using System;
using System.Windows;
using System.Windows.Controls;



namespace UI
{
    /// <summary>
    /// Control displaying SystemSetting information
    /// </summary>
    public partial class InstSystemSettingsViewer_17d : UserControl
    {
        /// <summary>
        /// Both view models come from the one InstSettingsViewModel passed to the constructor.
        /// SystemVM becomes the DataContext, and the parent is handed back through the callback.
        /// </summary>
        private InstSystemSettingViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;
        /// <summary>
        /// Class constructor from ViewModel
        /// </summary>
        /// <param name="vm">ViewModel which holds all the data</param>
        public InstSystemSettingsViewer_17d(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel = vm;
            this.myViewModel = vm.SystemVM;

            // The callback is attached after InitializeComponent, and DataContext is set last, so
            // bindings resolve against SystemVM only once the callback is in place.
            this.InitializeComponent();

            //Connect to the callback
            this.myViewModel.CallGetInstSettingsViewModel += new InstSystemSettingViewModel.EventHandlerReturnInstSettingsViewModel(this.OnCallGetInstSettingsViewModel);

            this.DataContext = this.myViewModel;
        }

        //Callback event handler when setting administrator password
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            // Returns the parent view model the control was built with, so SystemVM can reach
            // settings outside its own scope.
            return this.instSettingsViewModel;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~InstSystemSettingsViewer_17d()
        {
            //Disconnect the callback
            this.myViewModel.CallGetInstSettingsViewModel -= new InstSystemSettingViewModel.EventHandlerReturnInstSettingsViewModel(this.OnCallGetInstSettingsViewModel);
        }
    }
}
