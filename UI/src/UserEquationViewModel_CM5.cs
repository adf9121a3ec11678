using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;

/// <summary>
/// UI controls and related programs
/// </summary>
namespace UI
{ 
    /// <summary>
    /// ViewModel Of User equation screen
    /// </summary>
    public class UserEquationViewModel_CM5: INotifyPropertyChanged
    {
        #region Constant
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This is the single limit for the formula. It is bound to the TextBox MaxLength and used
        /// by the view's length checks for keypad keys and pastes.
        /// </summary>
        private const int MAX_LENGTH_USER_EQUATION_FOMULA = 100;
        #endregion Constant

        #region Member Variables
        /// <summary>User index item select list (for itemcode)</summary>
        private ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserEquationItemForDisplay> userEquationItemTable;
        private int selectedUserEquationItemIndex;
        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userIndexItems">List of user indexes</param>
        public UserEquationViewModel_CM5(ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserEquationItemForDisplay> userIndexItems)
        {
            userEquationItemTable = userIndexItems;
            // The first item is preselected so Insert works without the user choosing. With an
            // empty list, index 0 is out of range and the view's guard skips the insert.
            SelectedUserEquationItemIndex = 0;

            // An empty placeholder lets the view read Value.Length before
            // SetEditingUserEquationFomula supplies the real formula.
            EditingUserEquationFomula = new ApplicableProperty<string>(string.Empty, false);
        }
        #endregion Constructor
        #region method

        /// <summary>
        /// Set EditingUserEquationFomula
        /// </summary>
        /// <param name="fomula">User equation fomula</param>
        public void SetEditingUserEquationFomula(ApplicableProperty<string> fomula)
        {
            // The property setter raises no notification, so it is raised here to make the TextBox
            // binding follow the new instance.
            EditingUserEquationFomula = fomula;
            OnPropertyChanged("EditingUserEquationFomula");
        }

        #endregion method

        #region Property
        /// <summary>User index item select list (for itemcode)</summary>
        public ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserEquationItemForDisplay> UserEquationItemTable
        {
            get { return userEquationItemTable;  }
        }
        /// <summary>User index item selected list (for itemcode)</summary>
        public int SelectedUserEquationItemIndex
        {
            get
            {
                return selectedUserEquationItemIndex;
            }
            set
            {
                selectedUserEquationItemIndex = value;
                OnPropertyChanged("SelectedUserEquationItemIndex");
            }
        }
        /// <summary>
        /// User equation fomula
        /// </summary>
        public ApplicableProperty<string> EditingUserEquationFomula { get; set; }
        /// <summary>
        /// Maximum number of characters in user equation input text box
        /// </summary>
        public int INPUT_MAX_LENGTH
        {
            get
            {
                return MAX_LENGTH_USER_EQUATION_FOMULA;
            }
        }
        /// <summary>
        /// Decimal separator character of the current culture info
        /// </summary>
        public string KeyDecimalSeparator
        {
            get
            {
                // This depends on the culture, so the decimal key inserts whatever separator the
                // current culture uses.
                return Control.NumericUtil.CurrentCultureNumberDecimalSeparator;
            }
        }
        #endregion Property

        #region INotifyPropertyChanged Methods
        /// <summary>Notify a property change</summary>
        /// <param name="name">Property name</param>
        protected void OnPropertyChanged(string name)
        {
            // There are no subscribers until the view binds.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion INotifyPropertyChanged Methods
    }
}
