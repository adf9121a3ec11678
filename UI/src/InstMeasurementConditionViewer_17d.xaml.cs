using System.Windows;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;

namespace UI
{
    /// <summary>
    /// InstDisplayConditionViewer_17d.xaml の相互作用ロジック
    /// </summary>
    public partial class InstMeasurementConditionViewer_17d
   {
        // ・ビューモデルを生成
        private InstMeasurementSettingsViewModel myViewModel                = null;

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        internal InstMeasurementConditionViewer_17d()
            : this(null)
        {
        }

        // ・コンストラクタ
        public InstMeasurementConditionViewer_17d(InstMeasurementSettingsViewModel vm)
        {
            // ・ビューモデルを生成
            myViewModel                 = vm as InstMeasurementSettingsViewModel;

            // ・このオブジェクトのデータコンテキストプロパティを指定、X:Nameを持ったコントロールからバインドで指定したデータが使える。

            // ・デザイナファイルから定義された要素を初期化
            InitializeComponent();

            // ・データコンテキストに設定する。
            this.DataContext            = myViewModel;

        }

        #endregion
    }
}
