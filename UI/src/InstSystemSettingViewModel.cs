/*
 * Backs the instrument system settings page by keeping one bindable value for each setting,
 * loading them from an InstSettingsData object and writing them back into the handler's settings
 * data. The constructor fills four code tables from the handler's capability lists.
 * LoadSystemSettings then turns each stored code into a table index and wraps each value, with its
 * stored modified flag, in an ApplicableProperty. ApplySystemSettings does the reverse: it turns
 * indexes back into codes and copies values and modified flags into myHandler.InstSettingsData,
 * while IsModified reports whether any wrapped value is marked modified. LoadSystemSettings has to
 * run before ApplySystemSettings or IsModified, because the ApplicableProperty properties stay
 * null until it does.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using Control;
using UI;

namespace UI
{
    /// <summary>
    /// Viewmodel class of Instrument Settings Screen
    /// Methods in this class provide binding funcitons of Instrument setting between 
    /// the View and Data
    /// </summary>
    public class InstSystemSettingViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Struct used to put data into combo box
        /// </summary>
        public struct ComboBoxItem
        {
            /// <summary>
            /// Constructor of the class
            /// </summary>
            /// <param name="code">Code to bind with selected data on Combo box</param>
            public ComboBoxItem(string code)
            {
                // Inside this view model the name ComboBoxItem resolves to this nested struct, not
                // to the one declared at namespace level, so the four tables below hold this type.
                ItemCode = code;
                // The code is kept unchanged in ItemCode because ApplySystemSettings writes that
                // code, not the display text, back to the settings data.
                DisplayText = ResourceConverter.LocalResourceConvert(code);
            }

            /// <summary>
            /// Property for item collection
            /// </summary>
            public string ItemCode { get; set; }

            /// <summary>
            /// Property for displaying text
            /// </summary>
            public string DisplayText { get; set; }
        }

        #region Fields and Properties
        /// <summary>
        /// Supplies the capability lists read while the constructor builds the tables, and receives
        /// the values in ApplySystemSettings; EditableUserCal and IsModified also read it on every
        /// call.
        /// </summary>
        private InstrumentHandler myHandler;

        /// <summary>
        /// Property returning value of userTypeTable
        /// </summary>
        private ObservableCollection<ComboBoxItem> userTypeTable;
        /// <summary>
        /// Filled once by LoadComboBoxItems in the capability list's order, so a selected user type
        /// index is a position in this table and maps back to the same code on apply.
        /// </summary>
        public ObservableCollection<ComboBoxItem> UserTypeTable { get { return userTypeTable; } }

        /// <summary>
        /// Property returning value of languageTable
        /// </summary>
        private ObservableCollection<ComboBoxItem> languageTable;
        public ObservableCollection<ComboBoxItem> LanguageTable { get { return languageTable; } }

        /// <summary>
        /// Property returning value of dateFormatTable
        /// </summary>
        private ObservableCollection<ComboBoxItem> dateFormatTable;
        public ObservableCollection<ComboBoxItem> DateFormatTable { get { return dateFormatTable; } }

        private ObservableCollection<ComboBoxItem> displayDirTable;
        /// <summary>
        /// Same rule as the other tables: entry i comes from item i of the display direction
        /// capability list.
        /// </summary>
        public ObservableCollection<ComboBoxItem> DisplayDirTable { get { return displayDirTable; } }

        private string adminPassword;
        /// <summary>
        /// Holds the administrator password as the page edits it; the setter raises a change
        /// notification but leaves IsPasswordModified untouched, so that flag has to be set on its
        /// own for the change to count in IsModified and in the stored modified flags.
        /// </summary>
        public string PassWord
        {
            get { return this.adminPassword; } 
            set {                
                this.adminPassword = value;
                OnPropertyChanged("PassWord");
            }
        }

        private bool isPasswordModified;
        /// <summary>
        /// A plain flag rather than an ApplicableProperty: it is loaded from
        /// Modifies.IsModifiedPassword, written back there unchanged, and is the only thing that
        /// marks the password as changed.
        /// </summary>
        public bool IsPasswordModified
        {
            get { return isPasswordModified; }
            set {
                this.isPasswordModified = value;
                OnPropertyChanged("IsPasswordModified");

            }
        }

        private bool isApplyPCDate;
        /// <summary>
        /// Copied to and from the settings data as is, with no modified flag, so toggling it alone
        /// does not make IsModified return true.
        /// </summary>
        public bool IsApplyPCDate
        {
            get { return isApplyPCDate; }
            set
            {
                this.isApplyPCDate = value;
                OnPropertyChanged("IsApplyPCDate");

            }
        }

        /// <summary>
        /// Property to get or set selected user type
        /// </summary>
        public ApplicableProperty<int> SelectedUserTypeIndex { get; private set; }

        /// <summary>
        /// Property to get or set selected language
        /// </summary>
        public ApplicableProperty<int> SelectedLanguageIndex { get; private set; }

        /// <summary>
        /// Property to get or set selected display dir
        /// </summary>
        public ApplicableProperty<int> SelectedDisplayDirIndex { get; private set; }

        /// <summary>
        /// Property to get or set AutoPower Off
        /// </summary>
        public ApplicableProperty<int> AutoPowerOffMin { get; private set; }

        /// <summary>
        /// Property to get or set Cal Interval
        /// </summary>
        public ApplicableProperty<int> CalIntervalHour { get; private set; }

        /// <summary>
        /// Property to get or set Date format
        /// </summary>
        public ApplicableProperty<int> SelectedDateFormatIndex { get; private set; }

        /// <summary>
        /// Property to get or set Brightness
        /// </summary>
        public ApplicableProperty<int> Brightness { get; private set; }

        /// <summary>
        /// Property to get or set beep
        /// </summary>
        public ApplicableProperty<bool> IsBeepOn { get; private set; }

        /// <summary>
        /// Property to get or set print
        /// </summary>
        public ApplicableProperty<bool> IsAutoPrintOn { get; private set; }

        /// <summary>
        /// Property to get or set user cal
        /// </summary>
        public ApplicableProperty<bool> IsUserCalOn { get; private set; }

        /// <summary>
        /// Property to get or set annual cal
        /// </summary>
        public ApplicableProperty<bool> IsAnnualCalOn { get; private set; }

        /// <summary>
        /// Property to get or set zero cal
        /// </summary>
        public ApplicableProperty<bool> IsZeroCalSkipOn { get; private set; }

        /// <summary>
        /// Property to get or set target protect
        /// </summary>
        public ApplicableProperty<bool> IsTargetProtectOn { get; private set; }

        /// <summary>
        /// Property to get or set wake on
        /// </summary>
        public ApplicableProperty<bool> IsWakeOnModeOn { get; private set; }

		private bool isEnableCheckAdmin;
		/// <summary>
		/// Set only by LoadSystemSettings from IsEnableAdminFunctionEnable and exposed read-only;
		/// it raises no notification of its own and relies on the notify-all at the end of the
		/// load.
		/// </summary>
		public bool IsEnableCheckAdmin
		{
			get { return isEnableCheckAdmin; }
		}

        /// <summary>
        /// These admin check properties are created only when the loaded settings enable admin
        /// functions, and otherwise keep what they held before, null on a first load;
        /// ApplySystemSettings and IsModified read them only when the handler's own settings data
        /// has the flag set, so both flags have to agree.
        /// </summary>
        public ApplicableProperty<bool> IsCheckedAdminUserType { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminLanguage { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminDate { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminBrightness { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminBeep { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminAutoPowerOff { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminAutoPrint { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminDisplayDir { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminUserCal { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminAnualCal { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminCalInterval { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminZeroCalSkip { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminTargetProtect { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminWakeOnMode { get; private set; }

		/// <summary>
		/// Read from the handler each time the binding asks; the view learns of a change only
		/// through a property change notification such as the one at the end of LoadSystemSettings.
		/// </summary>
		public bool EditableUserCal { get { return myHandler.HasUserCalibrattion; } }
        #endregion Fields and Properties

        #region event
        public delegate InstSettingsViewModel EventHandlerReturnInstSettingsViewModel(object sender, EventArgs args);

        /// <summary>
        /// Event to get instSettingsVM
        /// </summary>
        public event EventHandlerReturnInstSettingsViewModel CallGetInstSettingsViewModel
        {
            add { }
            remove { }
        } 
        #endregion

        #region constructor/destructor
        //Constructor
        public InstSystemSettingViewModel(InstrumentHandler handler)
        {
            // The handler has to be stored before LoadComboBoxItems runs, because that method
            // reads its capability lists.
            myHandler = handler;
            userTypeTable = new ObservableCollection<ComboBoxItem>();
            languageTable = new ObservableCollection<ComboBoxItem>();
            dateFormatTable = new ObservableCollection<ComboBoxItem>();
            displayDirTable = new ObservableCollection<ComboBoxItem>();
            // The tables are filled here and nowhere else in this class, so a later change to the
            // handler's capability lists does not reach them.
            LoadComboBoxItems();
        } 
        #endregion constructor/destructor

        /// <summary>
        /// Load initiial system settings
        /// </summary>
        /// <param name="settingData"></param>
        public void LoadSystemSettings(InstSettingsData settingData)
        {
            // Each stored code becomes a position in its table; for a table built from codes X, Y,
            // Z a stored Y gives index 1, while a null or unknown code gives 0 and so shows the
            // first entry.
            this.SelectedUserTypeIndex =
                new ApplicableProperty<int>(IndexFor(settingData.UserType, UserTypeTable), settingData.Modifies.IsModifiedUserType);

            this.SelectedLanguageIndex =
                new ApplicableProperty<int>(IndexFor(settingData.Language, LanguageTable), settingData.Modifies.IsModifiedLanguage);

            this.SelectedDateFormatIndex =
                new ApplicableProperty<int>(IndexFor(settingData.DateFormat, DateFormatTable), settingData.Modifies.IsModifiedDateFormat);

            this.SelectedDisplayDirIndex =
                new ApplicableProperty<int>(IndexFor(settingData.DisplayDir, DisplayDirTable), settingData.Modifies.IsModifiedDisplayDir);

            // This is assigned to the field directly; the notification at the end of the load
            // covers PassWord.
            this.adminPassword = settingData.Password;

            // Goes through the property, so this flag raises its own notification before the
            // notify-all below.
            this.IsPasswordModified = settingData.Modifies.IsModifiedPassword;

            this.Brightness = new ApplicableProperty<int>(settingData.Brightness, settingData.Modifies.IsModifiedBrightness);

            this.AutoPowerOffMin =
                new ApplicableProperty<int>(settingData.AutoPowerOffMin, settingData.Modifies.IsModifiedAutoPowerOffMin);

            this.CalIntervalHour = 
                new ApplicableProperty<int>(settingData.CalIntervalHour, settingData.Modifies.IsModifiedCalIntervalHour);

			// This is assigned to the field directly; the notification at the end of the load
			// covers IsApplyPCDate.
			this.isApplyPCDate = settingData.IsApplyPCDate;

			this.IsAnnualCalOn = new ApplicableProperty<bool>(settingData.IsAnualCalOn, settingData.Modifies.IsModifiedIsAnualCalOn);

            this.IsUserCalOn = new ApplicableProperty<bool>(settingData.IsUserCalOn, settingData.Modifies.IsModifiedIsUserCalOn);

            this.IsZeroCalSkipOn = new ApplicableProperty<bool>(settingData.IsZeroCalSkipOn, settingData.Modifies.IsModifiedIsZeroCalSkipOn);

            this.IsAutoPrintOn = new ApplicableProperty<bool>(settingData.IsAutoPrint, settingData.Modifies.IsModifiedIsAutoPrint);

            this.IsBeepOn = new ApplicableProperty<bool>(settingData.IsBeepOn, settingData.Modifies.IsModifiedIsBeepOn);

            this.IsTargetProtectOn = new ApplicableProperty<bool>(settingData.IsTargetProtectOn, settingData.Modifies.IsModifiedIsTargetProtectOn);

            this.IsWakeOnModeOn = new ApplicableProperty<bool>(settingData.IsWakeOnModeOn, settingData.Modifies.IsModifiedIsWakeOnModeOn);

			// Written to the field directly; like the password, it is announced by the notify-all
			// at the end.
			this.isEnableCheckAdmin = settingData.IsEnableAdminFunctionEnable;

			// Only this branch creates the admin check properties, and it decides from the flag in
			// the passed-in settings data.
			if (settingData.IsEnableAdminFunctionEnable)
            {
                this.IsCheckedAdminUserType =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminUserType, settingData.Modifies.IsModifiedIsCheckedAdminUserType);
                this.IsCheckedAdminLanguage =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminLanguage, settingData.Modifies.IsModifiedIsCheckedAdminLanguage);
                this.IsCheckedAdminDate =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminDate, settingData.Modifies.IsModifiedIsCheckedAdminDate);
                this.IsCheckedAdminBrightness =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminBrightness, settingData.Modifies.IsModifiedIsCheckedAdminBrightness);
                this.IsCheckedAdminBeep =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminBeep, settingData.Modifies.IsModifiedIsCheckedAdminBeep);
                this.IsCheckedAdminAutoPrint =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminAutoPrint, settingData.Modifies.IsModifiedIsCheckedAdminAutoPrint);
                this.IsCheckedAdminAutoPowerOff =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminAutoPowerOff, settingData.Modifies.IsModifiedIsCheckedAdminAutoPowerOff);
                this.IsCheckedAdminDisplayDir =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminDisplayDir, settingData.Modifies.IsModifiedIsCheckedAdminDisplayDir);
                this.IsCheckedAdminUserCal =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminUserCal, settingData.Modifies.IsModifiedIsCheckedAdminUserCal);
                this.IsCheckedAdminAnualCal =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminAnualCal,settingData.Modifies.IsModifiedIsCheckedAdminAnualCal);
                this.IsCheckedAdminCalInterval =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminCalInterval, settingData.Modifies.IsModifiedIsCheckedAdminCalInterval);
                this.IsCheckedAdminZeroCalSkip =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminZeroCalSkip, settingData.Modifies.IsModifiedIsCheckedAdminZeroCalSkip);
                this.IsCheckedAdminTargetProtect =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminTargetProtect, settingData.Modifies.IsModifiedIsCheckedAdminTargetProtect);
                this.IsCheckedAdminWakeOnMode =
                    new ApplicableProperty<bool>(settingData.IsCheckedAdminWakeOnMode, settingData.Modifies.IsModifiedIsCheckedAdminWakeOnMode);
            }

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Apply system changes to handler's setting data
        /// </summary>
		
        public void ApplySystemSettings()
        {
            // Index back to code: ElementAtOrDefault yields the default struct for an index
            // outside the table, whether negative or too large, so the stored code becomes null;
            // an empty table also gives null for index 0.
            myHandler.InstSettingsData.UserType = UserTypeTable.ElementAtOrDefault(SelectedUserTypeIndex.Value).ItemCode;
            myHandler.InstSettingsData.Language = LanguageTable.ElementAtOrDefault(SelectedLanguageIndex.Value).ItemCode;
            myHandler.InstSettingsData.DateFormat = DateFormatTable.ElementAtOrDefault(SelectedDateFormatIndex.Value).ItemCode;
            myHandler.InstSettingsData.DisplayDir = DisplayDirTable.ElementAtOrDefault(SelectedDisplayDirIndex.Value).ItemCode;

            myHandler.InstSettingsData.Brightness = Brightness.Value;
            myHandler.InstSettingsData.AutoPowerOffMin = AutoPowerOffMin.Value;
            myHandler.InstSettingsData.CalIntervalHour = CalIntervalHour.Value;
            // The password is written every time, whatever IsPasswordModified says; the flag
            // travels separately through ApplySettingModifies.
            myHandler.InstSettingsData.Password = adminPassword;

			// Written without any modified flag, matching how it is loaded.
			myHandler.InstSettingsData.IsApplyPCDate = isApplyPCDate;
			
			myHandler.InstSettingsData.IsAnualCalOn = IsAnnualCalOn.Value;
            myHandler.InstSettingsData.IsUserCalOn = IsUserCalOn.Value;
            myHandler.InstSettingsData.IsZeroCalSkipOn = IsZeroCalSkipOn.Value;
            myHandler.InstSettingsData.IsAutoPrint = IsAutoPrintOn.Value;
            myHandler.InstSettingsData.IsBeepOn = IsBeepOn.Value;
            myHandler.InstSettingsData.IsTargetProtectOn = IsTargetProtectOn.Value;
            myHandler.InstSettingsData.IsWakeOnModeOn = IsWakeOnModeOn.Value;

            // Gated on the handler's own settings data, not on the data passed to the last
            // LoadSystemSettings call; when false, the admin check values there are left as they
            // were.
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
                myHandler.InstSettingsData.IsCheckedAdminWakeOnMode = IsCheckedAdminWakeOnMode.Value;
            }

            // Runs after the values are copied, so the same settings data object gets both the new
            // values and their modified flags.
            ApplySettingModifies(myHandler.InstSettingsData);
        }

        /// <summary>
        /// Copies each wrapper's Modified state into settingData.Modifies; LoadSystemSettings reads
        /// these same flags back, so a later load starts with the same settings marked modified.
        /// </summary>
        private void ApplySettingModifies(InstSettingsData settingData)
        {
            settingData.Modifies.IsModifiedUserType = SelectedUserTypeIndex.Modified;
            settingData.Modifies.IsModifiedLanguage = SelectedLanguageIndex.Modified;
            settingData.Modifies.IsModifiedDateFormat = SelectedDateFormatIndex.Modified;
            settingData.Modifies.IsModifiedDisplayDir = SelectedDisplayDirIndex.Modified;

            settingData.Modifies.IsModifiedBrightness = Brightness.Modified;
            settingData.Modifies.IsModifiedAutoPowerOffMin = AutoPowerOffMin.Modified;
            settingData.Modifies.IsModifiedCalIntervalHour = CalIntervalHour.Modified;
            settingData.Modifies.IsModifiedPassword = IsPasswordModified;

			settingData.Modifies.IsModifiedIsAnualCalOn = IsAnnualCalOn.Modified;
			settingData.Modifies.IsModifiedIsUserCalOn = IsUserCalOn.Modified;
			settingData.Modifies.IsModifiedIsZeroCalSkipOn = IsZeroCalSkipOn.Modified;
			settingData.Modifies.IsModifiedIsAutoPrint = IsAutoPrintOn.Modified;
            settingData.Modifies.IsModifiedIsBeepOn = IsBeepOn.Modified;
            settingData.Modifies.IsModifiedIsTargetProtectOn = IsTargetProtectOn.Modified;
            settingData.Modifies.IsModifiedIsWakeOnModeOn = IsWakeOnModeOn.Modified;

            // Uses the flag on the object passed in, which ApplySystemSettings supplies as the
            // handler's settings data, so it matches the gate used there.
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
                settingData.Modifies.IsModifiedIsCheckedAdminWakeOnMode = IsCheckedAdminWakeOnMode.Modified;
            }
            
        }

        /// <summary>
        /// Returns true if this system settings is modified
        /// </summary>
        /// <returns></returns>
        public bool IsModified()
        {
            // Stops at the first modified setting; the order changes only how many checks run, not
            // the result.
            if (SelectedUserTypeIndex.Modified) return true;
            if (SelectedLanguageIndex.Modified) return true;
            if (SelectedDateFormatIndex.Modified) return true;
            if (SelectedDisplayDirIndex.Modified) return true;
            if (Brightness.Modified) return true;
            if (AutoPowerOffMin.Modified) return true;
            if (CalIntervalHour.Modified) return true;
            if (IsPasswordModified) return true;
            if (IsAnnualCalOn.Modified) return true;
            if (IsUserCalOn.Modified) return true;
            if (IsZeroCalSkipOn.Modified) return true;
            if (IsAutoPrintOn.Modified) return true;
            if (IsBeepOn.Modified) return true;
            if (IsTargetProtectOn.Modified) return true;
            if (IsWakeOnModeOn.Modified) return true;

            // Admin checks are read only under the handler's flag, the same gate
            // ApplySystemSettings uses.
            if (myHandler.InstSettingsData.IsEnableAdminFunctionEnable)
            {
                if (IsCheckedAdminUserType.Modified) return true;
                if (IsCheckedAdminLanguage.Modified) return true;
                if (IsCheckedAdminDate.Modified) return true;
                if (IsCheckedAdminBrightness.Modified) return true;
                if (IsCheckedAdminBeep.Modified) return true;
                if (IsCheckedAdminAutoPrint.Modified) return true;
                if (IsCheckedAdminAutoPowerOff.Modified) return true;
                if (IsCheckedAdminDisplayDir.Modified) return true;
                if (IsCheckedAdminUserCal.Modified) return true;
                if (IsCheckedAdminAnualCal.Modified) return true;
                if (IsCheckedAdminCalInterval.Modified) return true;
                if (IsCheckedAdminZeroCalSkip.Modified) return true;
                if (IsCheckedAdminTargetProtect.Modified) return true;
                if (IsCheckedAdminWakeOnMode.Modified) return true;
            }
            return false;
        }

        /// <summary>
        /// find and return the index by giving the ID(code)
        /// Returns 0 if not found
        /// </summary>
        /// <param name="iD"></param>
        /// <param name="from"></param>
        /// <returns></returns>
        private int IndexFor(string iD, ObservableCollection<ComboBoxItem> from)
        {
            // A null code goes straight to index 0 without scanning.
            if (iD == null) return 0;

            for (int i = 0; i < from.Count; i++)
            {
                // String equality here is ordinal and case-sensitive, and the first match wins, so
                // a code listed twice always maps to its first position.
                if (from[i].ItemCode == iD)
                {
                    return i;
                }
            }
            // A missing code gives the same result as a code found at position 0, so callers get
            // the first entry either way.
            return 0; // index not found
        }

        /// <summary>
        /// Setting up the ComboBoxItem list for each comboBoxes depending on 
        /// Inst setting ability
        /// </summary>
        private void LoadComboBoxItems()
        {
            // Add each combo box items
            for (int i = 0; i < myHandler.CapabilityofSettingItemList.UserTypeTable.Count; i++)
            {
                // Each entry takes its display text from local resources through the nested
                // struct's constructor.
                this.userTypeTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.UserTypeTable[i]));
            }

            for (int i = 0; i < myHandler.CapabilityofSettingItemList.LanguageTable.Count; i++)
            {
                this.languageTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.LanguageTable[i]));
            }

            for (int i = 0; i < myHandler.CapabilityofSettingItemList.DateForematTable.Count; i++)
            {
                this.dateFormatTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.DateForematTable[i]));
            }

            for (int i = 0; i < myHandler.CapabilityofSettingItemList.DisplayDirectionTable.Count; i++)
            {
                this.displayDirTable.Add(new ComboBoxItem(myHandler.CapabilityofSettingItemList.DisplayDirectionTable[i]));
            }
        }

        #region notifyPropertyChanged
        /// <summary>
        /// Passing null as the name tells bound views that every property may have changed, which
        /// LoadSystemSettings relies on.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged; 
        #endregion notifyPropertyChanged
    }
}
