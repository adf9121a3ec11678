/*
 * Holds an instrument's editable system settings as change-tracked properties, loads them from an
 * InstSettingsData snapshot and writes them back to the handler's InstSettingsData. The
 * constructor fills four code tables from the handler's capability lists. LoadSystemSettings turns
 * stored codes into table indexes and pairs each value with its stored modified flag.
 * ApplySystemSettings reverses this: it maps indexes back to codes, copies the values and then
 * copies the modified flags, while IsModified reports whether anything is pending. The admin check
 * flags take part in each step only when the admin function is enabled, and the tracked properties
 * are assigned only in LoadSystemSettings, so it must run before ApplySystemSettings or
 * IsModified.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Control;

namespace UI
{
    /// <summary>
    /// View model for instrument system setting
    /// </summary>
    public class InstSystemSettingViewModel_M6 : INotifyPropertyChanged
    {
        ///<summary> my instrument handler </summary>
        private InstrumentHandler myHandler;

        /// <summary>
        /// The code tables behind the combo boxes are each created once in the constructor and
        /// filled once, so a selected index is the position of that code in the handler's matching
        /// capability list.
        /// </summary>
        private ObservableCollection<ComboBoxItem> userTypeTable;
        private ObservableCollection<ComboBoxItem> displayDirTable;
        private ObservableCollection<ComboBoxItem> languageTable;
        private ObservableCollection<ComboBoxItem> dateFormatTable;
        /// <summary>
        /// The password is held as a plain string without its own change tracking; whether it
        /// changed is reported only through isPasswordModified, which code outside this class sets
        /// through IsPasswordModified.
        /// </summary>
        private String adminPassword;

        ///<summary> flag for check Apply-PC date </summary>
        private bool isApplyPCDate;

        ///<summary> flag for check of enabling admin flag </summary>
        private bool isEnableCheckAdmin;

        ///<summary> flag for modification of password </summary>
        private bool isPasswordModified;

        //combobox structure
        public struct ComboBoxItem
        {
            /// <summary>
            /// ItemCode is the value kept in the settings data and matched by IndexFor; DisplayText
            /// is only what the combo box shows.
            /// </summary>
            public string ItemCode { get; set; }
            public string DisplayText { get; set; }

            /// <summary>
            /// The display text is resolved once, when the item is built, so each table keeps the
            /// text that was found when the view model was constructed.
            /// </summary>
            public ComboBoxItem(String code)
            {
                ItemCode = code;
                DisplayText = ResourceConverter.LocalResourceConvert(code);
            }
        }

        ///<summary> Delegate for getting instrument settings </summary>
        public delegate InstSettingsViewModel EventHandlerReturnInstSettingsViewModel(object sender, EventArgs args);
        /// <summary> evet handler called by display setting view model </summary>
        public event EventHandlerReturnInstSettingsViewModel CallGetInstSettingsViewModel
        {
            add
            {
            }
            remove
            {
            }
        }

        /// <summary> Constructor </summary>
        public InstSystemSettingViewModel_M6(InstrumentHandler handler)
        {
            // The handler must be stored before LoadComboBoxItems runs, because that method reads
            // the handler's capability lists.
            myHandler = handler;
            userTypeTable = new ObservableCollection<ComboBoxItem>();
            languageTable = new ObservableCollection<ComboBoxItem>();
            dateFormatTable = new ObservableCollection<ComboBoxItem>();
            displayDirTable = new ObservableCollection<ComboBoxItem>();

            // The four collections above must exist before this call, since LoadComboBoxItems only
            // adds to them and never creates them.
            LoadComboBoxItems();
        }

        /// <summary>
        /// load instrument settings
        /// </summary>
        /// <param name="settingData">The response containing system setting data.</param>
        public void LoadSystemSettings(InstSettingsData settingData)
        {
            // Each stored code becomes an index into its table. A null or unknown code falls back
            // to index 0, so the combo box shows the first entry, while the modified flag still
            // comes from settingData.Modifies as stored.
            SelectedUserTypeIndex = new ApplicableProperty<int>(IndexFor(settingData.UserType, userTypeTable), settingData.Modifies.IsModifiedUserType);
            SelectedLanguageIndex = new ApplicableProperty<int>(IndexFor(settingData.Language, languageTable), settingData.Modifies.IsModifiedLanguage);
            SelectedDateFormatIndex = new ApplicableProperty<int>(IndexFor(settingData.DateFormat, dateFormatTable), settingData.Modifies.IsModifiedDateFormat);
            SelectedDisplayDirIndex = new ApplicableProperty<int>(IndexFor(settingData.DisplayDir, displayDirTable), settingData.Modifies.IsModifiedDisplayDir);

            // The password and the Apply-PC-date flag are copied without any modified flag;
            // IsPasswordModified is not touched here and keeps whatever value it had before this
            // load.
            adminPassword = settingData.Password;
            // Numeric values are taken exactly as stored; no range or limit is applied to them
            // here.
            Brightness = new ApplicableProperty<int>(settingData.Brightness, settingData.Modifies.IsModifiedBrightness);
            AutoPowerOffMin = new ApplicableProperty<int>(settingData.AutoPowerOffMin, settingData.Modifies.IsModifiedAutoPowerOffMin);
            CalIntervalHour = new ApplicableProperty<int>(settingData.CalIntervalHour, settingData.Modifies.IsModifiedCalIntervalHour);
            isApplyPCDate = settingData.IsApplyPCDate;
            IsAnnualCalOn = new ApplicableProperty<bool>(settingData.IsAnualCalOn, settingData.Modifies.IsModifiedIsAnualCalOn);
            IsUserCalOn = new ApplicableProperty<bool>(settingData.IsUserCalOn, settingData.Modifies.IsModifiedIsUserCalOn);
            IsZeroCalSkipOn = new ApplicableProperty<bool>(settingData.IsZeroCalSkipOn, settingData.Modifies.IsModifiedIsZeroCalSkipOn);
            IsAutoPrintOn = new ApplicableProperty<bool>(settingData.IsAutoPrint, settingData.Modifies.IsModifiedIsAutoPrint);
            IsBeepOn = new ApplicableProperty<bool>(settingData.IsBeepOn, settingData.Modifies.IsModifiedIsBeepOn);
            IsTargetProtectOn = new ApplicableProperty<bool>(settingData.IsTargetProtectOn, settingData.Modifies.IsModifiedIsTargetProtectOn);
            IsWakeOnModeOn = new ApplicableProperty<bool>(settingData.IsWakeOnModeOn, settingData.Modifies.IsModifiedIsWakeOnModeOn);

            // This snapshot backs IsEnableCheckAdmin and changes only on the next load; it raises
            // no notification of its own, so the view picks it up through the notification for all
            // properties at the end.
            isEnableCheckAdmin = settingData.IsEnableAdminFunctionEnable;

            // When the admin function is disabled, the admin check properties are not reassigned
            // and keep the objects they held before this load.
            if (settingData.IsEnableAdminFunctionEnable)
            {
                IsCheckedAdminUserType = new ApplicableProperty<bool>(settingData.IsCheckedAdminUserType, settingData.Modifies.IsModifiedIsCheckedAdminUserType);
                IsCheckedAdminLanguage = new ApplicableProperty<bool>(settingData.IsCheckedAdminLanguage, settingData.Modifies.IsModifiedIsCheckedAdminLanguage);
                IsCheckedAdminDate = new ApplicableProperty<bool>(settingData.IsCheckedAdminDate, settingData.Modifies.IsModifiedIsCheckedAdminDate);
                IsCheckedAdminBrightness = new ApplicableProperty<bool>(settingData.IsCheckedAdminBrightness, settingData.Modifies.IsModifiedIsCheckedAdminBrightness);
                IsCheckedAdminBeep = new ApplicableProperty<bool>(settingData.IsCheckedAdminBeep, settingData.Modifies.IsModifiedIsCheckedAdminBeep);
                IsCheckedAdminAutoPrint = new ApplicableProperty<bool>(settingData.IsCheckedAdminAutoPrint, settingData.Modifies.IsModifiedIsCheckedAdminAutoPrint);
                IsCheckedAdminAutoPowerOff = new ApplicableProperty<bool>(settingData.IsCheckedAdminAutoPowerOff, settingData.Modifies.IsModifiedIsCheckedAdminAutoPowerOff);
                IsCheckedAdminDisplayDir = new ApplicableProperty<bool>(settingData.IsCheckedAdminDisplayDir, settingData.Modifies.IsModifiedIsCheckedAdminDisplayDir);
                IsCheckedAdminUserCal = new ApplicableProperty<bool>(settingData.IsCheckedAdminUserCal, settingData.Modifies.IsModifiedIsCheckedAdminUserCal);
                IsCheckedAdminAnualCal = new ApplicableProperty<bool>(settingData.IsCheckedAdminAnualCal, settingData.Modifies.IsModifiedIsCheckedAdminAnualCal);
                IsCheckedAdminCalInterval = new ApplicableProperty<bool>(settingData.IsCheckedAdminCalInterval, settingData.Modifies.IsModifiedIsCheckedAdminCalInterval);
                IsCheckedAdminZeroCalSkip = new ApplicableProperty<bool>(settingData.IsCheckedAdminZeroCalSkip, settingData.Modifies.IsModifiedIsCheckedAdminZeroCalSkip);
                IsCheckedAdminTargetProtect = new ApplicableProperty<bool>(settingData.IsCheckedAdminTargetProtect, settingData.Modifies.IsModifiedIsCheckedAdminTargetProtect);
            }

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Apply the system setting
        /// </summary>
        public void ApplySystemSettings()
        {
            // ElementAtOrDefault returns default(ComboBoxItem) for an index below 0 or past the
            // end, and that default has a null ItemCode, so a null code is written rather than an
            // exception thrown; for example, a table of 3 items with index 3 gives null.
            myHandler.InstSettingsData.UserType = userTypeTable.ElementAtOrDefault<ComboBoxItem>(SelectedUserTypeIndex.Value).ItemCode;
            myHandler.InstSettingsData.Language = languageTable.ElementAtOrDefault<ComboBoxItem>(SelectedLanguageIndex.Value).ItemCode;
            myHandler.InstSettingsData.DateFormat = dateFormatTable.ElementAtOrDefault<ComboBoxItem>(SelectedDateFormatIndex.Value).ItemCode;
            myHandler.InstSettingsData.DisplayDir = displayDirTable.ElementAtOrDefault<ComboBoxItem>(SelectedDisplayDirIndex.Value).ItemCode;

            // Every value goes into myHandler.InstSettingsData, read again on each line; that
            // object is not necessarily the one that was passed to LoadSystemSettings.
            myHandler.InstSettingsData.Brightness = Brightness.Value;
            myHandler.InstSettingsData.AutoPowerOffMin = AutoPowerOffMin.Value;
            myHandler.InstSettingsData.CalIntervalHour = CalIntervalHour.Value;
            // The password is written whether or not it changed; IsModifiedPassword, set
            // afterwards in ApplySettingModifies, records whether it did.
            myHandler.InstSettingsData.Password = adminPassword;
            myHandler.InstSettingsData.IsApplyPCDate = isApplyPCDate;
            myHandler.InstSettingsData.IsAnualCalOn = IsAnnualCalOn.Value;
            myHandler.InstSettingsData.IsUserCalOn = IsUserCalOn.Value;
            myHandler.InstSettingsData.IsZeroCalSkipOn = IsZeroCalSkipOn.Value;
            myHandler.InstSettingsData.IsAutoPrint = IsAutoPrintOn.Value;
            myHandler.InstSettingsData.IsBeepOn = IsBeepOn.Value;
            myHandler.InstSettingsData.IsTargetProtectOn = IsTargetProtectOn.Value;
            myHandler.InstSettingsData.IsWakeOnModeOn = IsWakeOnModeOn.Value;

            // This gate reads the handler's current admin flag, not the isEnableCheckAdmin
            // snapshot taken in LoadSystemSettings.
            if (myHandler.InstSettingsData.IsEnableAdminFunctionEnable)
            {
                myHandler.InstSettingsData.IsCheckedAdminUserType = IsCheckedAdminUserType.Value;
                myHandler.InstSettingsData.IsCheckedAdminLanguage = IsCheckedAdminLanguage.Value;
                myHandler.InstSettingsData.IsCheckedAdminDate = IsCheckedAdminDate.Value;
                myHandler.InstSettingsData.IsCheckedAdminBrightness = IsCheckedAdminBrightness.Value;
                myHandler.InstSettingsData.IsCheckedAdminBeep = IsCheckedAdminBeep.Value;
                myHandler.InstSettingsData.IsCheckedAdminAutoPrint = IsCheckedAdminAutoPrint.Value;
                myHandler.InstSettingsData.IsCheckedAdminAutoPowerOff = IsCheckedAdminAutoPowerOff.Value;
                myHandler.InstSettingsData.IsCheckedAdminDisplayDir = IsCheckedAdminDisplayDir.Value;
                myHandler.InstSettingsData.IsCheckedAdminUserCal = IsCheckedAdminUserCal.Value;
                myHandler.InstSettingsData.IsCheckedAdminAnualCal = IsCheckedAdminAnualCal.Value;
                myHandler.InstSettingsData.IsCheckedAdminCalInterval = IsCheckedAdminCalInterval.Value;
                myHandler.InstSettingsData.IsCheckedAdminZeroCalSkip = IsCheckedAdminZeroCalSkip.Value;
                myHandler.InstSettingsData.IsCheckedAdminTargetProtect = IsCheckedAdminTargetProtect.Value;
            }

            // The modified flags are copied after the values and into the same object, so the
            // settings data then carries both the values and which of them changed.
            ApplySettingModifies(myHandler.InstSettingsData);
        }

        /// <summary>
        /// Apply the system setting modifications
        /// </summary>
        /// <param name="settingData"> system setting data </param>
        private void ApplySettingModifies(InstSettingsData settingData)
        {
            // Each flag is the Modified state of the matching property; IsApplyPCDate has no flag
            // among these and is sent without one.
            settingData.Modifies.IsModifiedUserType = SelectedUserTypeIndex.Modified;
            settingData.Modifies.IsModifiedLanguage = SelectedLanguageIndex.Modified;
            settingData.Modifies.IsModifiedDateFormat = SelectedDateFormatIndex.Modified;
            settingData.Modifies.IsModifiedDisplayDir = SelectedDisplayDirIndex.Modified;
            settingData.Modifies.IsModifiedBrightness = Brightness.Modified;
            settingData.Modifies.IsModifiedAutoPowerOffMin = AutoPowerOffMin.Modified;
            settingData.Modifies.IsModifiedCalIntervalHour = CalIntervalHour.Modified;
            // The password flag comes from IsPasswordModified, which is set from outside this
            // class rather than derived from PassWord.
            settingData.Modifies.IsModifiedPassword = IsPasswordModified;
            settingData.Modifies.IsModifiedIsAnualCalOn = IsAnnualCalOn.Modified;
            settingData.Modifies.IsModifiedIsUserCalOn = IsUserCalOn.Modified;
            settingData.Modifies.IsModifiedIsZeroCalSkipOn = IsZeroCalSkipOn.Modified;
            settingData.Modifies.IsModifiedIsAutoPrint = IsAutoPrintOn.Modified;
            settingData.Modifies.IsModifiedIsBeepOn = IsBeepOn.Modified;
            settingData.Modifies.IsModifiedIsTargetProtectOn = IsTargetProtectOn.Modified;
            settingData.Modifies.IsModifiedIsWakeOnModeOn = IsWakeOnModeOn.Modified;

            // When the admin function is disabled, the admin modified flags in settingData are
            // left as they were.
            if (settingData.IsEnableAdminFunctionEnable)
            {
                settingData.Modifies.IsModifiedIsCheckedAdminUserType = IsCheckedAdminUserType.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminLanguage = IsCheckedAdminLanguage.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminDate = IsCheckedAdminDate.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminBrightness = IsCheckedAdminBrightness.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminBeep = IsCheckedAdminBeep.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminAutoPrint = IsCheckedAdminAutoPrint.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminAutoPowerOff = IsCheckedAdminAutoPowerOff.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminDisplayDir = IsCheckedAdminDisplayDir.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminUserCal = IsCheckedAdminUserCal.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminAnualCal = IsCheckedAdminAnualCal.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminCalInterval = IsCheckedAdminCalInterval.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminZeroCalSkip = IsCheckedAdminZeroCalSkip.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminTargetProtect = IsCheckedAdminTargetProtect.Modified;
            }
        }

        /// <summary>
        /// Check modification of all properties
        /// </summary>
        /// <returns>true if any of properties are changed</returns>
        public bool IsModified()
        {
            // Checks stop at the first modified property, so the order of the tests changes only
            // how many are made, not the result.
            if (SelectedUserTypeIndex.Modified)
            {
                return true;
            }

            if (SelectedLanguageIndex.Modified)
            {
                return true;
            }

            if (SelectedDateFormatIndex.Modified)
            {
                return true;
            }

            if (SelectedDisplayDirIndex.Modified)
            {
                return true;
            }

            if (Brightness.Modified)
            {
                return true;
            }

            if (AutoPowerOffMin.Modified)
            {
                return true;
            }

            if (CalIntervalHour.Modified)
            {
                return true;
            }

            // The password counts only through its flag, so assigning PassWord without also
            // setting IsPasswordModified is not reported here; IsApplyPCDate is not checked at
            // all.
            if (IsPasswordModified)
            {
                return true;
            }

            if (IsAnnualCalOn.Modified)
            {
                return true;
            }

            if (IsUserCalOn.Modified)
            {
                return true;
            }

            if (IsZeroCalSkipOn.Modified)
            {
                return true;
            }

            if (IsAutoPrintOn.Modified)
            {
                return true;
            }

            if (IsBeepOn.Modified)
            {
                return true;
            }

            if (IsTargetProtectOn.Modified)
            {
                return true;
            }

            if (IsWakeOnModeOn.Modified)
            {
                return true;
            }

            // Admin check flags count only when the handler's admin function is enabled, the same
            // gate that ApplySystemSettings uses.
            if (myHandler.InstSettingsData.IsEnableAdminFunctionEnable)
            {
                if (IsCheckedAdminUserType.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminLanguage.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminDate.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminBrightness.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminBeep.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminAutoPrint.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminAutoPowerOff.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminDisplayDir.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminUserCal.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminAnualCal.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminCalInterval.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminZeroCalSkip.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminTargetProtect.Modified)
                {
                    return true;
                }
            }

            // Reached only when no tracked flag above is set, including the case where the admin
            // function is disabled and all other flags are clear.
            return false;
        }

        /// <summary>
        /// Set items by args.
        /// </summary>
        /// <param name="item">The logical target.</param>
        /// <param name="index">Index of items.</param>
        private void IndexFrom(ObservableCollection<ComboBoxItem> item, int index)
        {
        }

        /// <summary>
        /// Obtains index of the specified string in the collection.
        /// </summary>
        /// <param name="iD">Target string.</param>
        /// <param name="from">Target Collection.</param>
        /// <returns>Coresponding index.</returns>
        private int IndexFor(string iD, ObservableCollection<ComboBoxItem> from)
        {
            // A null code maps to index 0, the same as the first entry. This means 0 cannot tell a
            // real first-entry match apart from a missing code.
            if (iD == null)
            {
                return 0;
            }

            // The search is linear and stops at the first match, so if a code appears twice in the
            // table, the earlier position wins.
            for (int index = 0; index < from.Count; index++)
            {
                // Codes are compared with exact, case-sensitive string equality. For example, if
                // the codes are X, Y and Z in that order, Y gives 1, while X and an unknown W both
                // give 0.
                if (from[index].ItemCode == iD)
                {
                    return index;
                }
            }

            // An empty table also gives 0. ApplySystemSettings later turns that index into a null
            // code through ElementAtOrDefault.
            return 0;
        }

        /// <summary>
        /// Copies each capability list into its table in order, so table index i always matches
        /// list element i; IndexFor and ApplySystemSettings both rely on this.
        /// </summary>
        private void LoadComboBoxItems()
        {
            // Each capability list is read in full; an empty list leaves its table empty, and its
            // combo box then has nothing to select.
            for (int index = 0; index < myHandler.CapabilityofSettingItemList.UserTypeTable.Count; index++)
            {
                userTypeTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.UserTypeTable[index]));
            }

            for (int index = 0; index < myHandler.CapabilityofSettingItemList.LanguageTable.Count; index++)
            {
                languageTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.LanguageTable[index]));
            }

            for (int index = 0; index < myHandler.CapabilityofSettingItemList.DateForematTable.Count; index++)
            {
                dateFormatTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.DateForematTable[index]));
            }

            for (int index = 0; index < myHandler.CapabilityofSettingItemList.DisplayDirectionTable.Count; index++)
            {
                displayDirTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.DisplayDirectionTable[index]));
            }
        }

        // Properties
        /// <summary> user type table [M-C] </summary>
        public ObservableCollection<ComboBoxItem> UserTypeTable => userTypeTable;

        /// <summary> language table </summary>
        public ObservableCollection<ComboBoxItem> LanguageTable => languageTable;

        /// <summary> date format table </summary>
        public ObservableCollection<ComboBoxItem> DateFormatTable => dateFormatTable;

        /// <summary> display orientation table </summary>
        public ObservableCollection<ComboBoxItem> DisplayDirTable => displayDirTable;

        /// <summary> password for admin </summary>
        public string PassWord
        {
            // Returns the password as last loaded or set; it is written back to the handler on
            // every apply.
            get { return adminPassword; }
            // Raises a change notification but does not set IsPasswordModified, so the view has to
            // set that flag separately when the user edits the password.
            set { adminPassword = value; OnPropertyChanged("PassWord"); }
        }

        /// <summary> Flag for modification of admin password </summary>
        public bool IsPasswordModified
        {
            // This flag is read by IsModified and copied to IsModifiedPassword by
            // ApplySettingModifies; nothing in this class resets it.
            get { return isPasswordModified; }
            set { isPasswordModified = value; OnPropertyChanged("IsPasswordModified"); }
        }

        /// <summary> Flag for check Apply-PC date </summary>
        public bool IsApplyPCDate
        {
            // This value is loaded and applied, but it has no modified flag and IsModified never
            // considers it.
            get { return isApplyPCDate; }
            set { isApplyPCDate = value; OnPropertyChanged("IsApplyPCDate"); }
        }

        /// <summary> user type selected index </summary>
        public ApplicableProperty<int> SelectedUserTypeIndex { get; private set; }

        /// <summary> language selected index </summary>
        public ApplicableProperty<int> SelectedLanguageIndex { get; private set; }

        /// <summary> display direction index </summary>
        public ApplicableProperty<int> SelectedDisplayDirIndex { get; private set; }

        /// <summary> auto power off minutes </summary>
        public ApplicableProperty<int> AutoPowerOffMin { get; private set; }

        /// <summary> cal  Interval Hour</summary>
        public ApplicableProperty<int> CalIntervalHour { get; private set; }

        /// <summary> date format index </summary>
        public ApplicableProperty<int> SelectedDateFormatIndex { get; private set; }

        /// <summary> brightness trackbar setting </summary>
        public ApplicableProperty<int> Brightness { get; private set; }

        /// <summary> flag of beep on</summary>
        public ApplicableProperty<bool> IsBeepOn { get; private set; }

        /// <summary> flag of auto print on</summary>
        public ApplicableProperty<bool> IsAutoPrintOn { get; private set; }

        /// <summary> flag of user cal on</summary>
        public ApplicableProperty<bool> IsUserCalOn { get; private set; }

        /// <summary> flag of annual cal on</summary>
        public ApplicableProperty<bool> IsAnnualCalOn { get; private set; }

        /// <summary> flag of Zero Calibration Skip on</summary>
        public ApplicableProperty<bool> IsZeroCalSkipOn { get; private set; }

        /// <summary> flag of target protect on </summary>
        public ApplicableProperty<bool> IsTargetProtectOn { get; private set; }

        /// <summary> flag of wake-up mode on </summary>
        public ApplicableProperty<bool> IsWakeOnModeOn { get; private set; }

        /// <summary> flag of check admin </summary>
        public bool IsEnableCheckAdmin => isEnableCheckAdmin;

        /// <summary> flag of enabling user type </summary>
        public ApplicableProperty<bool> IsCheckedAdminUserType { get; private set; }

        /// <summary> flag of enabling language </summary>
        public ApplicableProperty<bool> IsCheckedAdminLanguage { get; private set; }

        /// <summary> flag of enabling Date</summary>
        public ApplicableProperty<bool> IsCheckedAdminDate { get; private set; }

        /// <summary> flag of enabling Brightness</summary>
        public ApplicableProperty<bool> IsCheckedAdminBrightness { get; private set; }

        /// <summary> flag of enabling Beep</summary>
        public ApplicableProperty<bool> IsCheckedAdminBeep { get; private set; }

        /// <summary> flag of enabling Auto Power Off</summary>
        public ApplicableProperty<bool> IsCheckedAdminAutoPowerOff { get; private set; }

        /// <summary> flag of enabling Auto Print</summary>
        public ApplicableProperty<bool> IsCheckedAdminAutoPrint { get; private set; }

        /// <summary> flag of enabling display direction</summary>
        public ApplicableProperty<bool> IsCheckedAdminDisplayDir { get; private set; }

        /// <summary> flag of enabling user calibration</summary>
        public ApplicableProperty<bool> IsCheckedAdminUserCal { get; private set; }

        /// <summary> flag of enabling anaual calibration</summary>
        public ApplicableProperty<bool> IsCheckedAdminAnualCal { get; private set; }

        /// <summary> flag of enabling calibration interval</summary>
        public ApplicableProperty<bool> IsCheckedAdminCalInterval { get; private set; }

        /// <summary> flag of enabling Zero Calibration Skip</summary>
        public ApplicableProperty<bool> IsCheckedAdminZeroCalSkip { get; private set; }

        /// <summary> flag of enabling target protect </summary>
        public ApplicableProperty<bool> IsCheckedAdminTargetProtect { get; private set; }

        ///<summary> Property for check of enabling user calibration </summary>
        public bool EditableUserCal => myHandler.HasUserCalibrattion;

        /// <summary>
        /// Raises PropertyChanged for the given name, or for every property when the name is null,
        /// as at the end of LoadSystemSettings.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The delegate is copied to a local first, so a subscriber removed on another thread
            // between the null check and the call cannot turn the call into a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                // The view model itself is passed as the sender, so bindings match the event to
                // this DataContext.
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// Property changed event push from ViewModel to view
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
