/*
 * Backs a settings tab for user-defined equations. Each row holds an equation name, a formula, a
 * class name and a list of class rows with thresholds and comments, and a combo box picks the row
 * being edited. The constructor builds the list of equation items the instrument supports.
 * LoadUserIndexSettingsData then turns the stored UserEquationInfo list and its modified flags
 * into display rows, parsing each class string into class rows. Switching rows validates the row
 * being left and keeps the old selection with a warning dialog on failure; ApplyUserIndexSettings
 * rebuilds the class strings and writes both lists back to the handler's settings data.
 */
using Control;
using DradeVio.Hathor.Libs.Infrastructure;
using DradeVio.Hathor.Libs.Gui.Licensing;
using Runtime;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace UI
{
    /// <summary>
    /// InstUserIndexSettingsViewModel
    /// </summary>
    public class InstUserIndexSettingsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Limit for the name inputs, handed to the view through NAME_INPUT_MAX_LENGTH; nothing in
        /// this class compares a name against it.
        /// </summary>
        private const int MAX_LENGTH_USER_EQUATION_CLASS_NAME = 4;
        /// <summary>
        /// Upper bound for the count GetDigitCount returns for a threshold; a larger count fails
        /// ValidateUserClassThreshold. For example "0.12345" counts 5 and passes, while "1.23456"
        /// counts 6 and fails.
        /// </summary>
        private const int MAX_THRESHOLD_DIGIT_COUNT = 5;

        /// <summary>
        /// Supplies the capability lists that decide which equation items are offered and whether
        /// name inputs are enabled, and the settings object that ApplyUserIndexSettings overwrites.
        /// </summary>
        private readonly Control.InstrumentHandler myHandler;
        /// <summary>
        /// Row selector entries, one per row of UserEquationDataTable in the same order; a new
        /// collection is made on every load.
        /// </summary>
        private ObservableCollection<ComboBoxItem> userEquationNumTable;
        /// <summary>
        /// Index into UserEquationDataTable of the row being edited; written directly only on load,
        /// otherwise through SelectedUserEquationNumIndex so the row being left is validated first.
        /// </summary>
        private int selectedUserEquationNumIndex;

        /// <summary>
        /// Maps each formula item code to the resource id of its display text. Only codes that also
        /// appear in the instrument's capability item table become entries of
        /// UserEquationItemTable.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, string> _userEquationItemDispplayDictionary = new Dictionary<string, string>
        {
            { "[L]", "ID_USER_INDEX_LST" },
            { "[A]", "ID_USER_INDEX_SAST" },
            { "[B]","ID_USER_INDEX_SBST" },
            { "[DL]", "ID_USER_INDEX_DLST" },
            { "[DA]", "ID_USER_INDEX_DSAST" },
            { "[DB]", "ID_USER_INDEX_DSBST" },
            { "[C]", "ID_USER_INDEX_CST" },
            { "[H]", "ID_USER_INDEX_SH" },
            { "[DC]", "ID_USER_INDEX_DCST" },
            { "[DH]", "ID_USER_INDEX_DHST" },
            { "[HL]", "ID_USER_INDEX_L" },
            { "[HA]", "ID_USER_INDEX_SA" },
            { "[HB]", "ID_USER_INDEX_SB" },
            { "[DHL]", "ID_USER_INDEX_DL" },
            { "[DHA]", "ID_USER_INDEX_DSA" },
            { "[DHB]", "ID_USER_INDEX_DSB" },
            { "[X]", "ID_USER_INDEX_X" },
            { "[Y]", "ID_USER_INDEX_Y" },
            { "[Z]", "ID_USER_INDEX_Z" },
            { "[DX]", "ID_USER_INDEX_DX" },
            { "[DY]", "ID_USER_INDEX_DY" },
            { "[DZ]", "ID_USER_INDEX_DZ" },
            { "[SX]", "ID_USER_INDEX_SX" },
            { "[SY]", "ID_USER_INDEX_SY" },
            { "[DSX]", "ID_USER_INDEX_DSX" },
            { "[DSY]", "ID_USER_INDEX_DSY" },
            { "[DE]", "ID_USER_INDEX_DESTSASB" },
            { "[CMC]", "ID_USER_INDEX_CMC" },
            { "[DE94]", "ID_USER_INDEX_DEST94" },
            { "[DE00]", "ID_USER_INDEX_DE00" },
            { "[DEH]", "ID_USER_INDEX_DEHUN" },
            { "[MI]", "ID_USER_INDEX_MI" },
            { "[GU]", "ID_USER_INDEX_GU" },
            { "[DGU]","ID_USER_INDEX_DGU" },
            { "[WIE]", "ID_USER_INDEX_WIE" },
            { "[DWIE]", "ID_USER_INDEX_DWIE" },
            { "[WIC]", "ID_USER_INDEX_WIC" },
            { "[DWIC]", "ID_USER_INDEX_DWIC" },
            { "[TINT]", "ID_USER_INDEX_TINT" },
            { "[DTINT]", "ID_USER_INDEX_DTINT" },
            { "[YIE]", "ID_USER_INDEX_YIE" },
            { "[DYIE]", "ID_USER_INDEX_DYIE" },
            { "[YID]", "ID_USER_INDEX_YID" },
            { "[DYID]", "ID_USER_INDEX_DYID" },
            { "[BISO]", "ID_USER_INDEX_B" },
            { "[DBISO]", "ID_USER_INDEX_DB" },
            { "[DE94S]", "ID_USER_INDEX_DE94S" },
            { "[DE99O]", "ID_USER_INDEX_DE99O" },
            { "[FMC2]", "ID_USER_INDEX_FMC2" },
            { "[GS]", "ID_USER_INDEX_GS" },
            { "[8GU]", "ID_USER_INDEX_8GU" },
            { "[D8GU]", "ID_USER_INDEX_DBGU" },
            { "[KSDE]", "ID_USER_INDEX_KSDE" },
            { "[KSMA]", "ID_USER_INDEX_KSMA" },
            { "[KSAP]", "ID_USER_INDEX_KSAP" },
            { "[ST]", "ID_USER_INDEX_ST" },
            { "[DLFMC2]", "ID_USER_INDEX_DLFMC2" },
            { "[DCRFMC2]", "ID_USER_INDEX_DCRFMC2" },
            { "[DCYFMC2]", "ID_USER_INDEX_DCYFMC2" },
            { "[MYE]", "ID_USER_INDEX_MY" },
            { "[DMYE]", "ID_USER_INDEX_DMY" },
            { "[MCE]", "ID_USER_INDEX_MC" },
            { "[DMCE]", "ID_USER_INDEX_DMC" },
            { "[DME]", "ID_USER_INDEX_DM" },
            { "[DDME]", "ID_USER_INDEX_DDM" }
        };

        /// <summary>
        /// Needs a handler whose capability item list is already available, because the item table
        /// is built from it during construction.
        /// </summary>
        public InstUserIndexSettingsViewModel(InstrumentHandler handler)
        {
            // Stored before CreateUserEquationItemTable runs, since that method reads the
            // capability list through this field.
            this.myHandler = handler;
            // The property has no setter, so this one collection instance serves the view for the
            // model's whole lifetime and is only filled, never replaced.
            this.UserEquationItemTable = new ObservableCollection<UserEquationItemForDisplay>();
            this.CreateUserEquationItemTable();
        }

        /// <summary>
        /// Must run before any row is selected, validated or applied: it creates
        /// UserEquationDataTable, which UserEquationData, ValidateUserEquation and
        /// ApplyUserIndexSettings all index into.
        /// </summary>
        public void LoadUserIndexSettingsData(InstSettingsData settingData)
        {
            this.userEquationNumTable = new ObservableCollection<ComboBoxItem>();
            // Reset on the field rather than the property, because the property setter would first
            // validate a row of the table being discarded.
            this.selectedUserEquationNumIndex = 0;
            this.UserEquationDataTable = new ObservableCollection<UserEquationTableForDisplay>();

            // Evaluated once for all rows: whether the instrument lists EditUserClassName among
            // its setting functions decides the enabled state of every row's name input.
            bool isEnableName = this.myHandler.CapabilityofSettingFunctionList.Contains(Control.FunctionID.EditUserClassName);
            int i = 0;
            foreach (var userEquationData in settingData.UserEquationTable)
            {
                // Falls back to a default-constructed flag set when the modified list is shorter
                // than the equation list, so row i is paired with flag entry i only when that
                // entry exists.
                Control.ModifiedUserIndexData modified = new Control.ModifiedUserIndexData();
                if (i < settingData.Modifies.IsModifiedUserEquationTable.Count)
                {
                    modified = settingData.Modifies.IsModifiedUserEquationTable[i];
                }

                this.UserEquationDataTable.Add(new UserEquationTableForDisplay(userEquationData, isEnableName, modified));
                this.userEquationNumTable.Add(new ComboBoxItem(i + 1)); // DisplayTextのため数値を+1
                i++;
            }

            this.SelectedUserEquationNumIndex = 0;
        }

        public void ApplyUserIndexSettings()
        {
            try
            {
                // Writes back only when the license check returns true; when it returns false, or
                // the license exception below is caught, the handler's settings keep their
                // previous contents.
                if (HathorLicenseService.GetInstance().CheckValidLicense())
                {
                    List<UserEquationInfo> ueInfoList;
                    List<ModifiedUserIndexData> modifiedData;
                    // Both lists come out in row order, so entry i of the modified list describes
                    // entry i of the equation list, the pairing LoadUserIndexSettingsData relies
                    // on when reading them back.
                    this.ConvertUserEquationTable(this.UserEquationDataTable, out ueInfoList, out modifiedData);
                    // Replaces the lists on the handler's settings object; the display rows are
                    // left as they are, so IsModified keeps giving the same answer after applying.
                    this.myHandler.InstSettingsData.UserEquationTable = ueInfoList;
                    this.myHandler.InstSettingsData.Modifies.IsModifiedUserEquationTable = modifiedData;
                }
            }
            catch (HathorlLicenseException)
            {
                // 例外が発生しない正常系なので、何もしない
            }
        }

        public void SetEditingName()
        {
            // ApplicableProperty is a reference type (it is the target of an as cast below), so
            // both editing properties end up pointing at the selected row's own name objects, not
            // at copies of them.
            this.EditingUserEquationName = this.UserEquationData.UserEquationName;
            this.OnPropertyChanged(nameof(EditingUserEquationName));
            this.EditingUserClassName = this.UserEquationData.UserClassName;
            this.OnPropertyChanged(nameof(EditingUserClassName));
        }

        /// <summary>
        /// 数式設定タブが変更されているかを返却する
        /// </summary>
        /// <returns>数式設定タブが変更されている：true、数式設定タブが未変更：false。</returns>
        public bool IsModified()
        {
            // Before the first load the row table is null and nothing counts as changed; an empty
            // table also yields false through Any.
            if (this.UserEquationDataTable == null)
            {
                return false;
            }

            // A row counts as changed when its name, formula, class name or class count flag is
            // set, or any of its class rows is marked modified.
            return this.UserEquationDataTable.Any(x => x.IsModified());
        }

        #region BindingProperty
        /// <summary>
        /// 数式設定項目リスト番号のコレクションを取得します。
        /// </summary>
        public ObservableCollection<ComboBoxItem> UserEquationNumTable
        {
            get { return this.userEquationNumTable; }
        }

        /// <summary>
        /// 数式設定項目リスト番号のプロパティを取得/設定します。
        /// </summary>
        public int SelectedUserEquationNumIndex
        {
            get { return this.selectedUserEquationNumIndex; }
            set
            {
                // Re-selecting the current index does nothing: no validation runs and no
                // notification is raised.
                if (this.selectedUserEquationNumIndex != value)
                {
                    List<string> errorList = null;
                    try
                    {
                        // ユーザ数式の「数式名」と「数式」でエラーの場合のメッセージを個別に出す必要はなく、エラーメッセージは収集しない
                        this.ValidateUserEquation(ref errorList, false);
                        // Reached only when ValidateUserEquation returns normally. It validated
                        // the row at the old index, since the field has not been updated yet, so a
                        // failure leaves the selection on that row.
                        this.selectedUserEquationNumIndex = value;
                        this.OnPropertyChanged(nameof(SelectedUserEquationNumIndex));
                    }
                    catch (Exception)
                    {
                        // ValidateUserEquation adds a message id just before each throw, so the
                        // first entry names the failed check; an exception from elsewhere leaves
                        // the list null and the switch is refused without a dialog.
                        if (errorList != null && errorList.Count > 0)
                        {
                            this.ShowWarningDialog(errorList[0], "ID_ERROR");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 数式設定項目を取得/設定します。
        /// </summary>
        public UserEquationTableForDisplay UserEquationData
        {
            get
            {
                // Falls back to an empty row from the parameterless constructor when the index is
                // outside the loaded table, for example when the loaded table has no rows.
                if (this.selectedUserEquationNumIndex >= 0 && this.selectedUserEquationNumIndex < this.UserEquationDataTable.Count)
                {
                    return this.UserEquationDataTable[this.selectedUserEquationNumIndex];
                }

                return new UserEquationTableForDisplay();
            }

            private set
            {
                // Replaces the row object at the selected index; the collection raises its own
                // change event for the replacement in addition to this property's notification.
                this.UserEquationDataTable[this.selectedUserEquationNumIndex] = value;
                this.OnPropertyChanged(nameof(this.UserEquationData));
            }
        }


        /// <summary>
        /// ダイアログ閉じるボタンで戻る処理で使用するプロパティを取得/設定します。
        /// </summary>
        public ApplicableProperty<string> EditingUserEquationName { get; set; }


        /// <summary>
        /// ダイアログ閉じるボタンで戻る処理で使用するプロパティを取得/設定します。
        /// </summary>
        public ApplicableProperty<string> EditingUserClassName { get; set; }


        /// <summary>
        /// 設定名、クラス名の最大文字数を取得/設定します。
        /// </summary>
        public int NAME_INPUT_MAX_LENGTH
        {
            // Exposed as a property because a const field cannot be a binding source; returns the
            // value of MAX_LENGTH_USER_EQUATION_CLASS_NAME.
            get { return MAX_LENGTH_USER_EQUATION_CLASS_NAME; }
        }

        /// <summary>
        /// ユーザ数式項目リストを取得/設定します。
        /// </summary>
        public ObservableCollection<UserEquationTableForDisplay> UserEquationDataTable
        {
            // Null until the first LoadUserIndexSettingsData call, which IsModified checks for,
            // and replaced with a new collection on every later load.
            get;
            private set;
        }

        /// <summary>
        /// ユーザー数式項目を取得/設定します。
        /// </summary>
        public ObservableCollection<UserEquationItemForDisplay> UserEquationItemTable
        {
            // Filled once by the constructor and never rebuilt, so it reflects the capability list
            // as it stood when this view model was created.
            get;
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 指定されたパラメータを使用して <see cref="E:PropertyChanged" /> イベントを発生させます。
        /// </summary>
        /// <param name="name">プロパティの名前。</param>
        protected void OnPropertyChanged(string name)
        {
            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot turn the call into a null dereference.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        #region UI set value method
        /// <summary>
        /// 数式内容のバリデーションを行う
        /// </summary>
        /// <param name="errorMessageList">エラーが発生した時のエラーメッセージリスト。</param>
        /// <param name="isErrorMessageTab">エラー発生時のエラーメッセージ出しわけの判定に使用するフラグです。
        /// trueの場合は数式設定のメッセージ、falseの場合はユーザ数式項目設定欄のメッセージを取得します。（規定値はtrue）
        /// </param>
        public void ValidateUserEquation(ref List<string> errorMessageList, bool isErrorMessageTab = true)
        {
            // 数式設定タブが未変更 または ユーザ数式項目リストの全項目に未入力があるの場合、エラー処理を行わない
            if (!this.IsModified() || this.IsAllUserEquationDataBlank())
            {
                return;
            }

            // Checks run on the selected row in a fixed order: thresholds, equation name, formula,
            // then class name and class settings. Each failure appends one message id to the list,
            // creating the list if needed, and throws an Exception carrying the same id. Callers
            // learn of a failure only through the throw, and at most one id is added per call.
            if (!this.UserEquationDataTable[this.SelectedUserEquationNumIndex].ValidateUserClassThreshold())
            {
                // ユーザ数値の閾値欄の入力形式に誤りがある場合は、エラー
                if (errorMessageList == null)
                {
                    errorMessageList = new List<string>();
                }

                // The TAB variant of each id is chosen when isErrorMessageTab is true, which is
                // the default; the row-switch path passes false and gets the id without that
                // suffix.
                errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
                throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
            }

            var validator = new Control.UserEquationValidator();
            // Built from the same row's current values, with the class part assembled by
            // CreateUserClassFormula, so the validator sees the class settings as a stored-format
            // string rather than as class rows.
            Control.UserEquationInfo userEquationData = this.CreateUserEquationInfo();

            if (!validator.ValidateUserEquationName(userEquationData.FormulaName))
            {
                // ユーザ数値名の入力形式に誤りがある場合は、エラー
                if (errorMessageList == null)
                {
                    errorMessageList = new List<string>();
                }

                errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_INDEX_NAME_FORMAT_TAB" : "ID_ERROR_USER_INDEX_NAME_FORMAT");
                throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_INDEX_NAME_FORMAT_TAB" : "ID_ERROR_USER_INDEX_NAME_FORMAT");
            }

            string newFormula;
            // On success the validator's output formula replaces the row's formula text, so
            // validation can rewrite a valid formula in place. userEquationData is passed by ref,
            // so the validator may also replace it before the class checks below use it.
            if (validator.ValidateUserEquation(this.myHandler.CapabilityofSettingItemList.UserEquationItemTable, ref userEquationData, out newFormula, false))
            {
                this.UserEquationDataTable[this.SelectedUserEquationNumIndex].UserIndexFormula.Value = newFormula;
            }
            else
            {
                // 数式の入力形式に誤りがある場合は、エラー
                if (errorMessageList == null)
                {
                    errorMessageList = new List<string>();
                }

                errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_INDEX_FORMULA_FORMAT_TAB" : "ID_ERROR_USER_INDEX_FORMULA_FORMAT");
                throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_INDEX_FORMULA_FORMAT_TAB" : "ID_ERROR_USER_INDEX_FORMULA_FORMAT");
            }

            string message;
            // Class name and class settings are checked only when at least one of them is filled
            // in; an equation with neither passes without class checks.
            if (!string.IsNullOrEmpty(userEquationData.UserClassName) || (userEquationData != null && !string.IsNullOrEmpty(userEquationData.UserClass)))
            {
                if (!validator.ValidateUserClassName(userEquationData.UserClassName))
                {
                    // クラス名の入力形式に誤りがある場合は、エラー
                    if (errorMessageList == null)
                    {
                        errorMessageList = new List<string>();
                    }

                    errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_CLASS_NAME_FORMAT_TAB" : "ID_ERROR_USER_CLASS_NAME_FORMAT");
                    throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_CLASS_NAME_FORMAT_TAB" : "ID_ERROR_USER_CLASS_NAME_FORMAT");
                }

                if (!validator.ValidateUserClass(ref userEquationData, out message))
                {
                    // クラス設定の入力形式に誤りがある場合は、エラー
                    if (errorMessageList == null)
                    {
                        errorMessageList = new List<string>();
                    }

                    // A failure here reports the same detail-format id as a threshold failure at
                    // the top of the method, so the user sees one message for both cases.
                    errorMessageList.Add(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
                    throw new Exception(isErrorMessageTab ? "ID_ERROR_USER_CLASS_DETAIL_FORMAT_TAB" : "ID_ERROR_USER_CLASS_DETAIL_FORMAT");
                }
            }
        }

        private void CreateUserEquationItemTable()
        {
            foreach (KeyValuePair<string, string> kvp in _userEquationItemDispplayDictionary)
            {
                // Each dictionary key is kept only if the capability item table contains it; its
                // display text is resolved from the resource id when the item is created.
                if (this.myHandler.CapabilityofSettingItemList.UserEquationItemTable.Contains(kvp.Key))
                {
                    this.UserEquationItemTable.Add(new UserEquationItemForDisplay(kvp.Key, kvp.Value));
                }
            }
        }

        /// <summary>
        /// Turns the display rows back into the stored form, producing one UserEquationInfo and one
        /// ModifiedUserIndexData for each row, blank rows included.
        /// </summary>
        private void ConvertUserEquationTable(ObservableCollection<UserEquationTableForDisplay> table, out List<UserEquationInfo> ueData, out List<ModifiedUserIndexData> modifiedData)
        {
            ueData = new List<UserEquationInfo>();
            modifiedData = new List<ModifiedUserIndexData>();

            foreach (UserEquationTableForDisplay table_ueData in table)
            {
                // The formula goes through the current-culture-to-invariant separator conversion,
                // the opposite-named counterpart of the one the row constructor applies on load,
                // and the class string is rebuilt from the class rows.
                ueData.Add(
                    new UserEquationInfo(
                        NumericUtil.RepacleCurrentCultureToInvariantSeparator(table_ueData.UserIndexFormula.Value), // 数式
                        table_ueData.CreateUserClassFormula(),          // ユーザー分類設定
                        table_ueData.UserEquationName.Value,            // 数式名
                        table_ueData.UserClassName.Value                // ユーザー分類名
                    ));
                // Class-row flags are taken in table order, class 1 first; AnalysisUserClass reads
                // them back by class number minus one, so this order must stay aligned with the
                // rows' Num values.
                List<bool> modifiedUserClassTable = table_ueData.UserClassTable.Select(d => d.IsModified).ToList();
                modifiedData.Add(new ModifiedUserIndexData(
                    table_ueData.UserEquationName.Modified, // 数式名 変更有無
                    table_ueData.UserIndexFormula.Modified, // 数式 変更有無
                    table_ueData.UserClassName.Modified, // ユーザー分類名 変更有無
                    table_ueData.UserClassNum.Modified, // ユーザー分類数 変更有無
                    modifiedUserClassTable
                    ));
            }
        }

        /// <summary>
        /// 入力された情報からUserEquationInfoを作る
        /// </summary>
        /// <returns>入力された情報から作成したUserEquationInfoのオブジェクト</returns>
        private UserEquationInfo CreateUserEquationInfo()
        {
            // Reads through SelectedUserEquationNumIndex, so it describes whichever row is
            // selected at call time; ValidateUserEquation calls it before any selection change
            // takes effect.
            UserEquationInfo retInfo = new UserEquationInfo(
                this.UserEquationDataTable[this.SelectedUserEquationNumIndex].UserIndexFormula.Value,
                this.UserEquationDataTable[this.SelectedUserEquationNumIndex].CreateUserClassFormula(),
                this.UserEquationDataTable[this.SelectedUserEquationNumIndex].UserEquationName.Value,
                this.UserEquationDataTable[this.SelectedUserEquationNumIndex].UserClassName.Value);
            return retInfo;
        }

        /// <summary>
        /// ユーザ数式の数式、数式名、分類名と閾値の入力項目がNullまたは空文字であるかを判別します。
        /// </summary>
        /// <returns>入力項目がすべて未入力の場合：true、入力項目が一定文字以上の入力がある場合：false。</returns>
        private bool IsAllUserEquationDataBlank()
        {
            // True only when all four inputs are empty. The class part counts as empty only when
            // the class count is 0, because CreateUserClassFormula returns CLASS(...) text for any
            // positive count, even when every comment is blank.
            return string.IsNullOrEmpty(this.UserEquationDataTable[this.SelectedUserEquationNumIndex].UserEquationName.Value)
                && string.IsNullOrEmpty(this.UserEquationDataTable[this.SelectedUserEquationNumIndex].UserIndexFormula.Value)
                && string.IsNullOrEmpty(this.UserEquationDataTable[this.SelectedUserEquationNumIndex].CreateUserClassFormula())
                && string.IsNullOrEmpty(this.UserEquationDataTable[this.SelectedUserEquationNumIndex].UserClassName.Value);
        }

        /// <summary>
        /// 警告ダイアログを表示する。
        /// </summary>
        /// <param name="message">メッセージ</param>
        /// <param name="title">タイトル</param>
        private void ShowWarningDialog(string message, string title)
        {
            // [アプリ終了処理]の時はダイアログを表示しない
            if (Application.Current.Properties["APP_CLOSING"] != null && (bool)Application.Current.Properties["APP_CLOSING"])
            {
                return;
            }

            // Shown modally with the main window as owner, so the call blocks until the dialog
            // closes, and only then does the selection setter that called it return.
            var OST = new ErrorWindowView(message, title);
            OST.Owner = Application.Current.MainWindow;
            OST.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Row selector entry pairing the 1-based row number with its label text.
        /// </summary>
        public struct ComboBoxItem
        {
            /// <summary>
            /// Chaining to this() assigns every auto-property of the struct before the body reads
            /// this.Num.
            /// </summary>
            public ComboBoxItem(int num)
                : this()
            {
                // Num is the 1-based number shown to the user; for row index 2 the load passes 3,
                // and the text is the localized list label followed by "3".
                this.Num = num;
                this.DisplayText = ResourceConverter.LocalResourceConvert("ID_STCONFIG_USER_INDEX_LIST_NO") + this.Num.ToString();
            }

            public int Num { get; set; }

            public string DisplayText { get; set; }
        }

        /// <summary>
        /// 数式設定の表の行を表す型
        /// </summary>
        public class UserEquationTableForDisplay : INotifyPropertyChanged
        {
            /// <summary>
            /// Holds the class rows in ascending class number, with class 1, whose threshold is
            /// hidden, at index 0; AnalysisUserClass replaces it during construction.
            /// </summary>
            private ObservableCollection<UserClassTableForDisplay> userClassTable;

            /// <summary>
            /// Leaves every property null; UserEquationData returns an instance made this way when
            /// the selected index is out of range.
            /// </summary>
            public UserEquationTableForDisplay()
            {
            }

            public UserEquationTableForDisplay(
                UserEquationInfo data,
                bool isEnableName,
                ModifiedUserIndexData userEquationModified)
            {
                this.IsEnableName = isEnableName;
                // Each input is wrapped together with the modified flag loaded from the settings,
                // so a row can report IsModified as true before the user edits anything.
                this.UserEquationName = new ApplicableProperty<string>(data.FormulaName, userEquationModified.IsModifiedUserEquationName);
                this.UserClassName = new ApplicableProperty<string>(data.UserClassName, userEquationModified.IsModifieUserClassName);
                // The stored formula is converted for display here; ConvertUserEquationTable
                // applies the reverse-named conversion before the formula is written back.
                this.UserIndexFormula = new ApplicableProperty<string>(NumericUtil.RepacleInvariantToCurrentCultureSeparator(data.Formula), userEquationModified.IsModifiedUserIndexFormula);
                this.SaveDeletedUserClassTable = new List<UserClassData>();
                string tempUserClass = data.UserClass;
                // Parsed last because it sets UserClassNum and fills UserClassTable, which
                // IsModified, ValidateUserClassThreshold and CreateUserClassFormula all read.
                this.AnalysisUserClass(in tempUserClass, userEquationModified.IsModifieUserClassNum, userEquationModified.IsModifieUserClassTable);
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// 数式名を取得/設定します。
            /// </summary>
            public ApplicableProperty<string> UserEquationName { get; set; }

            /// <summary>
            /// ユーザー分類名を取得/設定します。
            /// </summary>
            public ApplicableProperty<string> UserClassName { get; set; }

            /// <summary>
            /// ユーザー数式を取得/設定します。
            /// </summary>
            public ApplicableProperty<string> UserIndexFormula { get; set; }

            /// <summary>
            /// クラス数を取得/設定します。
            /// </summary>
            public ApplicableProperty<int> UserClassNum { get; set; }

            /// <summary>
            /// ユーザー分類設定項目リストを取得/設定します。
            /// </summary>
            public ObservableCollection<UserClassTableForDisplay> UserClassTable
            {
                get { return this.userClassTable; }
            }

            /// <summary>
            /// 設定名を取得/設定します。
            /// </summary>
            public string DisplayText { get; set; }

            /// <summary>
            /// ユーザー数式項目コードを取得/設定します。
            /// </summary>
            public string ItemCode { get; set; }

            /// <summary>
            /// 数式名の入力部有効状態を取得/設定します。
            /// </summary>
            public bool IsEnableName { get; set; }

            /// <summary>
            /// 後でUserClassDataをDbに保存するためのListを取得します。
            /// </summary>
            public IList<Control.UserClassData> SaveDeletedUserClassTable { get; private set; }

            /// <summary>
            /// ユーザー数値閾値（数値文字列）を検証
            /// </summary>
            /// <returns>ユーザー数値閾値（数値文字列）が以下の場合：true、以外：false。</returns>
            /// 1.閾値を入力していない
            /// 2.閾値の数値が数値ではない
            /// 3.閾値の数値に十分な桁数が入力されていない
            /// 4.閾値の数値が降順になっていない
            public bool ValidateUserClassThreshold()
            {
                // 閾値欄の表示数が一致しないとき
                if (this.UserClassTable.Count != this.UserClassNum.Value)
                {
                    // The row count and UserClassNum must match before any threshold is read; a
                    // mismatch fails at once.
                    return false;
                }

                // ユーザー数値閾値欄が0（=非表示）のとき
                if (this.UserClassNum.Value == 0)
                {
                    // With no classes there is nothing to check; this is reached only with an
                    // empty table, since the counts matched above.
                    return true;
                }

                // Only visible thresholds are checked, in table order from class 2 upward. Each
                // must be non-empty, parse in the current culture, stay within
                // MAX_THRESHOLD_DIGIT_COUNT and exceed the previous one. For
                // CLASS(2,"high",50,"mid",10,"low") the table holds low (hidden), mid 10 and high
                // 50, so the sequence 10 then 50 passes, while 50 then 10 would fail.
                char decimalSeparator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                string prevThreshold = string.Empty;
                // prevThreshold stays empty until the first visible threshold is accepted, which
                // marks that one as having nothing to compare against.
                double prevValue = 0;
                bool isThresholdContainInvalid = false;

                foreach (UserClassTableForDisplay userClass in this.UserClassTable)
                {
                    // The class-1 row is built with its threshold collapsed and has no threshold
                    // of its own, so it takes no part in the checks.
                    if (userClass.IsVisibleThreshold == Visibility.Collapsed)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(userClass.Threshold.Value))
                    {
                        // ユーザー数値閾値（数値文字列）を入力していない場合は、エラー
                        isThresholdContainInvalid = true;
                        break;
                    }

                    double curValue = 0;
                    // double.TryParse without a culture argument parses with the current culture,
                    // the same form in which thresholds are stored in the rows.
                    if (!double.TryParse(userClass.Threshold.Value, out curValue))
                    {
                        // ユーザー数値閾値の数値が、数値ではない場合は、エラー
                        isThresholdContainInvalid = true;
                        break;
                    }

                    int curDigit;
                    this.GetDigitCount(userClass.Threshold.Value, decimalSeparator, out curDigit);
                    if (curDigit > MAX_THRESHOLD_DIGIT_COUNT)
                    {
                        // ユーザー数値閾値の数値に十分な桁数が入力されていない場合は、エラー
                        isThresholdContainInvalid = true;
                        break;
                    }

                    // Equal values fail as well, so each visible threshold must be strictly larger
                    // than the one in the row before it.
                    if (!string.IsNullOrEmpty(prevThreshold) && curValue <= prevValue)
                    {
                        // ユーザー数値閾値の数値が、降順になっていない場合は、エラー
                        isThresholdContainInvalid = true;
                        break;
                    }

                    prevThreshold = userClass.Threshold.Value;
                    prevValue = curValue;
                }

                // Any break above leaves the flag set; only a loop that accepts every visible
                // threshold returns true.
                return !isThresholdContainInvalid;
            }

            /// <summary>
            /// ユーザ数式の分類設定数と閾値の値からユーザ数式の分類設定情報を生成します。
            /// </summary>
            /// <returns>ユーザ数式の分類設定情報。</returns>
            public string CreateUserClassFormula()
            {
                if (this.UserClassNum.Value == 0)
                {
                    return string.Empty;
                }

                // The text starts with the class count minus one and lists the rows from the last
                // index down to 0. Each comment appears in double quotes, followed by that row's
                // threshold in invariant form for every row except index 0. With comments low, mid
                // and high and thresholds 10 and 50 on rows 1 and 2, the result is
                // CLASS(2,"high",50,"mid",10,"low").
                string ret = @"CLASS(" + (this.UserClassNum.Value - 1).ToString() + @",";

                for (int i = this.UserClassTable.Count - 1; i >= 0; i--)
                {
                    ret += @"""" + this.UserClassTable[i].Comment.Value + @"""";
                    if (i != 0)
                    {
                        // Row 0 gets no threshold because its input is hidden, so the text holds
                        // one threshold fewer than the class count.
                        ret += @"," + NumericUtil.ConvertCurrentCultureToInvariantNumericalString(this.UserClassTable[i].Threshold.Value) + ",";
                    }
                }

                ret += @")";
                return ret;
            }

            public bool IsModified()
            {
                // Combines the four input flags with the class-row flags, which only ever turn on;
                // see UpdateModified in UserClassTableForDisplay.
                return this.UserEquationName.Modified ||
                this.UserIndexFormula.Modified ||
                this.UserClassName.Modified ||
                this.UserClassNum.Modified ||
                this.IsModifieUserClassTableData();
            }

            private bool IsModifieUserClassTableData()
            {
                return this.UserClassTable.Any(x => x.IsModified);
            }

            /// <summary>
            /// 入力された値から小数点を考慮した桁数を返却する
            /// </summary>
            /// <param name="value">桁数を知りたい値</param>
            /// <param name="decimalSeparator">小数点記号</param>
            /// <param name="digitCount">桁数</param>
            private void GetDigitCount(
                string value,
                char decimalSeparator,
                out int digitCount)
            {
                digitCount = 0;
                // The split uses the given separator, which the only caller takes from the
                // current culture.
                string[] splitNumbers = value.Split(decimalSeparator);
                // The integer part adds at most one: the loop counts the first character that is
                // neither '0' nor '-' and stops. So "-120" and "99999" each add 1, while "0" and
                // "-0" add 0.
                if (splitNumbers.Length > 0 && !string.IsNullOrEmpty(splitNumbers[0]))
                {
                    // 整数部
                    string intValue = splitNumbers[0];

                    // 符号が「ー」の場合は桁数に含めない
                    for (int i = 0; i < intValue.Length; i++)
                    {
                        var x = intValue[i];
                        if (x != '0' && x != '-')
                        {
                            digitCount++;
                            break;
                        }
                    }
                }

                // In the fractional part, zeros before the first non-zero digit are skipped and
                // every later digit counts, later zeros included. So "0.00120" gives 0 + 3 = 3 and
                // "1.23456" gives 1 + 5 = 6; any text after a second separator is ignored.
                if (splitNumbers.Length > 1 && !string.IsNullOrEmpty(splitNumbers[1]))
                {
                    // 小数部
                    string decValue = splitNumbers[1];
                    bool isFirstNoZero = false;

                    foreach (var x in decValue)
                    {
                        if (x == '0')
                        {
                            // 0が一文字目の場合は桁数に含めない
                            // 0が連続している場合は先頭の以外の0を桁数を含める
                            if (isFirstNoZero)
                            {
                                digitCount++;
                            }
                        }
                        else
                        {
                            digitCount++;
                            if (!isFirstNoZero)
                            {
                                isFirstNoZero = true;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// ユーザ数式の分類設定数と閾値の一覧を作る。
            /// </summary>
            /// <param name="userClassFormula">ユーザ数式の分類設定情報。</param>
            /// <param name="isModifieUserClassNum">分類設定数が変更されているか。</param>
            /// <param name="isModifiedUserClassTable">閾値が変更されているか。</param>
            private void AnalysisUserClass(
                in string userClassFormula,
                bool isModifieUserClassNum,
                IList<bool> isModifiedUserClassTable)
            {
                // The table is replaced first, so every return before the final copy loop leaves
                // this row with an empty class table.
                this.userClassTable = new ObservableCollection<UserClassTableForDisplay>();
                // An empty class string means the row has no classes.
                if (string.IsNullOrEmpty(userClassFormula))
                {
                    this.UserClassNum = new ApplicableProperty<int>(0, isModifieUserClassNum);
                    return;
                }

                var sep = userClassFormula.ToCharArray();
                // Parsing starts at position 6, just past the six characters CLASS( that
                // CreateUserClassFormula writes; those six characters are skipped without being
                // compared.
                int index = 6;

                string matchString = string.Empty;
                // Reads the run of digits after the prefix. That number is the class count minus
                // one, so "CLASS(2," gives temp 2 and three classes.
                for (; index < sep.Count(); index++)
                {
                    var xc = sep.ElementAtOrDefault(index);
                    if (!Char.IsDigit(xc))
                    {
                        break;
                    }

                    matchString += xc.ToString();
                }

                int temp = 0;
                if (!int.TryParse(matchString, out temp))
                {
                    this.UserClassNum = new ApplicableProperty<int>(temp + 1, true);
                    return;
                }

                this.UserClassNum = new ApplicableProperty<int>(temp + 1, isModifieUserClassNum);

                // userClassNum counts down from the class count, because the classes appear in the
                // string highest number first and each parsed row is numbered as it is read.
                int userClassNum = this.UserClassNum.Value;
                int loopCount = 0;
                string prevThreshold = string.Empty;
                bool isFound = false;
                var tempUserClassTable = new ObservableCollection<UserClassTableForDisplay>();

                // 境界マッチング処理
                do
                {
                    // Each pass expects a comma, a quoted comment, a comma and a threshold, in
                    // that order. A missing separator or running past the end sets isFound, which
                    // here marks malformed input rather than a match.
                    if ((index >= sep.Count()) || !sep.ElementAtOrDefault(index).Equals(','))
                    {
                        // 数式設定不正
                        isFound = true;
                        break;
                    }

                    index++;
                    if ((index >= sep.Count()) || !sep.ElementAtOrDefault(index).Equals('\"'))
                    {
                        // 数式設定不正
                        isFound = true;
                        break;
                    }

                    index++;
                    string tempComment = string.Empty;
                    int matchCountComment = 0;
                    // Reads up to the next double quote; past the end ElementAtOrDefault returns
                    // the default character instead of throwing, and the counter caps the loop at
                    // the string length.
                    for (; matchCountComment < sep.Count(); matchCountComment++)
                    {
                        var xc = sep.ElementAtOrDefault(index);
                        if (xc.Equals('"'))
                        {
                            break;
                        }

                        tempComment += xc.ToString();
                        index++;
                    }

                    // Steps over the closing quote before checking for the comma.
                    index++;
                    if ((index >= sep.Count()) || !sep.ElementAtOrDefault(index).Equals(','))
                    {
                        // 数式設定不正
                        isFound = true;
                        break;
                    }

                    index++;
                    string tempThresHold = string.Empty;
                    int matchCountThreshold = 0;
                    // The threshold is the run of digits, '.', '+' and '-' characters, ending at
                    // the first other character, normally the comma before the next comment.
                    // Reaching the end of the string here marks the input malformed.
                    for (; matchCountThreshold < sep.Count(); matchCountThreshold++)
                    {
                        if (index >= sep.Count())
                        {
                            // 数式設定不正
                            isFound = true;
                            break;
                        }

                        var xc = sep.ElementAtOrDefault(index);
                        if (!Char.IsDigit(xc) && !xc.Equals('.') && !xc.Equals('+') && !xc.Equals('-'))
                        {
                            break;
                        }

                        tempThresHold += xc.ToString();
                        index++;
                    }

                    // Rejects stored threshold text longer than 20 characters; this limit applies
                    // to the stored text and is separate from the 5-digit check on user input.
                    if (matchCountThreshold > (5 * 4))
                    {
                        // 数値は最大20桁
                        isFound = true;
                        break;
                    }

                    // The first parsed row is the highest class, and its label has only the
                    // less-than part. Each later row's label adds the greater-than part with the
                    // threshold parsed just before, which belongs to the class one number higher.
                    // OnThresholdChangedAction rebuilds this label when that threshold changes.
                    string tempUIV = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV");
                    if (loopCount == 0)
                    {
                        // The modified flag is looked up by class number minus one, so the loaded
                        // flag list needs an entry for every class number up to the count.
                        tempUserClassTable.Add(new UserClassTableForDisplay(
                            userClassNum,
                            tempThresHold,
                            tempComment,
                            tempUIV,
                            isModifiedUserClassTable[userClassNum - 1],
                            true,
                            OnThresholdChangedAction));
                    }
                    else
                    {
                        // prevThreshold is still in invariant form as read from the string, so it
                        // is converted to the current culture for the label, matching the
                        // converted value held by that class's Threshold.
                        tempUIV = tempUIV + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") +
                        " " + NumericUtil.ConvertInvariantToCurrentCultureNumericalString(prevThreshold);
                        tempUserClassTable.Add(new UserClassTableForDisplay(
                            userClassNum,
                            tempThresHold,
                            tempComment,
                            tempUIV,
                            isModifiedUserClassTable[userClassNum - 1],
                            true,
                            OnThresholdChangedAction));
                    }

                    // The loop runs temp times, once for each class that has a threshold, leaving
                    // userClassNum at 1 for the class read below.
                    userClassNum--;
                    loopCount++;
                    prevThreshold = tempThresHold;
                }
                while (loopCount < temp);

                // A malformed pass discards every row parsed so far, since tempUserClassTable is
                // copied only at the end, and sets the class count to 0.
                if (isFound)
                {
                    this.UserClassNum.Value = 0;
                    return;
                }

                // 1クラス（デフォルト）分の処理
                if ((index >= sep.Count()) || !sep.ElementAtOrDefault(index).Equals(','))
                {
                    // The last class has only a quoted comment and no threshold; a missing comma
                    // or opening quote again leaves zero classes.
                    this.UserClassNum.Value = 0;
                    return;
                }

                index++;
                if ((index >= sep.Count()) || !sep.ElementAtOrDefault(index).Equals('\"'))
                {
                    this.UserClassNum.Value = 0;
                    return;
                }

                index++;
                string tempComment2 = string.Empty;
                int matchCountComment2 = 0;
                // Unlike the comment loop inside the do loop, this one checks for the end of the
                // string, so a final comment without a closing quote marks the input malformed.
                for (; matchCountComment2 < sep.Count(); matchCountComment2++)
                {
                    if (index >= sep.Count())
                    {
                        // 数式設定不正
                        isFound = true;
                        break;
                    }

                    var xc = sep.ElementAtOrDefault(index);
                    if (xc.Equals('\"'))
                    {
                        break;
                    }

                    tempComment2 += xc.ToString();
                    index++;
                }

                if (isFound)
                {
                    this.UserClassNum.Value = 0;
                    return;
                }

                var tempUIV2 = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV") +
                " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") + " " + NumericUtil.ConvertInvariantToCurrentCultureNumericalString(prevThreshold);
                // This row gets an empty threshold and a hidden threshold input, which is why
                // ValidateUserClassThreshold skips it and CreateUserClassFormula writes no
                // threshold for index 0.
                tempUserClassTable.Add(new UserClassTableForDisplay(
                    userClassNum,
                    string.Empty,
                    tempComment2,
                    tempUIV2,
                    isModifiedUserClassTable[userClassNum - 1],
                    false,
                    OnThresholdChangedAction));

                // Rows were collected highest class first; copying them in reverse puts class 1 at
                // index 0, so each row's Num equals its index plus one, which
                // OnThresholdChangedAction depends on.
                for (int i = tempUserClassTable.Count - 1; i >= 0; i--)
                {
                    this.UserClassTable.Add(tempUserClassTable[i]);
                }
            }

            /// <summary>
            /// 指定されたパラメータを使用して <see cref="E:PropertyChanged" /> イベントを発生させます。
            /// </summary>
            /// <param name="name">プロパティの名前。</param>
            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (null != handler)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }

            /// <summary>
            /// [数式設定]ー[設定値の閾値]の変更を検知
            /// </summary>
            /// <param name="sender">値変更されたパラメータ</param>
            /// <param name="e">イベント情報</param>
            /// <param name="changedNum">変更されたパラメータの番号</param>
            public void OnThresholdChangedAction(object sender, PropertyChangedEventArgs e, int changedNum)
            {
                // Called through each class row's threshold subscription, with that row's Num. The
                // row numbered n sits at index n - 1, so index n - 2 is the row one class lower,
                // whose label quotes this threshold; changedNum must be at least 2 for that index
                // to exist.
                var applycableThreshold = sender as ApplicableProperty<string>;
                if (applycableThreshold == null)
                {
                    HathorAssert.Assert2(false, "threshold value is null");
                }

                // The threshold's Value is already in the current culture, unlike prevThreshold
                // during parsing, so it goes into the label without conversion.
                var newUIV = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV")
                + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") + " " + applycableThreshold.Value;
                this.UserClassTable[changedNum - 2].UIV = newUIV;
            }
        }

        /// <summary>
        /// コンボボックスの中身を表現するクラス
        /// </summary>
        public struct UserEquationItemForDisplay
        {
            /// <summary>
            /// コンボボックスの中身を作成します。
            /// </summary>
            /// <param name="code">数式設定項目コード。</param>
            /// <param name="displayItemCode">数式設定項目表示コード。</param>
            public UserEquationItemForDisplay(string code, string displayItemCode)
            {
                // The resolved text is stored as a plain string, so it does not follow any later
                // change of the resources.
                this.UserEquationItemCode = code;
                this.DisplayText = ResourceConverter.LocalResourceConvert(displayItemCode);
            }

            /// <summary>
            /// 数式設定項目コードを取得/設定します。数式設定の項目と1対1で対応する識別コードです。
            /// </summary>
            public string UserEquationItemCode { get; set; }

            /// <summary>
            /// コンボボックスのItemに表示する項目を取得/設定します。
            /// </summary>
            public string DisplayText { get; set; }
        }
        /// <summary>
        /// 数式設定の表の行を表す型
        /// </summary>
        public class UserClassTableForDisplay : INotifyPropertyChanged
        {
            /// <summary>
            /// Initial modified state taken from the loaded flags; UpdateModified can only turn it
            /// from false to true.
            /// </summary>
            private bool isModified;
            private int num;
            /// <summary>
            /// Label text shown for this class, replaced by OnThresholdChangedAction when the
            /// threshold of the next higher class changes.
            /// </summary>
            private string userIndexValueExplanation;
            /// <summary>
            /// Kept in a field so the finalizer removes the same delegate instance that the
            /// constructor added.
            /// </summary>
            private PropertyChangedEventHandler _thresholdPropertyChangedEventHandler;
            public UserClassTableForDisplay()
            {
            }

            public UserClassTableForDisplay(
                int num,
                string threshold,
                string comment,
                string uiv,
                bool isModified,
                bool isVisibleThreshold,
                Action<object, PropertyChangedEventArgs, int> onChangedAction)
            {
                this.Num = num;
                // The threshold arrives in invariant form from the class string and is stored
                // converted to the current culture, the form that ValidateUserClassThreshold
                // parses. Both wrappers start unmodified, and the row's own flag carries the
                // loaded state.
                this.Threshold = new ApplicableProperty<string>(
                    NumericUtil.ConvertInvariantToCurrentCultureNumericalString(threshold),
                    false);
                this.Comment = new ApplicableProperty<string>(comment, false);
                this.UIV = uiv;
                // false is passed only for the last class parsed from the string, whose threshold
                // input is therefore collapsed.
                this.IsVisibleThreshold = isVisibleThreshold ? Visibility.Visible : Visibility.Collapsed;

                // XAMLのNumericTextBoxに入力を実施した際のValueを使用して変更チェックを行うメソッドの登録
                this._thresholdPropertyChangedEventHandler = (s, e) =>
                {
                    // this.Num is read when the event fires, so the callback receives the row's
                    // current number rather than the one it had when the handler was created.
                    this.UpdateModified();
                    onChangedAction(s, e, this.Num);
                };
                this.Threshold.PropertyChanged += this._thresholdPropertyChangedEventHandler;
                this.Comment.PropertyChanged += Comment_PropertyChanged;

                // Assigned to the field, not the property, so no change notification is raised
                // during construction.
                this.isModified = isModified;
            }

            /// <summary>
            /// デストラクタ
            /// </summary>
            ~UserClassTableForDisplay()
            {
                // Runs only when the garbage collector finalizes the row; it detaches both
                // handlers from this row's own Threshold and Comment objects.
                this.Threshold.PropertyChanged -= this._thresholdPropertyChangedEventHandler;
                this.Comment.PropertyChanged -= Comment_PropertyChanged;
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// ユーザ数式項目の番号を取得/設定します。
            /// </summary>
            public int Num
            {
                get { return this.num; }
                set { this.num = value; }
            }

            /// <summary>
            /// ユーザ数式項目の閾値を取得/設定します。
            /// </summary>
            public ApplicableProperty<string> Threshold { get; set; }

            /// <summary>
            /// ユーザ数式項目のコメントを取得/設定します。
            /// </summary>
            public ApplicableProperty<string> Comment { get; set; }

            /// <summary>
            /// ユーザー数値を取得/設定します。
            /// </summary>
            public string UIV
            {
                get
                {
                    return this.userIndexValueExplanation;
                }

                set
                {
                    // Each assignment raises a notification, even when the text is unchanged, so
                    // the view refreshes the label.
                    this.userIndexValueExplanation = value;
                    this.OnPropertyChanged(nameof(UIV));
                }
            }

            /// <summary>
            /// ユーザ数式項目の閾値の表示、非表示判定
            /// </summary>
            public Visibility IsVisibleThreshold { get; private set; }

            /// <summary>
            /// 変更有無確認用のフラグを取得/設定します。
            /// </summary>
            public bool IsModified
            {
                get
                {
                    return this.isModified;
                }

                set
                {
                    // Raises a notification on every assignment, including the repeated true that
                    // UpdateModified writes on each later change.
                    this.isModified = value;
                    this.OnPropertyChanged(nameof(this.IsModified));
                }
            }

            /// <summary>
            /// 数式設定タブの入力項目の変更チェック
            /// </summary>
            private void Comment_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Comment edits take the same path as threshold edits, but without the label
                // callback, since no other row's label quotes a comment.
                this.UpdateModified();
            }

            /// <summary>
            /// 数式設定タブのその他入力項目の変更チェック
            /// </summary>
            private void UpdateModified()
            {
                // OR-ing with the current value makes the flag sticky: once true, later calls
                // never reset it to false, whatever Threshold.Modified and Comment.Modified
                // report.
                this.IsModified = this.IsModified || this.Threshold.Modified || this.Comment.Modified;
            }

            /// <summary>
            /// 指定されたパラメータを使用して <see cref="E:PropertyChanged" /> イベントを発生させます。
            /// </summary>
            /// <param name="name">プロパティの名前。</param>
            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = this.PropertyChanged;
                if (null != handler)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
        }
    }
}
