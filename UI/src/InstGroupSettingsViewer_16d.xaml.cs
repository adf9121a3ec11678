/*
 * Binds the group-settings view to the GroupVM of the given InstSettingsViewModel. The internal
 * parameterless constructor passes null on to the main constructor. With a null vm, the
 * null-conditional read and the as cast leave the DataContext null instead of throwing, and the
 * same happens when GroupVM is not an InstGroupSettingsViewModel.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;

namespace UI
{
    /// <summary>
    /// InstGroupSettingsViewer_16d.xaml の相互作用ロジック
    /// </summary>
    public partial class InstGroupSettingsViewer_16d
   {
        // ・ビューモデルを生成
        private InstGroupSettingsViewModel myViewModel                       = null;

        private InstSettingsViewModel instSettingsViewModel                 = null;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal InstGroupSettingsViewer_16d()
            : this(null)
        {
        }

        // ・コンストラクタ
        public InstGroupSettingsViewer_16d(InstSettingsViewModel vm)
        {
            // Kept exactly as given, including null.
            this.instSettingsViewModel           = vm;

            // ・ビューモデルを生成
            myViewModel                 = vm?.GroupVM as InstGroupSettingsViewModel;

            // ・このオブジェクトのデータコンテキストプロパティを指定、X:Nameを持ったコントロールからバインドで指定したデータが使える。

            // ・デザイナファイルから定義された要素を初期化
            InitializeComponent();

            // ・データコンテキストに設定する。
            this.DataContext            = myViewModel;

        }

        #endregion
    }
}
