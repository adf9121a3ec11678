/*
 * Drives a combo box that selects one measurement condition and shows only that condition's sub
 * view. The constructor fills ConditionTable with one entry per CM700dConditionDataKeyEnum value
 * but leaves ConditionViewDictionary null. LoadConditionViewDictionary must therefore run before
 * IsModified, the load and apply methods, or any selection change, because each of them walks that
 * dictionary. Changing SelectedConditionIndex re-tests every sub view's key against the chosen
 * table entry. The load and apply methods pass each key's condition data and modified flags to its
 * sub view model; load reads a supplied settings object, and apply reads the handler.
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
    public class InstMeasurementSettingsViewModel_700d : INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies InstSettingsData to LoadConditionViewDictionary and
        /// ApplyMeasureConditionSettings; it is assigned only in the constructor.
        /// </summary>
        private CM700dInstrumentHandler myHandler = null;

        /// <summary>
        /// Index into ConditionTable, not an enum value.
        /// </summary>
        private int selectedConditionIndex = 0;

        // プロパティ変更時に発生するイベント
        public event PropertyChangedEventHandler PropertyChanged;

        public InstMeasurementSettingsViewModel_700d(CM700dInstrumentHandler handler)
        {
            myHandler = handler;

            // ComboBxoのアイテム設定
            this.LoadComboBoxItems();

        }

        // プロパティ
        public ObservableCollection<ConditionComboBoxItem> ConditionTable
        {
            get;
            private set;
        }

        public IDictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, InstMeasurementSettingsViewerSub_700d> ConditionViewDictionary
        {
            get;
            private set;
        }

        public int SelectedConditionIndex
        {
            get
            {
                return this.selectedConditionIndex;
            }
            set
            {
                // Reassigning the current index is ignored, so neither the visibility pass nor the
                // notification runs.
                if(selectedConditionIndex != value)
                {
                    this.selectedConditionIndex = value;
                    // Visibility is switched before listeners are notified, so they see the new
                    // view already shown.
                    this.ChangeViewVisibility(this.selectedConditionIndex);
                    OnPropertyChanged("SelectedConditionIndex");
                }

            }
        }



        /// <summary>
        /// モデルの変更情報を取得
        /// </summary>
        public bool IsModified()
        {
            // False for an empty dictionary; true as soon as one sub view model reports a change.
            return this.ConditionViewDictionary.Any(view => view.Value.ViewModel.IsModified());
        }

        /// <summary>
        /// Data and modified flags come from the supplied settingData, not from the handler. A view
        /// key missing from either dictionary triggers HathorAssert.Assert2 with false.
        /// </summary>
        public void LoadMeasureConditionSettings(CM700dInstSettingsData settingData)
        {
            foreach (var view in this.ConditionViewDictionary)
            {
                CM700dConditionData conditionData;
                if (!settingData.CM700dConditionDataDictionary.TryGetValue(view.Key, out conditionData))
                {
                    HathorAssert.Assert2(false, "ConditionData Get Error");
                }

                CM700dConditionDataModifies conditionDataModified;
                if(!settingData.Modifies.IsModifiedCM700dConditionDataDictionary.TryGetValue(view.Key, out conditionDataModified))
                {
                    HathorAssert.Assert2(false, "Modified Data Get Error");
                }

                view.Value.ViewModel.LoadMeasureConditionSettings(conditionData, conditionDataModified);

            }
        }

        /// <summary>
        /// Same lookup as LoadMeasureConditionSettings, but against the handler's current
        /// InstSettingsData, and each result goes to the sub view model's
        /// ApplyMeasureConditionSettings.
        /// </summary>
        public void ApplyMeasureConditionSettings()
        {
            foreach (var view in this.ConditionViewDictionary)
            {
                CM700dConditionData conditionData;
                if (!myHandler.InstSettingsData.CM700dConditionDataDictionary.TryGetValue(view.Key, out conditionData))
                {
                    HathorAssert.Assert2(false, "ConditionData Get Error");
                }

                CM700dConditionDataModifies conditionDataModified;
                if (!myHandler.InstSettingsData.Modifies.IsModifiedCM700dConditionDataDictionary.TryGetValue(view.Key, out conditionDataModified))
                {
                    HathorAssert.Assert2(false, "Modified Data Get Error");
                }

                view.Value.ViewModel.ApplyMeasureConditionSettings(conditionData, conditionDataModified);

            }
        }

        /// <summary>
        /// Replaces the dictionary and resets the index through the field without notifying. A sub
        /// view is created only for keys in the handler's CM700dConditionDataDictionary, and each
        /// starts Visible only if its key matches ConditionTable[0].
        /// </summary>
        public void LoadConditionViewDictionary()
        {
            this.ConditionViewDictionary = new Dictionary<CM700dInstSettingsData.CM700dConditionDataKeyEnum, InstMeasurementSettingsViewerSub_700d>();
            this.selectedConditionIndex = 0;

            foreach (var conditionData in myHandler.InstSettingsData.CM700dConditionDataDictionary)
            {
                var subView = new InstMeasurementSettingsViewerSub_700d(new InstMeasurementSettingsViewSubModel_700d(conditionData.Key, myHandler));
                subView.Visibility = this.GetVisibility(conditionData.Key,this.selectedConditionIndex);
                this.ConditionViewDictionary.Add(conditionData.Key,subView);
            }

        }

        // 実際にイベントを発生させるメソッド
        protected void OnPropertyChanged(string name)
        {
            // Checks for subscribers first, because an event with no handlers is null.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        private void LoadComboBoxItems()
        {

            string StringResourceText = ResourceConverter.LocalResourceConvert("ID_MEASUREMENT_CONDITION");

            this.ConditionTable = new ObservableCollection<ConditionComboBoxItem>();

            foreach (CM700dInstSettingsData.CM700dConditionDataKeyEnum key in Enum.GetValues(typeof(CM700dInstSettingsData.CM700dConditionDataKeyEnum)))
            {
                // The display text is the localized label with the key's numeric value appended,
                // so a key of value 2 appears as that label followed by 2.
                this.ConditionTable.Add(new ConditionComboBoxItem(key,  string.Format("{0}{1}", StringResourceText, (int)key)));
            }

            this.selectedConditionIndex = 0;
        }

        /// <summary>
        /// Despite its name, selectedKey is an index into ConditionTable, not a key.
        /// </summary>
        private void ChangeViewVisibility(int selectedKey)
        {

            foreach (var conditionView in this.ConditionViewDictionary)
            {
                conditionView.Value.Visibility = this.GetVisibility(conditionView.Key, selectedKey);
            }
        }


        private Visibility GetVisibility(CM700dInstSettingsData.CM700dConditionDataKeyEnum key, int selectedKey)
        {
            // An index outside ConditionTable throws from the indexer; otherwise only the view
            // whose key equals that entry's ItemCode is Visible.
            return (key != this.ConditionTable[selectedKey].ItemCode) ? Visibility.Collapsed : Visibility.Visible;
        }



        // ComboBoxのアイテム用構造体
        public struct ConditionComboBoxItem
        {
            /// <summary>
            /// Keeps the enum key used for matching sub views alongside the text the combo box
            /// shows.
            /// </summary>
            public ConditionComboBoxItem(CM700dInstSettingsData.CM700dConditionDataKeyEnum itemCode, string displayText)
            {
                this.ItemCode = itemCode;
                this.DisplayText = displayText;
            }

            public CM700dInstSettingsData.CM700dConditionDataKeyEnum ItemCode { get; set; }
            public string DisplayText { get; set; }
        }

    }
}
