/*
 * Holds the editable state of one measurement-condition tab for the 700d instrument. It keeps the
 * choice lists built from the handler's tables, the selected indexes and numeric values wrapped in
 * ApplicableProperty, and eight display-type checkboxes. LoadMeasureConditionSettings turns stored
 * codes into list indexes and assigns every ApplicableProperty, so it must run before IsModified
 * or ApplyMeasureConditionSettings, which read them. ApplyMeasureConditionSettings turns the
 * indexes back into codes and writes the values and modified flags into the caller's objects. The
 * display-type setters share two things: the rule that at least one type stays checked, and a
 * single modified flag for all eight.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// One instance serves one condition, identified by ConditionKey; the seven choice lists are
    /// filled once, in the constructor.
    /// </summary>
    public class InstMeasurementSettingsViewSubModel_700d : INotifyPropertyChanged
    {
        /// <summary>
        /// 測定待ち時間の最大値
        /// </summary>
        private const double WAIT_TIME_MAX = 3.0;
        /// <summary>
        /// 測定待ち時間の最小値
        /// </summary>
        private const double WAIT_TIME_MIN = 0.0;
        /// <summary>
        /// Source of the code tables read by LoadComboBoxItems; nothing else in this class reads it
        /// after construction.
        /// </summary>
        private CM700dInstrumentHandler myHandler;
        /// <summary>
        /// Backing fields for the eight display-type checkboxes; CheckDisplayType reads them
        /// through the getters, which return these fields unchanged.
        /// </summary>
        private bool isDisplayAbs;
        private bool isDisplayDif;
        private bool isDisplayAbsDif;
        private bool isDisplayPassFail;
        private bool isDisplaySpecGraph;
        private bool isDisplayDifGraph;
        private bool isDisplayPseudoColor;
        private bool isDisplayAssessments;
        /// <summary>
        /// One modified flag shared by all eight display types: set whenever a checkbox change is
        /// accepted, and seeded on load from the OR of the eight stored flags.
        /// </summary>
        private bool isModifiedTitleDisplayType;
        /// <summary>
        /// Range hint shown beside the wait-time input.
        /// </summary>
        private string measWaitTimeWording;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Order matters here: myHandler must be set and the seven lists created before
        /// LoadComboBoxItems, because it reads the handler's tables and adds to these lists. The
        /// ApplicableProperty members stay null until LoadMeasureConditionSettings runs.
        /// </summary>
        public InstMeasurementSettingsViewSubModel_700d(CM700dInstSettingsData.CM700dConditionDataKeyEnum key, CM700dInstrumentHandler handler)
        {
            ConditionKey = key;
            myHandler = handler;
            SCIETable = new ObservableCollection<ComboBoxItem>();
            ObserverTable = new ObservableCollection<ComboBoxItem>();
            Illuminant1Table = new ObservableCollection<ComboBoxItem>();
            Illuminant2Table = new ObservableCollection<ComboBoxItem>();
            ColorSpaceTable = new ObservableCollection<ComboBoxItem>();
            EquationTable = new ObservableCollection<ComboBoxItem>();
            DispCondColorIndexTable = new ObservableCollection<ComboBoxItem>();
            LoadComboBoxItems();
            isModifiedTitleDisplayType = false;
            // WAIT_TIME_MIN and WAIT_TIME_MAX are used only for this text, formatted with one
            // decimal place each. Under a culture with a period as decimal separator it reads "/
            // 0.0~3.0"; nothing in this class compares MeasWaitTime with them.
            measWaitTimeWording = "/ " + WAIT_TIME_MIN.ToString("F1") + "~" + WAIT_TIME_MAX.ToString("F1");
        }

        /// <summary>
        /// メジャーメントコンディションの区別を保持するキー
        /// </summary>
        public CM700dInstSettingsData.CM700dConditionDataKeyEnum ConditionKey { get; }

        /// <summary>
        /// SCI/SCE選択項目
        /// </summary>
        public ObservableCollection<ComboBoxItem> SCIETable { get; }

        /// <summary>
        /// 視野角選択項目
        /// </summary>
        public ObservableCollection<ComboBoxItem> ObserverTable { get; }

        /// <summary>
        /// 照明光源選択項目１
        /// </summary>
        public ObservableCollection<ComboBoxItem> Illuminant1Table { get; }

        /// <summary>
        /// 照明光源選択項目２
        /// </summary>
        public ObservableCollection<ComboBoxItem> Illuminant2Table { get; }

        /// <summary>
        /// 表色系選択項目
        /// </summary>
        public ObservableCollection<ComboBoxItem> ColorSpaceTable { get; }

        /// <summary>
        /// 色差式選択項目
        /// </summary>
        public ObservableCollection<ComboBoxItem> EquationTable { get; }

        /// <summary>
        /// 比較条件色表示コンボボックス選択項目
        /// </summary>
        public ObservableCollection<ComboBoxItem> DispCondColorIndexTable { get; }

        /// <summary>
        /// SCI/SCE選択Indexプロパティ
        /// </summary>
        public ApplicableProperty<int> SelectedSCIEIndex { get; private set; }

        /// <summary>
        /// 視野角選択Indexプロパティ
        /// </summary>
        public ApplicableProperty<int> SelectedObserverIndex { get; private set; }

        /// <summary>
        /// 照明光源①選択Indexプロパティ
        /// </summary>
        public ApplicableProperty<int> SelectedIlluminant1Index { get; private set; }

        /// <summary>
        /// 照明光源②選択Indexプロパティ
        /// </summary>
        public ApplicableProperty<int> SelectedIlluminant2Index { get; private set; }

        /// <summary>
        /// 色空間選択Indexプロパティ
        /// </summary>
        public ApplicableProperty<int> SelectedColorSpaceIndex { get; private set; }

        /// <summary>
        /// 色差式選択Indexプロパティ
        /// </summary>
        public ApplicableProperty<int> SelectedEquationIndex { get; private set; }

        /// <summary>
        /// 比較条件色表示コンボボックス選択Indexプロパティ
        /// </summary>
        public ApplicableProperty<int> SelectedDispCondColorIndexIndex { get; private set; }

        /// <summary>
        /// 測定待ち時間
        /// </summary>
        public ApplicableProperty<double> MeasWaitTime { get; private set; }

        /// <summary>
        /// 自動測定平均回数
        /// </summary>
        public ApplicableProperty<int> MeasAutoAveTimes { get; private set; }

        /// <summary>
        /// 手動測定平均回数
        /// </summary>
        public ApplicableProperty<int> MeasManualAveTimes { get; private set; }

        /// <summary>
        /// 表示タイプ（Abs）
        /// </summary>
        public bool IsDisplayAbs
        {
            get
            {
                return isDisplayAbs;
            }
            // Every display-type setter follows this pattern: store the value, then, if no type is
            // checked any more, force this one back to true without marking the tab modified.
            // Example: with only Abs checked, setting false leaves all eight false,
            // CheckDisplayType returns false and Abs returns to true. Any accepted set, even to
            // the value already held, marks the tab modified.
            set
            {
                isDisplayAbs = value;
                if (!CheckDisplayType())
                {
                    isDisplayAbs = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                // Raised on both paths, so a rejected uncheck still makes the bound checkbox
                // re-read the restored true.
                OnPropertyChanged(nameof(IsDisplayAbs));
            }
        }

        /// <summary>
        /// 表示タイプ（Dif）
        /// </summary>
        public bool IsDisplayDif
        {
            get
            {
                return isDisplayDif;
            }
            // Same rule as IsDisplayAbs: an uncheck that would leave no type selected is turned
            // back to true.
            set
            {
                isDisplayDif = value;
                if (!CheckDisplayType())
                {
                    isDisplayDif = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                OnPropertyChanged(nameof(IsDisplayDif));
            }
        }

        /// <summary>
        /// 表示タイプ（Abs/Dif）
        /// </summary>
        public bool IsDisplayAbsDif
        {
            get
            {
                return isDisplayAbsDif;
            }
            set
            {
                isDisplayAbsDif = value;
                if (!CheckDisplayType())
                {
                    isDisplayAbsDif = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                OnPropertyChanged(nameof(IsDisplayAbsDif));
            }
        }

        /// <summary>
        /// 表示タイプ（Pass/Fail）
        /// </summary>
        public bool IsDisplayPassFail
        {
            get
            {
                return isDisplayPassFail;
            }
            set
            {
                isDisplayPassFail = value;
                if (!CheckDisplayType())
                {
                    isDisplayPassFail = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                OnPropertyChanged(nameof(IsDisplayPassFail));
            }
        }

        /// <summary>
        /// 表示タイプ（Spectral Graph）
        /// </summary>
        public bool IsDisplaySpecGraph
        {
            get
            {
                return isDisplaySpecGraph;
            }
            set
            {
                isDisplaySpecGraph = value;
                if (!CheckDisplayType())
                {
                    isDisplaySpecGraph = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                OnPropertyChanged(nameof(IsDisplaySpecGraph));
            }
        }

        /// <summary>
        /// 表示タイプ（Difference Graph）
        /// </summary>
        public bool IsDisplayDifGraph
        {
            get
            {
                return isDisplayDifGraph;
            }
            set
            {
                isDisplayDifGraph = value;
                if (!CheckDisplayType())
                {
                    isDisplayDifGraph = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                OnPropertyChanged(nameof(IsDisplayDifGraph));
            }
        }

        /// <summary>
        /// 表示タイプ（Pseudo Color）
        /// </summary>
        public bool IsDisplayPseudoColor
        {
            get
            {
                return isDisplayPseudoColor;
            }
            set
            {
                isDisplayPseudoColor = value;
                if (!CheckDisplayType())
                {
                    isDisplayPseudoColor = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                OnPropertyChanged(nameof(IsDisplayPseudoColor));
            }
        }

        /// <summary>
        /// 表示タイプ（Assessments）
        /// </summary>
        public bool IsDisplayAssessments
        {
            get
            {
                return isDisplayAssessments;
            }
            set
            {
                isDisplayAssessments = value;
                if (!CheckDisplayType())
                {
                    isDisplayAssessments = true;
                }
                else
                {
                    IsModifiedTitleDisplayType = true;
                }
                OnPropertyChanged(nameof(IsDisplayAssessments));
            }
        }

        /// <summary>
        /// 測定結果の表示項目 更新状態プロパティ
        /// </summary>
        public bool IsModifiedTitleDisplayType
        {
            get
            {
                return isModifiedTitleDisplayType;
            }
            // After construction, only LoadMeasureConditionSettings can set this back to false,
            // when none of the eight stored display flags is set.
            set
            {
                isModifiedTitleDisplayType = value;
                OnPropertyChanged(nameof(IsModifiedTitleDisplayType));
            }
        }

        public string MeasWaitTimeWording
        {
            get { return measWaitTimeWording; }
            set
            {
                measWaitTimeWording = value;
                OnPropertyChanged(nameof(MeasWaitTimeWording));
            }
        }

        /// <summary>
        /// タブ単位での更新判定結果
        /// </summary>
        /// <returns>判定結果</returns>
        public bool IsModified()
        {
            // Returns true as soon as any condition reports Modified or the shared display-type
            // flag is set; the order of the checks does not change the result. Requires
            // LoadMeasureConditionSettings to have run, since before that the ApplicableProperty
            // members are null and reading Modified throws NullReferenceException.
            if (SelectedSCIEIndex.Modified) { return true; };

            if (MeasWaitTime.Modified) { return true; };
            if (MeasAutoAveTimes.Modified) { return true; };
            if (MeasManualAveTimes.Modified) { return true; };
            if (SelectedObserverIndex.Modified) { return true; };
            if (SelectedIlluminant1Index.Modified) { return true; };
            if (SelectedIlluminant2Index.Modified) { return true; };
            if (SelectedColorSpaceIndex.Modified) { return true; };
            if (SelectedEquationIndex.Modified) { return true; };
            if (SelectedDispCondColorIndexIndex.Modified) { return true; };
            if (IsModifiedTitleDisplayType) { return true; };
            return false;
        }

        /// <summary>
        /// 測定条件タブの設定を反映
        /// </summary>
        /// <param name="conditionData">反映条件</param>
        /// <param name="conditionDataModifies">更新状態</param>
        public void LoadMeasureConditionSettings(CM700dConditionData conditionData, CM700dConditionDataModifies conditionDataModifies)
        {
            // Each stored code becomes a position in its list through IndexFor, so a null or
            // unknown code selects index 0. A fresh ApplicableProperty carrying the stored
            // modified flag replaces each earlier one, so edits made on this instance before a
            // reload are discarded.
            SelectedSCIEIndex = new ApplicableProperty<int>(IndexFor(conditionData.Mode, SCIETable), conditionDataModifies.IsModifiedMode);
            SelectedObserverIndex = new ApplicableProperty<int>(IndexFor(conditionData.Observer, ObserverTable), conditionDataModifies.IsModifiedObserver);
            SelectedIlluminant1Index = new ApplicableProperty<int>(IndexFor(conditionData.Illuminant1, Illuminant1Table), conditionDataModifies.IsModifiedIlluminant1);
            SelectedIlluminant2Index = new ApplicableProperty<int>(IndexFor(conditionData.Illuminant2, Illuminant2Table), conditionDataModifies.IsModifiedIlluminant2);
            SelectedColorSpaceIndex = new ApplicableProperty<int>(IndexFor(conditionData.ColorSpace, ColorSpaceTable), conditionDataModifies.IsModifiedColorSpace);
            SelectedEquationIndex = new ApplicableProperty<int>(IndexFor(conditionData.Equation, EquationTable), conditionDataModifies.IsModifiedEquation);
            SelectedDispCondColorIndexIndex = new ApplicableProperty<int>(IndexFor(conditionData.DispCondColorIndex, DispCondColorIndexTable), conditionDataModifies.IsModifiedDispCondColorIndex);

            // Numeric values are taken as stored; no range check happens here.
            MeasWaitTime = new ApplicableProperty<double>(conditionData.MeasWaitTime, conditionDataModifies.IsModifiedMeasWaitTime);
            MeasAutoAveTimes = new ApplicableProperty<int>(conditionData.MeasAutoAveTimes, conditionDataModifies.IsModifiedMeasAutoAveTimes);
            MeasManualAveTimes = new ApplicableProperty<int>(conditionData.MeasManualAveTimes, conditionDataModifies.IsModifiedMeasManualAveTimes);

            // Fields are written directly rather than through the setters, so stored values are
            // taken as they are (even all eight false) and loading alone does not mark anything
            // modified.
            isDisplayAbs = conditionData.IsDisplayAbs;
            isDisplayDif = conditionData.IsDisplayDif;
            isDisplayAbsDif = conditionData.IsDisplayAbsDif;
            isDisplayPassFail = conditionData.IsDisplayPassFail;
            isDisplaySpecGraph = conditionData.IsDisplaySpecGraph;
            isDisplayDifGraph = conditionData.IsDisplayDifGraph;
            isDisplayPseudoColor = conditionData.IsDisplayPseudoColor;
            isDisplayAssessments = conditionData.IsDisplayAssessments;
            // Set through the property so its notification fires; the eight stored flags collapse
            // into this single value.
            IsModifiedTitleDisplayType = IsDisplayTypeModified(conditionDataModifies);
            // Rebuilt with the same text as in the constructor.
            measWaitTimeWording = "/ " + WAIT_TIME_MIN.ToString("F1") + "~" + WAIT_TIME_MAX.ToString("F1");

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// 測定条件タブの設定を適用する
        /// </summary>
        /// <param name="data">測定条件</param>
        /// <param name="dataModifies">更新状態</param>
        public void ApplyMeasureConditionSettings(CM700dConditionData data, CM700dConditionDataModifies dataModifies)
        {
            // Indexes go back to codes. For example, SelectedObserverIndex 1 writes
            // ObserverTable[1].ItemCode. For an index outside a list, ElementAtOrDefault returns a
            // default ComboBoxItem, whose ItemCode is null, and that null is written.
            data.Mode = SCIETable.ElementAtOrDefault(SelectedSCIEIndex.Value).ItemCode;
            data.Observer = ObserverTable.ElementAtOrDefault(SelectedObserverIndex.Value).ItemCode;
            data.Illuminant1 = Illuminant1Table.ElementAtOrDefault(SelectedIlluminant1Index.Value).ItemCode;
            data.Illuminant2 = Illuminant2Table.ElementAtOrDefault(SelectedIlluminant2Index.Value).ItemCode;
            data.ColorSpace = ColorSpaceTable.ElementAtOrDefault(SelectedColorSpaceIndex.Value).ItemCode;
            data.Equation = EquationTable.ElementAtOrDefault(SelectedEquationIndex.Value).ItemCode;
            data.DispCondColorIndex = DispCondColorIndexTable.ElementAtOrDefault(SelectedDispCondColorIndexIndex.Value).ItemCode;

            data.MeasWaitTime = MeasWaitTime.Value;
            data.MeasAutoAveTimes = MeasAutoAveTimes.Value;
            data.MeasManualAveTimes = MeasManualAveTimes.Value;
            data.IsDisplayAbs = isDisplayAbs;
            data.IsDisplayDif = isDisplayDif;
            data.IsDisplayAbsDif = isDisplayAbsDif;
            data.IsDisplayPassFail = isDisplayPassFail;
            data.IsDisplaySpecGraph = isDisplaySpecGraph;
            data.IsDisplayDifGraph = isDisplayDifGraph;
            data.IsDisplayPseudoColor = isDisplayPseudoColor;
            data.IsDisplayAssessments = isDisplayAssessments;
            // Modified flags are copied last, into the caller's dataModifies object, which the
            // caller then holds together with data.
            ApplySettingModifies(dataModifies);
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot make the call dereference null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 測定条件のコンボ作成
        /// </summary>
        void LoadComboBoxItems()
        {
            // Each handler table becomes a list of ComboBoxItem in the same order, so a list index
            // equals the position in the handler table. DispCondColorIndexTable is filled from the
            // handler's ColorIndexTable.
            foreach (var item in myHandler.SCIETable)
            {
                SCIETable.Add(new ComboBoxItem(item));
            }
            foreach (var item in myHandler.ObserverTable)
            {
                ObserverTable.Add(new ComboBoxItem(item));
            }
            foreach (var item in myHandler.Illuminant1Table)
            {
                Illuminant1Table.Add(new ComboBoxItem(item));
            }
            foreach (var item in myHandler.Illuminant2Table)
            {
                Illuminant2Table.Add(new ComboBoxItem(item));
            }
            foreach (var item in myHandler.ColorSpaceTable)
            {
                ColorSpaceTable.Add(new ComboBoxItem(item));
            }
            foreach (var item in myHandler.EquationTable)
            {
                EquationTable.Add(new ComboBoxItem(item));
            }
            foreach (var item in myHandler.ColorIndexTable)
            {
                DispCondColorIndexTable.Add(new ComboBoxItem(item));
            }
        }

        /// <summary>
        /// 測定条件タブの設定をコンボボックスに登録
        /// </summary>
        /// <param name="iD">ID（IndexFor）</param>
        /// <param name="from">登録先</param>
        /// <returns>登録したコンボボックスへの格納位置</returns>
        int IndexFor(string iD, ObservableCollection<ComboBoxItem> from)
        {
            // Linear search comparing ItemCode with ordinal string equality; if codes repeat, the
            // first match wins. A null code, an empty list or no match all return 0. For example,
            // a code absent from a three-item list returns 0, selecting its first entry.
            if (iD == null) { return 0; }

            for (var i = 0; i < from.Count; i++)
            {
                if (from[i].ItemCode == iD)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// 表示タイプで1つも選択されていない場合判定
        /// </summary>
        /// <returns>判定結果</returns>
        bool CheckDisplayType()
        {
            // True when at least one of the eight display types is checked. Every display-type
            // setter calls it after storing its new value, so it already sees that value.
            bool result = false;
            if (IsDisplayAbs) { result = true; }
            if (IsDisplayDif) { result = true; }
            if (IsDisplayAbsDif) { result = true; }
            if (IsDisplayPassFail) { result = true; }
            if (IsDisplaySpecGraph) { result = true; }
            if (IsDisplayDifGraph) { result = true; }
            if (IsDisplayPseudoColor) { result = true; }
            if (IsDisplayAssessments) { result = true; }
            return result;
        }

        /// <summary>
        /// 測定条件タブのプロパティに更新フラグをセットする
        /// </summary>
        /// <param name="dataModifies"></param>
        void ApplySettingModifies(CM700dConditionDataModifies dataModifies)
        {
            // Copies each condition's Modified flag into the matching dataModifies field.
            dataModifies.IsModifiedMode = SelectedSCIEIndex.Modified;
            dataModifies.IsModifiedMeasWaitTime = MeasWaitTime.Modified;
            dataModifies.IsModifiedMeasAutoAveTimes = MeasAutoAveTimes.Modified;
            dataModifies.IsModifiedMeasManualAveTimes = MeasManualAveTimes.Modified;
            dataModifies.IsModifiedObserver = SelectedObserverIndex.Modified;
            dataModifies.IsModifiedIlluminant1 = SelectedIlluminant1Index.Modified;
            dataModifies.IsModifiedIlluminant2 = SelectedIlluminant2Index.Modified;
            dataModifies.IsModifiedColorSpace = SelectedColorSpaceIndex.Modified;
            dataModifies.IsModifiedEquation = SelectedEquationIndex.Modified;
            dataModifies.IsModifiedDispCondColorIndex = SelectedDispCondColorIndexIndex.Modified;

            // All eight display-type flags receive the same value because only one shared flag is
            // kept. On the next load, IsDisplayTypeModified ORs them back into that one flag, so
            // the round trip keeps it unchanged.
            dataModifies.IsModifiedIsDisplayAbs = IsModifiedTitleDisplayType;
            dataModifies.IsModifiedIsDisplayDif = IsModifiedTitleDisplayType;
            dataModifies.IsModifiedIsDisplayAbsDif = IsModifiedTitleDisplayType;
            dataModifies.IsModifiedIsDisplayPassFail = IsModifiedTitleDisplayType;
            dataModifies.IsModifiedIsDisplaySpecGraph = IsModifiedTitleDisplayType;
            dataModifies.IsModifiedIsDisplayDifGraph = IsModifiedTitleDisplayType;
            dataModifies.IsModifiedIsDisplayPseudoColor = IsModifiedTitleDisplayType;
            dataModifies.IsModifiedIsDisplayAssessments = IsModifiedTitleDisplayType;
        }

        /// <summary>
        /// 表示項目の更新状態判定
        /// </summary>
        /// <param name="conditionDataModifies">更新状態</param>
        /// <returns>判定結果</returns>
        bool IsDisplayTypeModified(CM700dConditionDataModifies conditionDataModifies)
        {
            // True if any one of the eight stored flags is set; for example, only
            // IsModifiedIsDisplayPseudoColor set still gives true.
            if (conditionDataModifies.IsModifiedIsDisplayAbs ||
                conditionDataModifies.IsModifiedIsDisplayDif ||
                conditionDataModifies.IsModifiedIsDisplayAbsDif ||
                conditionDataModifies.IsModifiedIsDisplayPassFail ||
                conditionDataModifies.IsModifiedIsDisplaySpecGraph ||
                conditionDataModifies.IsModifiedIsDisplayDifGraph ||
                conditionDataModifies.IsModifiedIsDisplayPseudoColor ||
                conditionDataModifies.IsModifiedIsDisplayAssessments)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pairs a stored code with its display text. Because it is a struct, ElementAtOrDefault
        /// past a list's end yields an instance with both properties null rather than a null
        /// reference.
        /// </summary>
        public struct ComboBoxItem
        {
            public ComboBoxItem(string code)
            {
                ItemCode = code;
                // The display text is computed once, when the item is built, by passing the code
                // through ResourceConverter.LocalResourceConvert.
                DisplayText = ResourceConverter.LocalResourceConvert(code);
            }

            public string ItemCode { get; set; }
            public string DisplayText { get; set; }
        }
    }
}
