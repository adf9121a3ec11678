/*
 * Shows the system settings panel for the 23d V1_1 instrument, bound to SystemVM from the shared
 * settings view model. The view model's CallGetInstSettingsViewModel event is answered with that
 * shared parent, so SystemVM can ask for it when needed. The finalizer detaches the handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstSystemSettingsViewer_23d_V1_1.xaml の相互作用ロジック
    /// </summary>
    public partial class InstSystemSettingsViewer_23d_V1_1 : UserControl
    {
        private InstSystemSettingViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;

        //////////////////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////////////////
        public InstSystemSettingsViewer_23d_V1_1(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.SystemVM;  // It must be set before InitializeComponent().

            InitializeComponent();
            
            // The handler is attached after InitializeComponent. When more than one handler is
            // attached, the event's return value comes from the last one.
            myViewModel.CallGetInstSettingsViewModel += new InstSystemSettingViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);

            this.DataContext = myViewModel;
        }

        //////////////////////////////////////////////////////////////////////
        // デストラクタ
        //////////////////////////////////////////////////////////////////////
        ~InstSystemSettingsViewer_23d_V1_1()
        {
            // Removal with a new delegate works because delegates with the same target and method
            // compare equal.
            myViewModel.CallGetInstSettingsViewModel -= new InstSystemSettingViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
        }

        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            // Returns the constructor's argument whatever sender or e hold.
            return instSettingsViewModel;
        }
    }
}
