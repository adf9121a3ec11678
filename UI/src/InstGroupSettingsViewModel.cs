/*
 * Holds the state behind the group settings page: 50 editable group names, a choice of target
 * filter, and five group filter slots. Each slot's drop-down omits groups already picked in the
 * other slots. LoadGroupSettingsData fills every table from an InstSettingsData and the handler's
 * capability list. It must run before the properties, IsModified or ApplyGroupSetting are used,
 * because the tables are null until then. selectedGroupFilterTable holds the current pick for each
 * slot. Every pick rebuilds all five option lists and marks the target filter as modified.
 * ApplyGroupSetting writes the values, and then their modified flags, back into
 * myHandler.InstSettingsData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace UI
{
    using DradeVio.Hathor.Libs.Infrastructure;

    /// <summary>
    /// Logic for InstGroupSettingsViewModel.
    /// </summary>
    public class InstGroupSettingsViewModel : INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="handler"></param>
        public InstGroupSettingsViewModel(Control.InstrumentHandler handler)
        {
            // The handler supplies the target filter options when loading. Its InstSettingsData is
            // the object ApplyGroupSetting writes to.
            myHandler = handler;

            // make null group instance.
            nullGroup = new GroupSettingsData(unSelectIndexForGroupFilter, unSelectGroupFilter);
        }
        #endregion

        #region Methods and events

        #region ApplyGroupSetting

        /// <summary>
        /// Writes the page back to the handler in this order: names, target filter, group filter
        /// numbers, admin checks, then the modified flags.
        /// </summary>
        public void ApplyGroupSetting()
        {
            // groupSettingTable holds exactly 50 groups after loading. The handler's name table
            // must have at least as many slots.
            for (int num = 0; num < 50; num++)
            {
                myHandler.InstSettingsData.AllGroupNameTable[num] = groupSettingTable[num].Name.Value;
            }

            // The index comes from IndexFor or the combo box, so it points into
            // TargetFilterSettingTable as loaded.
            myHandler.InstSettingsData.TargetFilter = TargetFilterSettingTable[selectedTargetFilterIndex].ItemCode;

            List<int> selectGroupFilterTable = new List<int>();
            foreach (GroupSettingsData group in selectedGroupFilterTable)
            {
                // An empty slot holds nullGroup, whose Num is 0. Example: slots group 3, empty,
                // group 7, empty, empty are stored as [3,0,7,0,0].
                selectGroupFilterTable.Add(group.Num);
            }
            myHandler.InstSettingsData.SelectGroupFilterTable = selectGroupFilterTable;

            // The admin properties are only created on load when this flag is set, so they are
            // read only under the same condition.
            if (myHandler.InstSettingsData.IsEnableAdminFunctionEnable)
            {
                myHandler.InstSettingsData.IsCheckedAdminTargetFilter = IsCheckedAdminTargetFilter.Value;
                myHandler.InstSettingsData.IsCheckedAdminGroupName = IsCheckedAdminGroupName.Value;
            }

            ApplySettingModifies(myHandler.InstSettingsData);
        }

        #endregion

        #region IsModified

        /// <summary>
        /// Returns true as soon as any tracked flag is set. IsModifiedTargetFilter also covers
        /// group filter picks, because every slot setter raises it.
        /// </summary>
        public bool IsModified()
        {
            if (IsModifiedTargetFilter)
            {
                return true;
            }

            if (IsModifiedTargetFilter)
            {
                return true;
            }

            for (int num = 0; num < 50; num++)
            {
                if (groupSettingTable[num].Name.Modified)
                {
                    return true;
                }
            }

            if (myHandler.InstSettingsData.IsEnableAdminFunctionEnable)
            {
                if (IsCheckedAdminTargetFilter.Modified)
                {
                    return true;
                }

                if (IsCheckedAdminGroupName.Modified)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region LoadGroupSettingsData

        public void LoadGroupSettingsData(Control.InstSettingsData settingData)
        {
            // Each of the 50 group names needs its own modified flag.
            HathorAssert.Assert2(50 == settingData.Modifies.IsModifiedAllGroupNameTable.Count, "IsModifiedAllGroupNameTable Count Error", "LoadGroupSettingsData");

            // Set GroupSettingTable
            groupSettingTable = new ObservableCollection<GroupSettingsData>();
            bool isGroupNameModified = false;
            for (int num = 0; num < 50; num++)
            {
                bool isModifedGroupName = settingData.Modifies.IsModifiedAllGroupNameTable[num];
                // Group numbers run from 1 to 50, so group n sits at groupSettingTable[n-1]. Every
                // name edit calls OnGroupChangedAction, which sets the title flag.
                groupSettingTable.Add(new GroupSettingsData(num+1, settingData.AllGroupNameTable[num], OnGroupChangedAction, isModifedGroupName));
                if (isModifedGroupName)
                {
                    isGroupNameModified = true;
                }
            }

            // Set TargetFilterSettingTable
            targetFilterSettingTable = new ObservableCollection<ComboBoxItem>();
            // The options come from the handler's capability list, not from settingData. A saved
            // code that is not in the list falls back to index 0.
            foreach(string targetFilter in myHandler.CapabilityofSettingItemList.TargetFilterTable)
            {
                targetFilterSettingTable.Add(new ComboBoxItem(targetFilter));
            }

            // Load Settings
            selectedTargetFilterIndex = IndexFor(settingData.TargetFilter, targetFilterSettingTable);
            // This needs targetFilterSettingTable and selectedTargetFilterIndex to be set first.
            // The fields are assigned directly so that loading does not mark the target filter as
            // modified.
            EnableToEditGroupFilter = CheckIsEnableToEditGroupFilter();
            // This needs the 50 groups above, because it maps each group number to a group
            // instance.
            SetSelectedGroupFilterTable(settingData.SelectGroupFilterTable);
            // The option lists are built from the saved numbers themselves, not from the slot
            // table.
            LoadGroupSettingTable(settingData.SelectGroupFilterTable);

            // Set Modifies
            IsModifiedTargetFilter = settingData.Modifies.IsModifiedTargetFilter || settingData.Modifies.IsModifiedSelectGroupFilterTable;

            // Set Modified Flag of Title
            IsModifiedTitleGroupName = isGroupNameModified;

            // Set Admin Check
            isEnableCheckAdmin = settingData.IsEnableAdminFunctionEnable;
            // When admin functions are off, both admin properties stay null.
            if (settingData.IsEnableAdminFunctionEnable)
            {
                IsCheckedAdminGroupName = new ApplicableProperty<bool>(settingData.IsCheckedAdminGroupName, settingData.Modifies.IsModifiedIsCheckedAdminGroupName);
                IsCheckedAdminTargetFilter = new ApplicableProperty<bool>(settingData.IsCheckedAdminTargetFilter, settingData.Modifies.IsModifiedIsCheckedAdminTargetFilter);
            }

            // The page is built before this runs, so its bindings read every value again.
            OnPropertyChanged(null);
        }

        #endregion

        #region Load GroupSetting

        /// <summary>
        /// Rebuilds all five option lists from one group number per slot, with index 0 to 4
        /// standing for filters 1 to 5. Each filter setter calls this with the new selection before
        /// storing it.
        /// </summary>
        private void LoadGroupSettingTable(List<int> selectedIndex)
        {
            SelectedGroupSettingTableForFilter1 = LoadSelectedGroupSettingTableForFilter(0, selectedIndex);
            SelectedGroupSettingTableForFilter2 = LoadSelectedGroupSettingTableForFilter(1, selectedIndex);
            SelectedGroupSettingTableForFilter3 = LoadSelectedGroupSettingTableForFilter(2, selectedIndex);
            SelectedGroupSettingTableForFilter4 = LoadSelectedGroupSettingTableForFilter(3, selectedIndex);
            SelectedGroupSettingTableForFilter5 = LoadSelectedGroupSettingTableForFilter(4, selectedIndex);
        }

        /// <summary>
        /// Maps group numbers to instances: 0 becomes the shared nullGroup and n becomes
        /// groupSettingTable[n-1]. Example: [3,0,7] gives group 3, nullGroup, group 7. A number
        /// above 50 or below 0 would be out of range. The SelectedGroupFilter getters read five
        /// entries from the result.
        /// </summary>
        private void SetSelectedGroupFilterTable(List<int> list)
        {
            selectedGroupFilterTable = new List<GroupSettingsData>();
            foreach (int index in list)
            {
                if (index != unSelectIndexForGroupFilter)
                {
                    selectedGroupFilterTable.Add(groupSettingTable[index - 1]);
                }
                else
                {
                    selectedGroupFilterTable.Add(nullGroup);
                }
            }
        }

        /// <summary>
        /// Starts from all 50 groups and removes every group picked in another slot. It keeps this
        /// slot's own pick and puts nullGroup first. Example: with [3,0,7,0,0] and filterNum 0,
        /// group 7 is removed, giving nullGroup, groups 1 to 6 and 8 to 50, for 50 items in all.
        /// </summary>
        private ObservableCollection<GroupSettingsData> LoadSelectedGroupSettingTableForFilter(int filterNum, List<int> selected)
        {
            ObservableCollection<GroupSettingsData> selectedGroupSettingTableForFilter = new ObservableCollection<GroupSettingsData>();
            foreach (GroupSettingsData group in groupSettingTable)
            {
                selectedGroupSettingTableForFilter.Add(group);
            }

            for (int num = 0; num < selected.Count; num++)
            {
                if (selected[num] != unSelectIndexForGroupFilter && num != filterNum)
                {
                    // Remove finds the item by reference, because GroupSettingsData does not
                    // override Equals and the lists share the instances held in groupSettingTable.
                    // If the same group appears twice, the second removal finds nothing and does
                    // nothing.
                    selectedGroupSettingTableForFilter.Remove(groupSettingTable[selected[num] - 1]);
                }
            }

            selectedGroupSettingTableForFilter.Insert(0, nullGroup);

            return selectedGroupSettingTableForFilter;
        }

        /// <summary>
        /// Searches by ItemCode and returns the first match. A null code or no match returns 0. An
        /// empty list also returns 0.
        /// </summary>
        private int IndexFor(string iD, ObservableCollection<ComboBoxItem> from)
        {
            if (iD == null)
            {
                return 0;
            }

            for (int num = 0; num < from.Count; num++)
            {
                if (from[num].ItemCode == iD)
                {
                    return num;
                }
            }
            // default
            return 0;
        }

        #endregion

        #region ApplyModifies

        /// <summary>
        /// Load combined both flags into IsModifiedTargetFilter with OR, so that one value is
        /// written back to both of them.
        /// </summary>
        private void ApplySettingModifies(Control.InstSettingsData settingData)
        {
            settingData.Modifies.IsModifiedTargetFilter = IsModifiedTargetFilter;
            settingData.Modifies.IsModifiedSelectGroupFilterTable = IsModifiedTargetFilter;


            // Set Modifies of GroupName
            for (int num = 0; num < 50; num++)
            {
                settingData.Modifies.IsModifiedAllGroupNameTable[num] = groupSettingTable[num].Name.Modified;
            }

            // Set Modifies of Admin Check
            if (settingData.IsEnableAdminFunctionEnable)
            {
                settingData.Modifies.IsModifiedIsCheckedAdminTargetFilter = IsCheckedAdminTargetFilter.Modified;
                settingData.Modifies.IsModifiedIsCheckedAdminGroupName = IsCheckedAdminGroupName.Modified;
            }
        }

        #endregion

        #endregion

        #region Properties

        #region TargetFilter
        public ObservableCollection<ComboBoxItem> TargetFilterSettingTable
        {
            get { return targetFilterSettingTable; }
            set
            {
                targetFilterSettingTable = value;
                OnPropertyChanged("TargetFilterSettingTable");
            }
        }

        /// <summary>
        /// Each set from the view marks the target filter as modified, even if the index is
        /// unchanged. Editability is recomputed before listeners are told.
        /// </summary>
        public int SelectedTargetFilterIndex
        {
            get
            {
                return selectedTargetFilterIndex;
            }
            set
            {
                selectedTargetFilterIndex = value;
                EnableToEditGroupFilter = CheckIsEnableToEditGroupFilter();
                OnPropertyChanged("SelectedTargetFilterIndex");
                OnTargetFilterChangedAction();
            }
        }

        public bool EnableToEditGroupFilter
        {
            get
            {
                return isEnableToEditFilterGroup;
            }
            set
            {
                isEnableToEditFilterGroup = value;
                OnPropertyChanged("EnableToEditGroupFilter");
            }
        }

        #endregion

        #region GroupFilters

        public ObservableCollection<GroupSettingsData> SelectedGroupSettingTableForFilter1
        {
            get
            {
                return groupSettingTableForFilter1;
            }
            set
            {
                groupSettingTableForFilter1 = value;
                OnPropertyChanged("SelectedGroupSettingTableForFilter1");
            }
        }

        /// <summary>
        /// A null value is ignored. The option lists are rebuilt from the new selection before slot
        /// 0 is stored. isLoadingFilter1 drops any set that arrives while this one is still
        /// running, for example from a binding that reacts to the replaced lists.
        /// </summary>
        public GroupSettingsData SelectedGroupFilter1
        {
            get
            {
                return selectedGroupFilterTable[0];
            }
            set
            {
                if (!isLoadingFilter1)
                {
                    isLoadingFilter1 = true;
                    if (value != null)
                    {
                        LoadGroupSettingTable(ChangeSelectedIndexForGroupFilter(0, value.Num));
                        selectedGroupFilterTable[0] = value;
                        OnPropertyChanged("SelectedGroupFilter1");
                        OnTargetFilterChangedAction();
                    }
                    isLoadingFilter1 = false;
                }
            }
        }

        public ObservableCollection<GroupSettingsData> SelectedGroupSettingTableForFilter2
        {
            get
            {
                return groupSettingTableForFilter2;
            }
            set
            {
                groupSettingTableForFilter2 = value;
                OnPropertyChanged("SelectedGroupSettingTableForFilter2");
            }
        }

        /// <summary>
        /// Same as SelectedGroupFilter1, for slot 1, guarded by isLoadingFilter2.
        /// </summary>
        public GroupSettingsData SelectedGroupFilter2
        {
            get
            {
                return selectedGroupFilterTable[1];
            }
            set
            {
                if (!isLoadingFilter2)
                {
                    isLoadingFilter2 = true;
                    if (value != null)
                    {
                        LoadGroupSettingTable(ChangeSelectedIndexForGroupFilter(1, value.Num));
                        selectedGroupFilterTable[1] = value;
                        OnPropertyChanged("SelectedGroupFilter2");
                        OnTargetFilterChangedAction();
                    }
                    isLoadingFilter2 = false;
                }
            }
        }

        public ObservableCollection<GroupSettingsData> SelectedGroupSettingTableForFilter3
        {
            get
            {
                return groupSettingTableForFilter3;
            }
            set
            {
                groupSettingTableForFilter3 = value;
                OnPropertyChanged("SelectedGroupSettingTableForFilter3");
            }
        }

        /// <summary>
        /// Same as SelectedGroupFilter1, for slot 2, guarded by isLoadingFilter3.
        /// </summary>
        public GroupSettingsData SelectedGroupFilter3
        {
            get
            {
                return selectedGroupFilterTable[2];
            }
            set
            {
                if (!isLoadingFilter3)
                {
                    isLoadingFilter3 = true;
                    if (value != null)
                    {
                        LoadGroupSettingTable(ChangeSelectedIndexForGroupFilter(2, value.Num));
                        selectedGroupFilterTable[2] = value;
                        OnPropertyChanged("SelectedGroupFilter3");
                        OnTargetFilterChangedAction();
                    }
                    isLoadingFilter3 = false;
                }
            }
        }

        public ObservableCollection<GroupSettingsData> SelectedGroupSettingTableForFilter4
        {
            get
            {
                return groupSettingTableForFilter4;
            }
            set
            {
                groupSettingTableForFilter4 = value;
                OnPropertyChanged("SelectedGroupSettingTableForFilter4");
            }
        }

        /// <summary>
        /// Same as SelectedGroupFilter1, for slot 3, guarded by isLoadingFilter4.
        /// </summary>
        public GroupSettingsData SelectedGroupFilter4
        {
            get
            {
                return selectedGroupFilterTable[3];
            }
            set
            {
                if (!isLoadingFilter4)
                {
                    isLoadingFilter4 = true;
                    if (value != null)
                    {
                        LoadGroupSettingTable(ChangeSelectedIndexForGroupFilter(3, value.Num));
                        selectedGroupFilterTable[3] = value;
                        OnPropertyChanged("SelectedGroupFilter4");
                        OnTargetFilterChangedAction();
                    }
                    isLoadingFilter4 = false;
                }
            }
        }

        public ObservableCollection<GroupSettingsData> SelectedGroupSettingTableForFilter5
        {
            get
            {
                return groupSettingTableForFilter5;
            }
            set
            {
                groupSettingTableForFilter5 = value;
                OnPropertyChanged("SelectedGroupSettingTableForFilter5");
            }
        }

        /// <summary>
        /// Same as SelectedGroupFilter1, for slot 4, guarded by isLoadingFilter5.
        /// </summary>
        public GroupSettingsData SelectedGroupFilter5
        {
            get
            {
                return selectedGroupFilterTable[4];
            }
            set
            {
                if (!isLoadingFilter5)
                {
                    isLoadingFilter5 = true;
                    if (value != null)
                    {
                        LoadGroupSettingTable(ChangeSelectedIndexForGroupFilter(4, value.Num));
                        selectedGroupFilterTable[4] = value;
                        OnPropertyChanged("SelectedGroupFilter5");
                        OnTargetFilterChangedAction();
                    }
                    isLoadingFilter5 = false;
                }
            }
        }

        /// <summary>
        /// Returns the current group numbers with one slot replaced, and leaves
        /// selectedGroupFilterTable unchanged. Example: [3,0,7,0,0], filterNum 1 and to 5 give
        /// [3,5,7,0,0].
        /// </summary>
        private List<int> ChangeSelectedIndexForGroupFilter(int filterNum, int to)
        {
            List<int> result = new List<int>();
            for (int num = 0; num < selectedGroupFilterTable.Count; num++)
            {
                if (num != filterNum)
                {
                    result.Add(selectedGroupFilterTable[num].Num);
                }
                else
                {
                    result.Add(to);
                }
            }

            return result;
        }

        #endregion

        #region GroupSetting

        /// <summary>
        /// Setting this replaces only the name table. The five filter option lists keep the old
        /// instances until they are rebuilt.
        /// </summary>
        public ObservableCollection<GroupSettingsData> GetGroupSettingsData
        {
            get 
            {
                return groupSettingTable;
            }
            set
            {
                groupSettingTable = value;
                OnPropertyChanged("GetGroupSettingsData");
            }
        }

        #endregion

        #region IsCheckedAdminTargetFilter

        /// <summary>
        /// Set only by LoadGroupSettingsData.
        /// </summary>
        public bool IsEnableCheckAdmin
        {
            get { return isEnableCheckAdmin; }
        }

        /// <summary>
        /// Both properties stay null unless admin functions were enabled at load.
        /// </summary>
        public ApplicableProperty<bool> IsCheckedAdminGroupName { get; private set; }
        public ApplicableProperty<bool> IsCheckedAdminTargetFilter { get; private set; }
        #endregion

        #region CheckIsEnableToEditGroupFilter

        /// <summary>
        /// Group filters can be edited only when the chosen option's code is this one. The table
        /// must be loaded and the index in range.
        /// </summary>
        private bool CheckIsEnableToEditGroupFilter()
        {
            if ( targetFilterSettingTable[selectedTargetFilterIndex].ItemCode == "ID_STCONFIG_TARGET_FILTER_ONLY_SELECTED_GROUP")
            {
                return true;
            }
            return false;
        }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// The handler is copied to a local before the null check. A null name makes bindings
        /// re-read every property.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region for modified.

        /// <summary>
        /// Stands for both the target filter and the group filter picks.
        /// </summary>
        public bool IsModifiedTargetFilter
        {
            get { return isModifiedTargetFilter; }
            set { isModifiedTargetFilter = value; OnPropertyChanged("IsModifiedTargetFilter"); }
        }

        public void OnTargetFilterChangedAction()
        {
            IsModifiedTargetFilter = true;
        }

        /// <summary>
        /// Set on load if any name was flagged and again on each name edit. Only a reload clears
        /// it.
        /// </summary>
        public bool IsModifiedTitleGroupName
        {
            get { return isModifiedTitleGroupName; }
            set { isModifiedTitleGroupName = value; OnPropertyChanged("IsModifiedTitleGroupName"); }
        }

        public void OnGroupChangedAction()
        {
            IsModifiedTitleGroupName = true;
        }

        #endregion
        #endregion

        #region Data members

        private Control.InstrumentHandler myHandler;
        private ObservableCollection<GroupSettingsData> groupSettingTable;
        private ObservableCollection<GroupSettingsData> groupSettingTableForFilter1;
        private ObservableCollection<GroupSettingsData> groupSettingTableForFilter2;
        private ObservableCollection<GroupSettingsData> groupSettingTableForFilter3;
        private ObservableCollection<GroupSettingsData> groupSettingTableForFilter4;
        private ObservableCollection<GroupSettingsData> groupSettingTableForFilter5;
        private string unSelectGroupFilter = "---";
        /// <summary>
        /// One entry per filter slot, with nullGroup for an empty slot.
        /// </summary>
        private List<GroupSettingsData> selectedGroupFilterTable;
        /// <summary>
        /// Re-entry guards, one per filter slot setter.
        /// </summary>
        private bool isLoadingFilter1 = false;
        private bool isLoadingFilter2 = false;
        private bool isLoadingFilter3 = false;
        private bool isLoadingFilter4 = false;
        private bool isLoadingFilter5 = false;
        private ObservableCollection<ComboBoxItem> targetFilterSettingTable;
        private int selectedTargetFilterIndex;
        private bool isEnableToEditFilterGroup;
        private bool isEnableCheckAdmin;
        private bool isModifiedTitleGroupName;
        private bool isModifiedTargetFilter;
        /// <summary>
        /// Real groups are numbered from 1, so 0 marks an empty slot.
        /// </summary>
        private int unSelectIndexForGroupFilter = 0;
        /// <summary>
        /// One shared instance is both the first item of every option list and the value of every
        /// empty slot.
        /// </summary>
        private GroupSettingsData nullGroup;
        #endregion

        #region inner class

        #region GroupSettingsData

        /// <summary>
        /// Pairs a group number with an editable name that carries its own modified flag. Any
        /// property change on the name calls the given action.
        /// </summary>
        public class GroupSettingsData
        {
            #region constructor

            public GroupSettingsData(int num, string name,  Action onChangedAction = null, bool modified = false)
            {
                Num = num;
                Name = new ApplicableProperty<string>(name, modified);

                _propertyChangedEventHandler = new PropertyChangedEventHandler((_, __) => { onChangedAction(); });
                Name.PropertyChanged += _propertyChangedEventHandler;
            }

            #endregion

            #region dispose

            ~GroupSettingsData()
            {
                Name.PropertyChanged -= _propertyChangedEventHandler;
            }

            #endregion
            #region Properties

            /// <summary>
            /// 1 to 50 for real groups, and 0 for nullGroup.
            /// </summary>
            public int Num { get; set; }

            public ApplicableProperty<string> Name { get; set; }

            #endregion

            #region Data members

            private PropertyChangedEventHandler _propertyChangedEventHandler;

            #endregion
        }

        #endregion

        #endregion


    }
}
