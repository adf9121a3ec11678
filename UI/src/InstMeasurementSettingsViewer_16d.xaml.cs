/*
 * Binds the measurement-settings view to the MeasureVM of the given InstSettingsViewModel. It
 * answers that view model's CallGetInstSettingsViewModel requests by returning the same parent
 * object. The handler is attached after InitializeComponent and removed in the finalizer.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;

namespace UI
{
    /// <summary>
    /// InstMeasurementSettingsViewer_16d.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementSettingsViewer_16d
   {
        // ・ビューモデルを生成
        private InstMeasurementSettingsViewModel myViewModel                = null;

        private InstSettingsViewModel instSettingsViewModel                 = null;

        // ・コンストラクタ
        public InstMeasurementSettingsViewer_16d(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel           = vm;

            // ・ビューモデルを生成
            myViewModel                 = vm.MeasureVM as InstMeasurementSettingsViewModel;

            // ・このオブジェクトのデータコンテキストプロパティを指定、X:Nameを持ったコントロールからバインドで指定したデータが使える。

            // ・デザイナファイルから定義された要素を初期化
            InitializeComponent();

            // vm must be non-null and MeasureVM must be an InstMeasurementSettingsViewModel;
            // otherwise the as cast yields null and this line throws.
            this.myViewModel.CallGetInstSettingsViewModel   += new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(this.OnCallGetInstSettingsViewModel);

            // ・データコンテキストに設定する。
            this.DataContext            = myViewModel;

        }

        /// <summary>
        /// Lets the child view model reach its parent on demand. When several handlers are
        /// attached, the delegate call returns the value of the last one.
        /// </summary>
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            // ・コールバック処理、InstSettingsViewModelオブジェクトを返却。
            return (this.instSettingsViewModel);
        }

        ~InstMeasurementSettingsViewer_16d()
        {
            // A delegate made from the same method and target compares equal to the one added in
            // the constructor, so this removes that one.
            this.myViewModel.CallGetInstSettingsViewModel   -= new InstMeasurementSettingsViewModel.EventHandlerReturnInstSettingsViewModel(this.OnCallGetInstSettingsViewModel);
        }
    }
}
