/*
 * Shows the measurement settings panel bound to MeasureVM from the shared settings view model. It
 * subscribes to that view model's CallGetInstSettingsViewModel event and answers with the shared
 * parent, so the measurement view model can obtain its parent on request. The finalizer removes
 * that subscription.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstMeasurementSettingsViewer_23d_V1_0.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementSettingsViewer_23d_V1_0 : UserControl
    {
        private InstMeasurementSettingsViewModel myViewModel;
        private InstSettingsViewModel instSettingsViewModel;

        //////////////////////////////////////////////////////////////////////
        // コンストラクタ
        //////////////////////////////////////////////////////////////////////
        public InstMeasurementSettingsViewer_23d_V1_0(InstSettingsViewModel vm)
        {
            instSettingsViewModel = vm;
            myViewModel = vm.MeasureVM;  // It must be set before InitializeComponent().

            InitializeComponent();

            // If several handlers are attached, raising the event returns only the last handler's
            // value.
            myViewModel.CallGetInstSettingsViewModel += new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);

            this.DataContext = myViewModel;
        }
        //////////////////////////////////////////////////////////////////////
        // デストラクタ
        //////////////////////////////////////////////////////////////////////
        ~InstMeasurementSettingsViewer_23d_V1_0()
        {
            // A freshly created delegate still matches the one added in the constructor, because
            // delegate removal compares target and method.
            myViewModel.CallGetInstSettingsViewModel -= new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(OnCallGetInstSettingsViewModel);
        }
        
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            // sender and e are ignored; the result is always the parent passed to the constructor.
            return instSettingsViewModel;
        }
    }
}
