/*
 * Backs an editing screen for a list of user index entries, each made of a name, an index formula
 * and a set of classes split by thresholds. LoadUserIndexSettingsData builds one display row per
 * stored UserIndexTable, and each row parses its stored class formula, written as
 * CLASS(n-1,"name",threshold,...,"name"), into per-class rows; until that load runs,
 * UserEquationDataTable and the number list are null. The selected index is shared by the members:
 * changing it first validates the entry being left and refuses the change on failure.
 * ApplyUserIndexSettings turns the rows back into UserIndexTable records and modified flags and
 * writes them into the handler's settings data.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.ComponentModel;
using Control;
using Licensing = DradeVio.Hathor.Libs.Gui.Licensing;

namespace UI
{
    #region CM5スペック
    /// <summary>
    /// Rows in UserEquationDataTable and items in UserEquationNumTable are built in the same loop,
    /// so a combo box index is also a row index; the nested row class reads the private constants
    /// below directly.
    /// </summary>
    public class InstUserIndexSettingsViewModel_CM5 : INotifyPropertyChanged
    {
        #region Static Fields
        /// <summary>
        /// Used both as the width ConvertUserEquationTable pads each name to with spaces and,
        /// through NAME_INPUT_MAX_LENGTH, as the input limit exposed to the view.
        /// </summary>
        private const int MAX_LENGTH_USER_EQUATION_CLASS_NAME = 10;
        /// <summary>
        /// Upper bound on the digit count GetDigitCount reports for a threshold;
        /// ValidateUserClassThreshold rejects any threshold above it.
        /// </summary>
        private const int MAX_THRESHOLD_DIGIT_COUNT = 5;
        #endregion Static Fields

        #region Private Fields

        /// <summary>
        /// Source of the variable codes offered in the constructor and target of the data written
        /// by ApplyUserIndexSettings.
        /// </summary>
        private CM5InstrumentHandler _myHandler;
        /// <summary>
        /// Rebuilt by each load with one 1-based entry per user index row; null before the first
        /// load.
        /// </summary>
        private ObservableCollection<ComboBoxItem> userEquationNumTable;
        /// <summary>
        /// Index into both UserEquationDataTable and userEquationNumTable; validation and the
        /// UserEquationData property read the row through it.
        /// </summary>
        private int selectedUserEquationNumIndex;

        /// <summary>
        /// Maps each variable code usable in formulas to the resource ID of its display text;
        /// CreateUserEquationItemTable filters it by what the handler supports.
        /// </summary>
        private static IReadOnlyDictionary<string, string> _userEquationItemDispplayDictionary = new Dictionary<string, string>()
        {
            { "X", "ID_USER_INDEX_CM5_X" },
            { "Y", "ID_USER_INDEX_CM5_Y" },
            { "Z", "ID_USER_INDEX_CM5_Z" },
            { "L", "ID_USER_INDEX_CM5_L" },
            { "A", "ID_USER_INDEX_CM5_A" },
            { "B", "ID_USER_INDEX_CM5_B" },
            { "C", "ID_USER_INDEX_CM5_C" },
            { "H", "ID_USER_INDEX_CM5_H" },
            { "LH", "ID_USER_INDEX_CM5_LH" },
            { "AH", "ID_USER_INDEX_CM5_AH" },
            { "BH", "ID_USER_INDEX_CM5_BH" },
            { "XT", "ID_USER_INDEX_CM5_XT" },
            { "YT", "ID_USER_INDEX_CM5_YT" },
            { "ZT", "ID_USER_INDEX_CM5_ZT" },
            { "LT", "ID_USER_INDEX_CM5_LT" },
            { "AT", "ID_USER_INDEX_CM5_AT" },
            { "BT", "ID_USER_INDEX_CM5_BT" },
            { "CT", "ID_USER_INDEX_CM5_CT" },
            { "HT", "ID_USER_INDEX_CM5_HT" },
            { "LHT", "ID_USER_INDEX_CM5_LHT" },
            { "AHT", "ID_USER_INDEX_CM5_AHT" },
            { "BHT", "ID_USER_INDEX_CM5_BHT" },
        };

        #endregion Private Fields

        #region Constructors

        /// <summary>
        /// Only the variable list is built here; the data tables stay null until
        /// LoadUserIndexSettingsData is called.
        /// </summary>
        public InstUserIndexSettingsViewModel_CM5(CM5InstrumentHandler handler)
        {
            _myHandler = handler;

            UserEquationItemTable = new ObservableCollection<UserEquationItemForDisplay>();
            CreateUserEquationItemTable();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Replaces all row data with the given settings and resets the selection to the first row.
        /// </summary>
        public void LoadUserIndexSettingsData(CM5InstSettingsData settingData)
        {
            userEquationNumTable = new ObservableCollection<ComboBoxItem>();
            selectedUserEquationNumIndex = 0;
            UserEquationDataTable = new ObservableCollection<UserEquationTableForDisplay>();

            // num pairs each stored entry with the modified flags at the same position and also
            // gives the 1-based number for its combo box item.
            int num = 0;
            foreach (var data in settingData.UserIndexDataList)
            {
                var temp = new CM5ModifiedUserIndexData();
                // When the modified list is shorter than the data list, the entry falls back to a
                // freshly constructed flag set instead of indexing past the end.
                if (num < settingData.Modifies.IsModifiedUserIndexDataList.Count)
                {
                    temp = settingData.Modifies.IsModifiedUserIndexDataList[num];
                }

                // Name input is enabled for every loaded row.
                UserEquationDataTable.Add(new UserEquationTableForDisplay(data, true, temp));
                userEquationNumTable.Add(new ComboBoxItem(1 + num));
                num++;
            }

            // The field was already set to 0 above, so this assignment skips the setter body: no
            // validation runs and no change notification is raised.
            SelectedUserEquationNumIndex = 0;
        }

        /// <summary>
        /// Writes the edited rows into the handler's settings only when the license check passes;
        /// otherwise, or when a license exception is thrown, the handler's data is left as it was.
        /// </summary>
        public void ApplyUserIndexSettings()
        {
            try
            {
                if (Licensing.HathorLicenseService.GetInstance().CheckValidLicense())
                {
                    List<UserIndexTable> ueData;
                    IList<CM5ModifiedUserIndexData> modifiedData;
                    // Both outputs are built as new lists, and the assignments below replace the
                    // handler's previous lists with them.
                    ConvertUserEquationTable(UserEquationDataTable, out ueData, out modifiedData);
                    _myHandler.InstSettingsData.UserIndexDataList = ueData;
                    _myHandler.InstSettingsData.Modifies.IsModifiedUserIndexDataList = modifiedData;
                }
            }
            catch (Runtime.HathorlLicenseException)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// Assigns the selected row's name property to EditingUserEquationName and raises the
        /// notification by hand, since that auto-property does not raise one itself.
        /// </summary>
        public void SetEditingName()
        {
            EditingUserEquationName = UserEquationData.UserEquationName;
            OnPropertyChanged(nameof(EditingUserEquationName));
        }

        /// <summary>
        /// ユーザーインデックスの数式部分が変更されているか取得します
        /// </summary>
        /// <returns>変更されている:true、変更されていない:false</returns>
        public bool IsModified()
        {
            // Throws if called before a load, because the table is still null and Any needs a
            // source.
            return UserEquationDataTable.Any(x => x.IsModified());
        }

        #endregion Public Methods

        #region Privete Methods

        /// <summary>
        /// Keeps only entries whose code the handler's table contains, so the list of usable
        /// variables follows the handler.
        /// </summary>
        private void CreateUserEquationItemTable()
        {
            foreach (KeyValuePair<string, string> kvPair in _userEquationItemDispplayDictionary)
            {
                if (_myHandler.UserEquationItemTable.Contains(kvPair.Key))
                {
                    // Add
                    UserEquationItemTable.Add(new UserEquationItemForDisplay(kvPair.Key, kvPair.Value));
                }
            }
        }

        /// <summary>
        /// Converts display rows back to storage form: row numbers start at 1, names are padded,
        /// decimal separators are switched to invariant, and one modified-flag record is produced
        /// per row in the same order.
        /// </summary>
        public void ConvertUserEquationTable(ObservableCollection<UserEquationTableForDisplay> table, out List<UserIndexTable> ueData, out IList<CM5ModifiedUserIndexData> modifiedData)
        {
            ueData = new List<UserIndexTable>();
            modifiedData = new List<CM5ModifiedUserIndexData>();

            int num = 1;
            foreach (var data in table)
            {
                // The enable flag is taken from the unpadded name, so an empty name yields false
                // even though the stored name becomes ten spaces.
                bool isEnableName = !String.IsNullOrEmpty(data.UserEquationName.Value);
                // PadRight only widens: "ABC" becomes "ABC" followed by seven spaces, and a name
                // of ten or more characters is left unchanged.
                string name = data.UserEquationName.Value.PadRight(MAX_LENGTH_USER_EQUATION_CLASS_NAME, ' ');

                // An empty string here means the row has zero classes; its formula enable flag is
                // then false.
                string formula = data.CreateUserClassFormula();
                bool isEnableFormula = !String.IsNullOrEmpty(formula);
                ueData.Add(new UserIndexTable(
                    num,
                    name,
                    NumericUtil.RepacleCurrentCultureToInvariantSeparator(data.UserIndexFormula.Value),
                    formula,
                    isEnableName,
                    isEnableFormula));

                // Flags are taken in UserClassTable order, which is the order AnalysisUserClass
                // later uses when it looks them up by Num minus one.
                var isModifieUserClassTable = data.UserClassTable.Select(d => d.IsModified).ToList();
                modifiedData.Add(new CM5ModifiedUserIndexData(
                    data.UserEquationName.Modified,
                    data.UserIndexFormula.Modified,
                    data.UserClassNum.Modified,
                    isModifieUserClassTable));

                num++;
            }
        }

        #endregion Privete Methods

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion INotifyPropertyChanged

        #region Properties

        /// <summary>
        /// ユーザ式クラス一式
        /// </summary>
        public ObservableCollection<ComboBoxItem> UserEquationNumTable => userEquationNumTable;

        /// <summary>
        /// ユーザインデックス式No
        /// </summary>
        public int SelectedUserEquationNumIndex
        {
            get => selectedUserEquationNumIndex;
            set
            {
                // Assigning the current index does nothing, including no validation.
                if (selectedUserEquationNumIndex != value)
                {
                    List<string> errorMessageList = null;
                    try
                    {
                        // Validation applies to the row being left, because the field still holds
                        // the old index; false selects the non-tab message IDs.
                        ValidateUserEquation(ref errorMessageList, false);
                        // Reached only when validation did not throw, so a failing row keeps the
                        // selection where it was.
                        selectedUserEquationNumIndex = value;
                        OnPropertyChanged(nameof(SelectedUserEquationNumIndex));
                    }
                    catch (Exception)
                    {
                        // Every exception is swallowed here; a dialog appears only when validation
                        // recorded a message, and only the first message is shown.
                        if (errorMessageList != null && errorMessageList.Count > 0)
                        {
                            ShowWarningDialog(errorMessageList[0], "ID_ERROR");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 編集中のユーザーインデックスのテーブルデータ
        /// </summary>
        public UserEquationTableForDisplay UserEquationData
        {
            get
            {
                // An out-of-range index yields a new empty row rather than an exception; the
                // parameterless constructor leaves that row's properties unset.
                if (selectedUserEquationNumIndex < 0 || selectedUserEquationNumIndex >= UserEquationDataTable.Count)
                {
                    return new UserEquationTableForDisplay();
                }

                return UserEquationDataTable[selectedUserEquationNumIndex];
            }
            // Replaces the row at the selected index; being private, only this class can swap
            // rows.
            private set
            {
                UserEquationDataTable[selectedUserEquationNumIndex] = value;
                OnPropertyChanged(nameof(UserEquationData));
            }
        }

        /// <summary>
        /// ユーザ式クラス名（ユーザ式名）
        /// </summary>
        public ApplicableProperty<string> EditingUserEquationName { get; set; }

        /// <summary>
        /// ユーザ式上下判定閾値（クラス名）
        /// </summary>
        public ApplicableProperty<string> EditingUserClassName { get; set; }

        /// <summary>
        /// ユーザ式クラス名文字数上限
        /// </summary>
        public int NAME_INPUT_MAX_LENGTH => MAX_LENGTH_USER_EQUATION_CLASS_NAME;

        /// <summary>
        /// ユーザインデックス式の情報一覧
        /// </summary>
        public ObservableCollection<UserEquationTableForDisplay> UserEquationDataTable { get; private set; }

        /// <summary>
        /// ユーザインデックス式、ユーザ式クラスの判定式で使用可能な変数一覧
        /// </summary>
        public ObservableCollection<UserEquationItemForDisplay> UserEquationItemTable { get; }

        #endregion Properties

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Public Methods

        /// <summary>
        /// ユーザーインデックスまたは、ユーザー分類の値が異常かどうか確認します
        /// 異常の場合、エラー要因文をリストに追加して例外を送出します
        /// </summary>
        /// <param name="isErrorMessageTab">エラー要因文の種類true:通常 false:タブ用</param>
        public void ValidateUserEquation(ref List<string> errorMessageList, bool isErrorMessageTab = true)
        {
            // Steps run in a fixed order, and the first failing step adds its message ID to
            // errorMessageList (creating it if null) and throws an Exception with the same ID;
            // because the list is passed by ref, the caller still sees it after the throw. An
            // unmodified row passes with no checks.
            if (!UserEquationDataTable[selectedUserEquationNumIndex].IsModified())
            {
                return;
            }

            // A row whose name, formula and class formula are all empty also passes, so clearing
            // an entry is accepted.
            if (IsAllUserEquationDataBlank())
            {
                return;
            }

            // Class count and threshold layout are checked locally before anything is passed to
            // the validator.
            if (!UserEquationDataTable[SelectedUserEquationNumIndex].ValidateUserClassThreshold())
            {
                if (errorMessageList == null)
                {
                    errorMessageList = new List<string>();
                }

                errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
                throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
            }

            var validator = new CM5UserIndexValidator();
            // The record carries the zero-based index, the raw name, the formula with
            // current-culture separators and the rebuilt class formula.
            var data = CreateUserEquationInfo();

            string ueFormat;
            string newCmClassMsg;

            string uiName = data.UserIndexName;
            // The name is passed by ref from a local copy, so any change the validator makes to it
            // is not kept.
            if (!validator.ValidateUserIndexName(ref uiName))
            {
                if (errorMessageList == null)
                {
                    errorMessageList = new List<string>();
                }

                errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_INDEX_NAME_FORMAT_TAB" : "ID_ERROR_USER_INDEX_NAME_FORMAT");
                throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_INDEX_NAME_FORMAT_TAB" : "ID_ERROR_USER_INDEX_NAME_FORMAT");
            }

            // On success the validator's output replaces the row's formula text; this write
            // happens before the class check, so it stays even if that later check throws.
            if (validator.ValidateUserIndexFormula(ref data, out ueFormat, false))
            {
                UserEquationDataTable[SelectedUserEquationNumIndex].UserIndexFormula.Value
                    = ueFormat;
            }
            else
            {
                if (errorMessageList == null)
                {
                    errorMessageList = new List<string>();
                }

                errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_INDEX_FORMULA_FORMAT_TAB" : "ID_ERROR_USER_INDEX_FORMULA_FORMAT");
                throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_INDEX_FORMULA_FORMAT_TAB" : "ID_ERROR_USER_INDEX_FORMULA_FORMAT");
            }

            // The message produced by the class check is not used; only the fixed message ID is
            // reported.
            if (!validator.ValidateUserClass(ref data, out newCmClassMsg))
            {
                if (errorMessageList == null)
                {
                    errorMessageList = new List<string>();
                }

                errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
                throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
            }
        }
        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Unlike ConvertUserEquationTable, the number here is the zero-based row index, the
        /// formula keeps current-culture separators, and the formula enable flag is always true.
        /// </summary>
        private UserIndexTable CreateUserEquationInfo()
        {
            return new UserIndexTable(
                SelectedUserEquationNumIndex,
                UserEquationDataTable[SelectedUserEquationNumIndex].UserEquationName.Value,
                UserEquationDataTable[SelectedUserEquationNumIndex].UserIndexFormula.Value,
                UserEquationDataTable[SelectedUserEquationNumIndex].CreateUserClassFormula(),
                !String.IsNullOrEmpty(UserEquationDataTable[SelectedUserEquationNumIndex].UserEquationName.Value),
                true);
        }

        /// <summary>
        /// CreateUserClassFormula returns empty only when the class count is zero, so a row is
        /// blank only with no name, no formula and no classes.
        /// </summary>
        private bool IsAllUserEquationDataBlank()
        {
            return (String.IsNullOrEmpty(UserEquationDataTable[SelectedUserEquationNumIndex].UserEquationName.Value) &&
                    String.IsNullOrEmpty(UserEquationDataTable[SelectedUserEquationNumIndex].UserIndexFormula.Value) &&
                    String.IsNullOrEmpty(UserEquationDataTable[SelectedUserEquationNumIndex].CreateUserClassFormula()));
        }

        /// <summary>
        /// Shows a modal error window owned by the main window, unless the application property
        /// APP_CLOSING is set to true, in which case nothing is shown.
        /// </summary>
        private void ShowWarningDialog(string message, string title)
        {
            if (System.Windows.Application.Current.Properties["APP_CLOSING"] != null && (bool)System.Windows.Application.Current.Properties["APP_CLOSING"]) return;
            ErrorWindowView warningDialog = new ErrorWindowView(message, title);
            warningDialog.Owner = System.Windows.Application.Current.MainWindow;
            warningDialog.ShowDialog();
        }

        #endregion Private Methods

        /// <summary>
        /// Combo box entry for one user index row; its text is the localized label resource
        /// followed by the 1-based number, so the third row shows the label plus "3".
        /// </summary>
        public struct ComboBoxItem
        {
            public ComboBoxItem(int num)
            {
                Num = num;
                DisplayText = UI.ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_LIST_NO") + Num.ToString();
            }

            public int Num { get; set; }

            public string DisplayText { get; set; }
        }

        #region データテーブル用クラス

        /// <summary>
        /// One user index entry: name and formula as tracked properties, the class count, and the
        /// per-class rows parsed from the stored class formula.
        /// </summary>
        public class UserEquationTableForDisplay : INotifyPropertyChanged
        {
            #region Private

            /// <summary>
            /// Ordered from the lowest class (Num 1, no threshold input) up to the highest (Num
            /// equal to the class count); filled only by AnalysisUserClass.
            /// </summary>
            private ObservableCollection<UserClassTableForDisplay> userClassTable;

            #endregion
            #region Constructors

            public UserEquationTableForDisplay()
            {
            }

            /// <summary>
            /// Stored formulas use invariant separators; they are converted to the current culture
            /// for editing and converted back in ConvertUserEquationTable.
            /// </summary>
            public UserEquationTableForDisplay(
                UserIndexTable data,
                bool isEnableName,
                CM5ModifiedUserIndexData userEquationModified)
            {
                IsEnableName = isEnableName;
                UserEquationName = new ApplicableProperty<string>(data.UserIndexName, userEquationModified.IsModifiedUserEquationName);
                UserIndexFormula = new ApplicableProperty<string>(NumericUtil.RepacleInvariantToCurrentCultureSeparator(data.UserIndexDifinitionFormula), userEquationModified.IsModifiedUserIndexFormula);
                SaveDeletedUserClassTable = new List<UserClassDataCM5>();

                var refUserClassFormula = data.UserClassDifinitionFormula;
                AnalysisUserClass(refUserClassFormula, userEquationModified.IsModifieUserClassNum, userEquationModified.IsModifieUserClassTable);
            }

            #endregion Constructors

            #region Properties

            /// <summary>
            /// ユーザー式クラス名
            /// </summary>
            public ApplicableProperty<string> UserEquationName { get; set; }

            /// <summary>
            /// ユーザインデックス式
            /// </summary>
            public ApplicableProperty<string> UserIndexFormula { get; set; }

            /// <summary>
            /// ユーザ式分類数
            /// </summary>
            public ApplicableProperty<int> UserClassNum { get; set; }
            public ObservableCollection<UserClassTableForDisplay> UserClassTable => userClassTable;

            /// <summary>
            /// 表示文字列
            /// </summary>
            public string DisplayText { get; set; }

            /// <summary>
            /// 項目コード
            /// </summary>
            public string ItemCode { get; set; }

            /// <summary>
            /// ユーザ式クラス名（ユーザ式名）の入力が有効か
            /// </summary>
            public bool IsEnableName { get; set; }

            /// <summary>
            /// 削除されたUserClassDataCM5リストを保持しておく
            /// </summary>
            public IList<UserClassDataCM5> SaveDeletedUserClassTable { get; private set; }

            #endregion Properties

            #region Public Methods

            // ユーザ式上下判定閾値のバリデーション
            public bool ValidateUserClassThreshold()
            {
                // A count that does not match the rows fails at once, such as the count of 1 with
                // no rows left when the digits after CLASS( cannot be parsed.
                if (UserClassTable.Count != UserClassNum.Value)
                {
                    return false;
                }

                if (UserClassNum.Value == 0)
                {
                    // 閾値なしの場合は、正常終了
                    return true;
                }

                // Only the first character of the culture's separator is used for splitting;
                // double.TryParse below also reads in the current culture, matching how thresholds
                // are held for editing.
                char decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]; // 小数点
                string greaterThreshold = string.Empty; // 大閾値
                double dGreaterThreshold = 0;           // 大閾値（double）
                bool isError = false;                   // エラー
                // Rows are walked from the lowest class upward, and each visible threshold must be
                // present, parse as a number, have at most five digits as counted by
                // GetDigitCount, and be strictly greater than the previous visible one; 10 then 50
                // passes, while 10 then 10 or 10 then 5 fails. The first failure stops the loop.
                for (var i = 0; i < UserClassTable.Count; i++)
                {
                    // The lowest row has no threshold input and is skipped.
                    if (UserClassTable[i].IsVisibleThreshold == Visibility.Collapsed)
                    {
                        continue;
                    }

                    // 必須チェック
                    if (string.IsNullOrEmpty(UserClassTable[i].Threshold.Value))
                    {
                        isError = true;
                        break;
                    }

                    // 小数点の数値チェック＋文字数チェック
                    double dCmpThreshold = 0;
                    if (!double.TryParse(UserClassTable[i].Threshold.Value, out dCmpThreshold))
                    {
                        isError = true;
                        break;
                    }

                    int digitCount;
                    GetDigitCount(UserClassTable[i].Threshold.Value, decimalSeparator, out digitCount);
                    if (digitCount > MAX_THRESHOLD_DIGIT_COUNT)
                    {
                        isError = true;
                        break;
                    }

                    // 小さい閾値と大きい閾値に数値が反転していないかどうかの判定
                    if (!string.IsNullOrEmpty(greaterThreshold) && dCmpThreshold <= dGreaterThreshold)
                    {
                        isError = true;
                        break;
                    }

                    // The string only marks that a previous threshold exists; the comparison above
                    // uses the parsed value.
                    greaterThreshold = UserClassTable[i].Threshold.Value;
                    dGreaterThreshold = dCmpThreshold;
                }

                return !isError;
            }

            /// <summary>
            /// Builds the storage text by walking rows from highest to lowest: with comments Low,
            /// Mid, High and thresholds 10 (Num 2) and 50 (Num 3), the result is
            /// CLASS(2,"High",50,"Mid",10,"Low"). The lowest row contributes only its comment.
            /// </summary>
            public string CreateUserClassFormula()
            {
                if (UserClassNum.Value == 0)
                {
                    return string.Empty;
                }

                // The header is one less than the class count, matching the + 1 AnalysisUserClass
                // adds when reading it.
                string userClassFormula = $"CLASS({UserClassNum.Value - 1},";
                for (var i = UserClassTable.Count - 1; i >= 0; i--)
                {
                    userClassFormula += $"\"{UserClassTable[i].Comment.Value}\"";
                    if (i != 0)
                    {
                        // Thresholds are converted to invariant form so the stored text does not
                        // depend on the editing culture.
                        userClassFormula += $",{ NumericUtil.ConvertCurrentCultureToInvariantNumericalString(UserClassTable[i].Threshold.Value) },";
                    }
                }

                userClassFormula += ")";
                return userClassFormula;
            }

            /// <summary>
            /// True when the name, formula or class count property reports a change, or when any
            /// class row is flagged.
            /// </summary>
            public bool IsModified()
            {
                return UserEquationName.Modified ||
                    UserIndexFormula.Modified ||
                    UserClassNum.Modified ||
                    IsModifieUserClassTableData();
            }

            private bool IsModifieUserClassTableData()
            {
                return UserClassTable.Any(x => x.IsModified);
            }
            #endregion Public Methods

            #region Private Methods

            /// <summary>
            /// 小数点の前、小数点の後の有効桁数をそれぞれ取得します
            /// </summary>
            /// <param name="value">小数点が含まれた数値</param>
            /// <param name="decimalSeparator">カルチャ依存の小数点</param>
            /// <param name="digitCount">小数点の前後の合計桁数</param>
            private void GetDigitCount(string value, char decimalSeparator, out int digitCount)
            {
                // The integer part adds one when it holds any character other than '0' or '-'; the
                // fraction part counts from its first nonzero digit to its end, trailing zeros
                // included. "0.0120" gives 0 + 3 = 3, and "12.5" gives 1 + 1 = 2.
                digitCount = 0;

                // Text after a second separator lands in values[2] and is not counted.
                string[] values = value.Split(decimalSeparator);

                // 小数点前
                if (values.Length > 0 && !string.IsNullOrEmpty(values[0]))
                {
                    foreach (var ch in values[0])
                    {
                        if (ch != '0' && ch != '-')
                        {
                            digitCount = digitCount + 1;
                            break;
                        }
                    }
                }

                // 小数点後
                if (values.Length > 1 && !string.IsNullOrEmpty(values[1]))
                {
                    // Zeros before the first nonzero fraction digit are skipped; once a nonzero
                    // digit is seen, every later zero counts.
                    bool isNotOtherThanZero = false;
                    foreach (var ch in values[1])
                    {
                        if (ch != '0')
                        {
                            digitCount = digitCount + 1;

                            if (!isNotOtherThanZero)
                            {
                                isNotOtherThanZero = true;
                            }
                        }
                        else
                        {
                            if (isNotOtherThanZero)
                            {
                                digitCount = digitCount + 1;
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// The loop below reads one ,"name",threshold group per class from highest to lowest,
            /// then the final ,"name" for the lowest class, and the rows are reversed into
            /// UserClassTable. Layout errors after the header leave the count at 0 and no rows.
            /// </summary>
            private void AnalysisUserClass(in string userClassFormula, bool isModifieUserClassNum, IList<bool> isModifieUserClassTable)
            {
                userClassTable = new ObservableCollection<UserClassTableForDisplay>();

                // Empty or null text means no classes; the class-count flag still comes from the
                // stored modified data.
                if (string.IsNullOrEmpty(userClassFormula))
                {
                    UserClassNum = new ApplicableProperty<int>(0, isModifieUserClassNum);
                    return;
                }

                var userClassChars = userClassFormula.ToCharArray();

                // Index 6 assumes the text starts with the six characters CLASS(; the prefix
                // itself is not compared.
                int i = 6; // CLASS(の後のインデックスから始める。

                // 分類数取得
                string strUserClassNum = string.Empty;
                for (; i < userClassChars.Count(); i++)
                {
                    char ch = userClassChars.ElementAtOrDefault(i);
                    if (!char.IsDigit(ch))
                    {
                        // 数値以外なら分類数のエリアではなくなったので抜ける
                        break;
                    }

                    strUserClassNum += ch.ToString();
                }

                int intUserClassNum;
                // No digits after the prefix leave intUserClassNum at 0, so the count becomes 1,
                // is marked modified, and no rows are built; ValidateUserClassThreshold then fails
                // on the count mismatch.
                if (!int.TryParse(strUserClassNum, out intUserClassNum))
                {
                    UserClassNum = new ApplicableProperty<int>(intUserClassNum + 1, true);
                    return;
                }

                // The header holds the count minus one; CLASS(2,... gives a count of 3.
                UserClassNum = new ApplicableProperty<int>(intUserClassNum + 1, isModifieUserClassNum);

                // length gives each parsed row its Num, counting down from the class count, and
                // also selects the row's modified flag at length - 1.
                int length = UserClassNum.Value;

                int substringStartIdx = i;
                int smallThreshold = 0;
                bool error = false;
                string greaterThreshold = string.Empty;
                ObservableCollection<UserClassTableForDisplay> displayCmClassTable = new ObservableCollection<UserClassTableForDisplay>();
                // Runs intUserClassNum times for the rows that have thresholds; as a do-while it
                // runs at least once even for a header of 0. For CLASS(2,"High",50,"Mid",10,"Low")
                // the first pass reads High with 50 as Num 3, the second reads Mid with 10 as Num
                // 2, and the loop stops when smallThreshold reaches 2.
                do
                {
                    if ((substringStartIdx >= userClassChars.Count()) ||
                         (!userClassChars.ElementAtOrDefault(substringStartIdx).Equals(',')))
                    {
                        error = true;
                        break;
                    }

                    substringStartIdx++;
                    if ((substringStartIdx >= userClassChars.Count()) ||
                        (!userClassChars.ElementAtOrDefault(substringStartIdx).Equals('"')))
                    {
                        error = true;
                        break;
                    }

                    // Characters are collected up to the closing quote; that quote is skipped just
                    // after the loop.
                    substringStartIdx++;
                    string className = string.Empty;
                    int i2 = 0;
                    for (; i2 < userClassChars.Count(); i2++)
                    {
                        char ch = userClassChars.ElementAtOrDefault(substringStartIdx);
                        if (ch.Equals('"'))
                        {
                            // 文字列終端
                            break;
                        }

                        className += ch.ToString();
                        substringStartIdx++;
                    }

                    substringStartIdx++; // "の分インクリメント
                    if ((substringStartIdx >= userClassChars.Count()) ||
                         (!userClassChars.ElementAtOrDefault(substringStartIdx).Equals(',')))
                    {
                        error = true;
                        break;
                    }

                    substringStartIdx++;

                    // 上下判定閾値
                    string threshold = string.Empty;
                    // The threshold is the run of digits, '.', '+' and '-' that follows; reaching
                    // the end of the text here is an error because a name must still follow.
                    int idx = 0;
                    for (; idx < userClassChars.Count(); idx++)
                    {
                        if (substringStartIdx >= userClassChars.Count())
                        {
                            error = true;
                            break;
                        }

                        char ch = userClassChars.ElementAtOrDefault(substringStartIdx);
                        if ((!char.IsDigit(ch)) &&
                             (!ch.Equals('.')) &&
                             (!ch.Equals('+')) &&
                             (!ch.Equals('-')))
                        {
                            break;
                        }

                        threshold += ch.ToString();
                        substringStartIdx++;
                    }

                    // idx counts the characters read, so a threshold run longer than 20 characters
                    // is rejected.
                    if (idx > 20)
                    {
                        error = true;
                        break;
                    }

                    // The first, highest row gets only the less-than and UIV resources; each later
                    // row also gets the greater-than resource and the threshold of the row parsed
                    // before it, shown in current-culture form.
                    string uiv = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV");     // ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN + "" + ID_STCONFIG_USERCLASSLIST_UIV

                    if (smallThreshold == 0)
                    {
                        displayCmClassTable.Add(new UserClassTableForDisplay(length, threshold, className, uiv, isModifieUserClassTable[length - 1], true, OnThresholdChangedAction));
                    }
                    else
                    {
                        uiv += " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") + " " + NumericUtil.ConvertInvariantToCurrentCultureNumericalString(greaterThreshold);          // ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN
                        displayCmClassTable.Add(new UserClassTableForDisplay(length, threshold, className, uiv, isModifieUserClassTable[length - 1], true, OnThresholdChangedAction));
                    }

                    // Carries over to the next group: the next Num, the pass count and the
                    // threshold that bounds the next row.
                    length--;
                    smallThreshold++;
                    greaterThreshold = threshold;
                }
                while (smallThreshold < intUserClassNum);

                // On an error the rows built so far are dropped, since they exist only in
                // displayCmClassTable.
                if (error)
                {
                    UserClassNum.Value = 0;
                    return;
                }

                // After the threshold groups, the text must continue with a comma, then a quote,
                // then the lowest class name.
                if ((substringStartIdx >= userClassChars.Count()) || (!userClassChars.ElementAtOrDefault(substringStartIdx).Equals(',')))
                {
                    UserClassNum.Value = 0;
                    return;
                }

                substringStartIdx++;
                if ((substringStartIdx >= userClassChars.Count()) || (!userClassChars.ElementAtOrDefault(substringStartIdx).Equals('"')))
                {
                    UserClassNum.Value = 0;
                    return;
                }

                substringStartIdx++;

                // 分類名
                string className2 = string.Empty;
                int j = 0;
                for (; j < userClassChars.Count(); j++)
                {
                    if (substringStartIdx >= userClassChars.Count())
                    {
                        error = true;
                        break;
                    }

                    char ch = userClassChars.ElementAtOrDefault(substringStartIdx);
                    if (ch.Equals('"'))
                    {
                        break;
                    }

                    className2 += ch.ToString();
                    substringStartIdx++;
                }

                if (error)
                {
                    UserClassNum.Value = 0;
                    return;
                }

                // The lowest row's range text uses the threshold of the last group read, 10 in the
                // trace above.
                string uiv2 = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") + " " + NumericUtil.ConvertInvariantToCurrentCultureNumericalString(greaterThreshold);    // ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN + "" + ID_STCONFIG_USERCLASSLIST_UIV + "" + ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN つまり、"< user class value > <大閾値数値>"

                // length has counted down to 1 here, so this row is Num 1 with an empty threshold
                // whose input is collapsed.
                displayCmClassTable.Add(new UserClassTableForDisplay(length, string.Empty, className2, uiv2, isModifieUserClassTable[length - 1], false, OnThresholdChangedAction));

                // Reversal puts Num 1 first, so a row's UserClassTable index is Num - 1, which
                // OnThresholdChangedAction relies on.
                for (var idxRev = displayCmClassTable.Count - 1; idxRev >= 0; idxRev--)
                {
                    UserClassTable.Add(displayCmClassTable[idxRev]);
                }
            }

            #endregion Private Methods
            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion INotifyPropertyChanged
            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }

            /// <summary>
            /// Called when a row's threshold changes, with that row's Num; it rewrites the range
            /// text of the row one class below, at index Num - 2. Editing the threshold of Num 2
            /// (index 1) updates the row at index 0. The new value is shown as typed.
            /// </summary>
            public void OnThresholdChangedAction(object sender, PropertyChangedEventArgs e, int changedNum)
            {
                var thresholdVal = sender as ApplicableProperty<string>;
                if (thresholdVal == null)
                {
                    DradeVio.Hathor.Libs.Infrastructure.HathorAssert.Assert2(false, "threshold value is null");
                }

                string uiv = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " +
                    ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV") + " " +
                    ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") + " " + thresholdVal.Value;

                UserClassTable[changedNum - 2].UIV = uiv;
            }
        }

        #endregion
        #region UserEquationItemForDisplay構造体

        /// <summary>
        /// Pairs a variable code with its localized display text looked up from the resource ID.
        /// </summary>
        public struct UserEquationItemForDisplay
        {
            public UserEquationItemForDisplay(string code, string displayItemCode)
            {
                UserEquationItemCode = code;
                DisplayText = UI.ResourceConverter.LocalResourceConvert(displayItemCode);
            }

            public string UserEquationItemCode { get; set; }

            public string DisplayText { get; set; }
        }

        #endregion
        #region ユーザインデックス表用クラス

        /// <summary>
        /// One class row: threshold and comment edits feed a sticky modified flag, and threshold
        /// edits also notify the owning entry through the supplied callback.
        /// </summary>
        public class UserClassTableForDisplay : INotifyPropertyChanged
        {
            #region private

            private bool isModified;
            private int num;
            private string userIndexValueExplanation;
            /// <summary>
            /// Kept in a field so the same delegate can be removed in the finalizer.
            /// </summary>
            private PropertyChangedEventHandler _thresholdPropertyChangedEventHandler;

            #endregion private

            #region INotifyPropertyChanged

            public event PropertyChangedEventHandler PropertyChanged;

            #endregion INotifyPropertyChanged
            #region 

            public UserClassTableForDisplay()
            {
            }

            public UserClassTableForDisplay(int num, string threshold, string comment, string uiv, bool isModified, bool isVisibleThreshold, Action<object, PropertyChangedEventArgs, int> onChangedAction)
            {
                Num = num;
                // The incoming threshold is in invariant form and is converted to the current
                // culture for display and validation.
                Threshold = new ApplicableProperty<string>(NumericUtil.ConvertInvariantToCurrentCultureNumericalString(threshold));
                Comment = new ApplicableProperty<string>(comment);
                UIV = uiv;
                IsVisibleThreshold = isVisibleThreshold ? Visibility.Visible : Visibility.Collapsed;

                // Num is read when the event fires, so the callback gets the row's number at that
                // time.
                _thresholdPropertyChangedEventHandler = (object s, PropertyChangedEventArgs e) =>
                {
                    UpdateModified();
                    onChangedAction.Invoke(s, e, Num);
                };

                Threshold.PropertyChanged += _thresholdPropertyChangedEventHandler;
                Comment.PropertyChanged += Comment_PropertyChanged;

                // The initial flag comes from the stored modified data; later edits can only set
                // it, through UpdateModified.
                this.isModified = isModified;
            }

            /// <summary>
            /// Detaches the handlers from the threshold and comment properties when the row is
            /// finalized.
            /// </summary>
            ~UserClassTableForDisplay()
            {
                Threshold.PropertyChanged -= _thresholdPropertyChangedEventHandler;
                Comment.PropertyChanged -= Comment_PropertyChanged;
            }

            #endregion 

            #region Properties
            public int Num
            {
                get { return num; }
                set { num = value; }
            }

            /// <summary>
            /// ユーザ式上下判定閾値
            /// </summary>
            public ApplicableProperty<string> Threshold { get; set; }

            /// <summary>
            /// ユーザ式上下判定クラス名
            /// </summary>
            public ApplicableProperty<string> Comment { get; set; }

            /// <summary>
            /// ユーザインデックス値の範囲説明
            /// </summary>
            public string UIV
            {
                // The setter raises a notification so range text rewritten by
                // OnThresholdChangedAction reaches the view.
                get { return userIndexValueExplanation; }
                set
                {
                    userIndexValueExplanation = value;
                    OnPropertyChanged(nameof(UIV));
                }
            }

            /// <summary>
            /// ユーザ式上下判定閾値入力欄の表示フラグ（大閾値には入力しないのでフラグで
            /// </summary>
            public Visibility IsVisibleThreshold { get; private set; }

            /// <summary>
            /// The setter raises the notification on every assignment, even when the value does not
            /// change.
            /// </summary>
            public bool IsModified
            {
                get
                {
                    return this.isModified;
                }

                set
                {
                    this.isModified = value;
                    this.OnPropertyChanged(nameof(this.IsModified));
                }
            }
            #endregion Properties

            private void Comment_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                UpdateModified();
            }

            private void UpdateModified()
            {
                // The current flag is ORed in, so once true it stays true even if both properties
                // later report no change.
                IsModified = IsModified || Threshold.Modified || Comment.Modified;
            }

            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
        #endregion ユーザインデックス表用クラス
    }
    #endregion CM5スペック
}
