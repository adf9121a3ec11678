/*
 * Drives a combo box that picks one default tolerance area and shows only that area's sub view.
 * The constructor first fills ToleranceTable with one entry per DefaultAreaKeyEnum value. It then
 * builds one sub view per key in the handler's DefaultToleranceDataDictionary, and each is hidden
 * unless its key matches the selected table entry. Setting SelectedToleranceIndex re-runs that
 * visibility test for every sub view. LoadDefaultSettings and ApplyDefaultSettings pass each key's
 * tolerance data and modified flags to the matching sub view model, and IsModified polls all of
 * those sub view models.
 */
using Control;
using DradeVio.Hathor.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace UI
{
    public class InstDefaultSettingsViewModel_700d : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies InstSettingsData for building the sub views and for ApplyDefaultSettings; it is
        /// assigned only in the constructor.
        /// </summary>
        private CM700dInstrumentHandler myHandler = null;

        /// <summary>
        /// Position in ToleranceTable, not an enum value; 0 selects the first table entry.
        /// </summary>
        private int selecedToleranceIndex = 0;

        // プロパティ変更時に発生するイベント
        public event PropertyChangedEventHandler PropertyChanged;

        public InstDefaultSettingsViewModel_700d(CM700dInstrumentHandler handler)
        {
            myHandler = handler;

            //  ComboBoxの値を設定する。
            this.IsEventCall = false;
            // Must run before LoadToleranceViewDictionary, because GetVisibility reads
            // ToleranceTable[selectedIndex], which does not exist until this call builds it.
            LoadComboBoxItems();
            LoadToleranceViewDictionary();
            
        }

        // プロパティ
        public ObservableCollection<ToleranceComboBoxItem> ToleranceTable
        {
            get;
            private set;
        }


        public IDictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, InstDefaultSettingsViewerSub_700d> ToleranceViewDictionary
        {
            get;
            private set;
        }

        /// <summary>
        /// False from the constructor and while the setter below updates visibility and notifies;
        /// it becomes true only after the first changed selection finishes.
        /// </summary>
        public bool IsEventCall { get; private set; }

       
        public int SelectedToleranceIndex
        {
            get
            {
               return selecedToleranceIndex;
            }
            set
            {
                // Assigning the current index again is ignored, so neither the visibility pass nor
                // the notification runs.
                if(selecedToleranceIndex != value)
                {
                    IsEventCall = false;                
                    this.selecedToleranceIndex = value;
                    // Visibility is switched before PropertyChanged fires, so listeners already
                    // see only the chosen view as Visible.
                    this.ChangeViewVisibility(this.selecedToleranceIndex);
                    OnPropertyChanged("SelectedToleranceIndex");
                    IsEventCall = true;
                }
            }
        }

        public bool IsModified()
        {
            // True as soon as one sub view model reports a change; an empty dictionary gives
            // false.
            return  ToleranceViewDictionary.Any(view => view.Value.MyViewModel.IsModified());
        }

        /// <summary>
        /// Data and modified flags come from the supplied settingData, not from the handler, and
        /// are matched to each view by its key.
        /// </summary>
        public void LoadDefaultSettings(CM700dInstSettingsData settingData)
        {
            foreach(var view in ToleranceViewDictionary)
            {
                DefaultToleranceData toleranceData;
                // If a view's key is missing from settingData, HathorAssert.Assert2 is called with
                // false.
                if (!settingData.DefaultToleranceDataDictionary.TryGetValue(view.Key, out toleranceData))
                {
                    HathorAssert.Assert2(false, "DefaultToleranceData Get Error");
                }

                DefaultToleranceDataModifies toleranceDataModified;
                if (!settingData.Modifies.IsModifiedDefaultToleranceDataDictionary.TryGetValue(view.Key, out toleranceDataModified))
                {
                    HathorAssert.Assert2(false, "Modified DefaultToleranceData Get Error");
                }

                view.Value.MyViewModel.LoadDefaultSettings(toleranceData, toleranceDataModified);


            }
        }

        /// <summary>
        /// Same per-key lookup as LoadDefaultSettings, but it reads the handler's current
        /// InstSettingsData and calls each sub view model's ApplyDefaultSettings.
        /// </summary>
        public void ApplyDefaultSettings()
        {
            foreach (var view in ToleranceViewDictionary)
            {
                DefaultToleranceData toleranceData;
                if (!myHandler.InstSettingsData.DefaultToleranceDataDictionary.TryGetValue(view.Key, out toleranceData))
                {
                    HathorAssert.Assert2(false, "DefaultToleranceData Get Error");
                }

                DefaultToleranceDataModifies toleranceDataModified;
                if (!myHandler.InstSettingsData.Modifies.IsModifiedDefaultToleranceDataDictionary.TryGetValue(view.Key, out toleranceDataModified))
                {
                    HathorAssert.Assert2(false, "Modified DefaultToleranceData Get Error");
                }

                view.Value.MyViewModel.ApplyDefaultSettings(toleranceData, toleranceDataModified);


            }
        }


        // 実際にイベントを発生させるメソッド
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }


        /// <summary>
        /// Rebuilds every sub view and resets the index through the field, so no PropertyChanged is
        /// raised. Views exist only for keys in the handler's dictionary, while ToleranceTable
        /// lists every enum value, so selecting an entry with no view collapses all views.
        /// </summary>
        public void LoadToleranceViewDictionary()
        {
            this.ToleranceViewDictionary = new Dictionary<CM700dInstSettingsData.DefaultAreaKeyEnum, InstDefaultSettingsViewerSub_700d>();
            this.selecedToleranceIndex = 0;

            foreach (var defaultToleranceData in myHandler.InstSettingsData.DefaultToleranceDataDictionary)
            {
                var subView = new InstDefaultSettingsViewerSub_700d(new InstDefaultSettingsViewSubModel_700d(defaultToleranceData.Key,myHandler));
                subView.Visibility = this.GetVisibility(defaultToleranceData.Key,this.selecedToleranceIndex);
                this.ToleranceViewDictionary.Add(defaultToleranceData.Key,subView);
            }

        }

        private void LoadComboBoxItems()
        {

            string StringResourceText = ResourceConverter.LocalResourceConvert("ID_STCONFIG_DEFAULT_TOLERANCE_NAME");

            this.ToleranceTable = new ObservableCollection<ToleranceComboBoxItem>();

            // Enum.GetValues returns the members sorted by their underlying values, so table index
            // 0 maps to the lowest key.
            foreach (CM700dInstSettingsData.DefaultAreaKeyEnum key in Enum.GetValues(typeof(CM700dInstSettingsData.DefaultAreaKeyEnum)))
            {
                // The label is the localized text with the key's numeric value appended, so a key
                // of value 3 shows as that text followed by 3.
                this.ToleranceTable.Add(new ToleranceComboBoxItem(key,  string.Format("{0}{1}", StringResourceText, (int)key)));
            }

            this.selecedToleranceIndex = 0;
        }

        /// <summary>
        /// The parameter is a table index, not a key; each view becomes Visible only if its key
        /// equals ToleranceTable[selectedKey].ItemCode.
        /// </summary>
        private void ChangeViewVisibility(int selectedKey)
        {

            foreach (var toleranceView in this.ToleranceViewDictionary)
            {
                toleranceView.Value.Visibility = this.GetVisibility(toleranceView.Key, selectedKey);
            }
        }

        private Visibility GetVisibility(CM700dInstSettingsData.DefaultAreaKeyEnum key, int selectedKey)
        {
            // An index outside ToleranceTable makes the indexer throw ArgumentOutOfRangeException.
            // Example: if the table holds keys 1, 2 and 3 and the index is 1, only the view for
            // key 2 is Visible.
            return (key != this.ToleranceTable[selectedKey].ItemCode) ? Visibility.Collapsed : Visibility.Visible;
        }

        // ComboBoxのアイテム用構造体
        public struct ToleranceComboBoxItem
        {
            /// <summary>
            /// Pairs the enum key used for visibility matching with the text the combo box shows.
            /// </summary>
            public ToleranceComboBoxItem(CM700dInstSettingsData.DefaultAreaKeyEnum itemCode, string displayText)
            {
                this.ItemCode = itemCode;
                this.DisplayText = displayText;
            }

            public CM700dInstSettingsData.DefaultAreaKeyEnum ItemCode { get; set; }
            public string DisplayText { get; set; }
        }
    }
}
