/*
 * Binds the system-settings view to the SystemVM of the given InstSettingsViewModel, cast to
 * InstSystemSettingViewModel. It subscribes to no view-model event and has no finalizer.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;

namespace UI
{
    /// <summary>
    /// InstSystemSettingsViewer_25cG_V1_3.xaml の相互作用ロジック
    /// </summary>
    public partial class InstSystemSettingsViewer_25cG_V1_3
    {
        // ・ビューモデルを生成
        private InstSystemSettingViewModel myViewModel = null;

        private InstSettingsViewModel instSettingsViewModel = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="vm"></param>
        public InstSystemSettingsViewer_25cG_V1_3(InstSettingsViewModel vm)
        {
            // vm must not be null, since SystemVM is read directly. A SystemVM of any other type
            // leaves the DataContext null.
            this.instSettingsViewModel = vm;

            // ・ビューモデルを生成
           
            myViewModel = vm.SystemVM as InstSystemSettingViewModel;

            // ・このオブジェクトのデータコンテキストプロパティを指定、X:Nameを持ったコントロールからバインドで指定したデータが使える。

            // ・デザイナファイルから定義された要素を初期化
            InitializeComponent();

            // ・データコンテキストに設定する。
            this.DataContext = myViewModel;
        }
    }
}
