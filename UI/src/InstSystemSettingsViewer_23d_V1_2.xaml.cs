/*
 * Binds the system-settings view to the SystemVM of the given InstSettingsViewModel. It answers
 * the view model's CallGetInstSettingsViewModel requests with that same parent object. The handler
 * is attached once InitializeComponent has run and is detached in the finalizer.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;

namespace UI
{
    /// <summary>
    /// InstSystemSettingsViewer_23d_V1_2.xaml の相互作用ロジック
    /// </summary>
    public partial class InstSystemSettingsViewer_23d_V1_2
   {
        // ・ビューモデルを生成
        private InstSystemSettingViewModel myViewModel                = null;

        private InstSettingsViewModel instSettingsViewModel                 = null;

        // ・コンストラクタ

        public InstSystemSettingsViewer_23d_V1_2(InstSettingsViewModel vm)
        {
            this.instSettingsViewModel           = vm;

            // ・ビューモデルを生成

            myViewModel                 = vm.SystemVM as InstSystemSettingViewModel;

            // ・このオブジェクトのデータコンテキストプロパティを指定、X:Nameを持ったコントロールからバインドで指定したデータが使える。

            // ・デザイナファイルから定義された要素を初期化
            InitializeComponent();

            // Needs a non-null vm whose SystemVM is an InstSystemSettingViewModel; otherwise
            // myViewModel is null and this line throws.
            this.myViewModel.CallGetInstSettingsViewModel   += new InstSystemSettingViewModel.EventHandlerReturnInstSettingsViewModel(this.OnCallGetInstSettingsViewModel);

            // ・データコンテキストに設定する。
            this.DataContext            = myViewModel;
        }

        /// <summary>
        /// Gives the child view model its parent when it asks. With several handlers attached, the
        /// caller receives the last handler's result.
        /// </summary>
        private InstSettingsViewModel OnCallGetInstSettingsViewModel(object sender, EventArgs e)
        {
            // ・コールバック処理、InstSettingsViewModelオブジェクトを返却。
            return (this.instSettingsViewModel);
        }

        ~InstSystemSettingsViewer_23d_V1_2()
        {
            // An equal delegate, with the same method and the same target, removes the one
            // subscribed in the constructor.
            this.myViewModel.CallGetInstSettingsViewModel   -= new InstSystemSettingViewModel.EventHandlerReturnInstSettingsViewModel(this.OnCallGetInstSettingsViewModel);
        }
    }
}
