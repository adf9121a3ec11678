/*
 * Edits the number of user classes and keeps the class table's row count in step with it. The view
 * model's InputUserClassNum setter refuses a count of 1, copies accepted values into
 * EditingUserClassNum and raises InputUserClassNum; the view answers by clearing, growing or
 * trimming EditingUserClassTable. Rows are copied by position into
 * SaveDeletedEditingUserClassTable before removal, so growing the table again restores their
 * threshold, comment and modified flag. Each row's UIV label names the threshold of the row after
 * it, and the last row gets an open-ended label. Key filters limit threshold and comment input.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Control;
using Xceed.Wpf.Toolkit;

namespace UI
{
  public class UserClassViewModel_CM5 : INotifyPropertyChanged
  {
    /// <summary>
    /// Set by the view's Spinned handler and cleared by every InputUserClassNum assignment, so a
    /// spin can be told apart from typed entry.
    /// </summary>
    public bool InputUserClassNumSpinned { get; set; } = false;

    /// <summary>
    /// Comment length limit checked by the comment key filters.
    /// </summary>
    private const int MAX_LENGTH_COMMENT = 6;

    public event PropertyChangedEventHandler PropertyChanged;

    public UserClassViewModel_CM5()
    {
    }

    private int inputUserClassNum;

    /// <summary>
    /// A count of 1 is never stored: a spin from 0 to 1 jumps to 2, a spin from 2 to 1 drops to 0,
    /// and any other 1 keeps the previous value. EditingUserClassNum must be set before a value
    /// that changes the count arrives.
    /// </summary>
    public int InputUserClassNum
    {
      set
      {
        int tmp = value;

        if (tmp == 1)
        {
          if (InputUserClassNumSpinned)
          {
            switch (inputUserClassNum)
            {
              case 0: tmp = 2; break;
              case 2: tmp = 0; break;
              default: tmp = inputUserClassNum; break;
            }
          }
          else
          {
            tmp = inputUserClassNum;
          }

        }
        // Cleared on every assignment so a later typed value is not treated as a spin.
        InputUserClassNumSpinned = false;

        if (inputUserClassNum != tmp)
        {
          inputUserClassNum = tmp;

          // The shared property is written only when it differs; InputUserClassNum is raised last,
          // so the view already reads the synced EditingUserClassNum.
          if (EditingUserClassNum.Value != inputUserClassNum)
          {
            EditingUserClassNum.Value = inputUserClassNum;
            OnPropertyChanged("EditingUserClassNum");
          }

          OnPropertyChanged("InputUserClassNum");
        }
      }

      get
      {
        return inputUserClassNum;
      }
    }


    public ApplicableProperty<int> EditingUserClassNum { get; private set; }

    public int INPUT_COMMENT_MAX_LENGTH
    {
      get
      {
        return MAX_LENGTH_COMMENT;
      }
    }

    public ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay> EditingUserClassTable { get; private set; }

    public IList<UserClassDataCM5> SaveDeletedEditingUserClassTable { get; private set; }
  
    /// <summary>
    /// Table, count property and saved list are all assigned before InputUserClassNum, because the
    /// setter dereferences EditingUserClassNum and a changed count makes the view use the table and
    /// saved list at once.
    /// </summary>
    public void SetClassInfo(ApplicableProperty<int> userClassNum, ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay> userClassTable, IList<UserClassDataCM5> saveDeletedEditingUserClassTable)
    {
      EditingUserClassTable = userClassTable;
      EditingUserClassNum = userClassNum;
      SaveDeletedEditingUserClassTable = saveDeletedEditingUserClassTable;
      InputUserClassNum = userClassNum.Value;
      
      OnPropertyChanged("EditingUserClassNum");
      OnPropertyChanged("EditingUserClassTable");
    }

    protected void OnPropertyChanged(string name)
    {
      // Local copy so an unsubscribe between the null check and the call cannot leave a null
      // handler.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(name));
      }
    }
  }
  /// <summary>
  /// UserClassView.xaml の相互作用ロジック
  /// </summary>
  public partial class UserClassView_CM5 : UserControl
  {
    private UserClassViewModel_CM5 _userClassViewModel;
    private System.Action<object, System.ComponentModel.PropertyChangedEventArgs, int> onChangedAction;
    /// <summary>
    /// Regex class matching any character other than the current culture's decimal separator,
    /// digits and minus.
    /// </summary>
    private static readonly string NOT_INPUTENABLE_CHARACTER_THRESHOLD_FORMAT = "[^{0}0123456789-]";
    /// <summary>
    /// Matches any character outside the range from space to '}'.
    /// </summary>
    private static readonly string NOT_INPUTENABLE_CHARACTER_COMMENT = "[^ -}]";
    private string notInputenableCharacters = string.Empty;

    public UserClassView_CM5()
    {
      InitializeComponent();

      _userClassViewModel = new UserClassViewModel_CM5();
      DataContext = _userClassViewModel;

      notInputenableCharacters = string.Format(NOT_INPUTENABLE_CHARACTER_THRESHOLD_FORMAT, Control.NumericUtil.CurrentCultureNumberDecimalSeparator);
      _userClassViewModel.PropertyChanged += UserClassViewModelPropertyChanged;
    }

    public void SetClassInfo(ApplicableProperty<int> userClassNum, ObservableCollection<InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay> userClassTable, System.Action<object, System.ComponentModel.PropertyChangedEventArgs, int> changedAction, IList<UserClassDataCM5> saveDeletedUserClassTable)
    {
      // Stored before the view-model call, because a changed count can make AddData create rows
      // with this callback during that call.
      onChangedAction = changedAction;

      _userClassViewModel.SetClassInfo(userClassNum, userClassTable, saveDeletedUserClassTable);
    }

    ~UserClassView_CM5()
    {
      // Detaches the handler added in the constructor.
      _userClassViewModel.PropertyChanged -= UserClassViewModelPropertyChanged;
    }

    private void UserClassViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Only count changes matter here; they arrive after EditingUserClassNum is synced.
      if (e.PropertyName == "InputUserClassNum")
      {
        ClassNumInputBox_ValueChanged();
      }
    }

    /// <summary>
    /// Zero saves and then empties the table; a count above the row count adds rows; anything else
    /// trims, and an unchanged count only rewrites the last row's label.
    /// </summary>
    private void ClassNumInputBox_ValueChanged()
    {
      int inputClassnum = _userClassViewModel.EditingUserClassNum.Value;

      if (inputClassnum == 0)
      {
        SaveDeletedUserClassData();
        ClearUserClass();
      }
      else if (inputClassnum > _userClassViewModel.EditingUserClassTable.Count)
      {
        AddData(inputClassnum);
      }
      else
      {
        DeleteData(inputClassnum);
      }
    }

    private void ClearUserClass()
    {
      _userClassViewModel.EditingUserClassTable.Clear();
    }

    /// <summary>
    /// Grows the table to userClassNum rows. Going from 2 rows to 4: row 2 loses its open-ended
    /// label, rows 3 and 4 come from saved entries 2 and 3 when those exist, and rows 2 and 3 get
    /// labels naming the thresholds of rows 3 and 4.
    /// </summary>
    private void AddData(int userClassNum)
    {
      // Label for a row that is not last; GetUivStringWithThreshold extends this text with the
      // next row's threshold.
      string uivStr = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN");

      int currentCount = _userClassViewModel.EditingUserClassTable.Count;

      int num = _userClassViewModel.EditingUserClassTable.Count;

      // The old last row stops being last, so its open-ended label is replaced.
      if (num > 0)
      {
        _userClassViewModel.EditingUserClassTable[num - 1].UIV = uivStr;
      }
      // An empty table gets its first row here, passing false as the sixth constructor argument
      // where later rows pass true; its label names saved entry 1's threshold when that entry
      // exists.
      if (num == 0)
      {
        if (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > num)
        {
          string saveDeletedUivStr = (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > num + 1) ? GetUivStringWithThreshold(_userClassViewModel.SaveDeletedEditingUserClassTable[num + 1].Threshold) : uivStr;
          UserClassDataCM5 SaveDeletedData = _userClassViewModel.SaveDeletedEditingUserClassTable[num];
          _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay(
                                                  num + 1, SaveDeletedData.Threshold, SaveDeletedData.Comment, saveDeletedUivStr, SaveDeletedData.IsModified, false, onChangedAction));
        }
        else
        {
          _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay(
                                                  num + 1, string.Empty, string.Empty, uivStr, true, false, onChangedAction));
        }
        num++;
      }

      // Adds the middle rows, indexes num through userClassNum - 2.
      for (; num < userClassNum - 1; num++)
      {
        if (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > num)
        {
          string saveDeletedUivStr = (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > num + 1) ? GetUivStringWithThreshold(_userClassViewModel.SaveDeletedEditingUserClassTable[num + 1].Threshold) : uivStr;
          UserClassDataCM5 SavedDelectedData = _userClassViewModel.SaveDeletedEditingUserClassTable[num];
          _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay(
                                                        num + 1, SavedDelectedData.Threshold, SavedDelectedData.Comment, saveDeletedUivStr, SavedDelectedData.IsModified, true, onChangedAction));

          // The first row appended after the existing ones gives the old last row its next
          // threshold, overriding the plain label set above.
          if (currentCount == num && num > 0)
          {
            _userClassViewModel.EditingUserClassTable[num - 1].UIV = GetUivStringWithThreshold(SavedDelectedData.Threshold);
          }
        }
        else
        {
          _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay(
                                                  num + 1, string.Empty, string.Empty, uivStr, true, true, onChangedAction));
        }
      }

      // The last row's label leaves out the closing resource text.
      uivStr = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV");
      if (_userClassViewModel.SaveDeletedEditingUserClassTable.Count > num)
      {
        UserClassDataCM5 saveDeletedData = _userClassViewModel.SaveDeletedEditingUserClassTable[num];
        _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay(
                                                                num + 1, saveDeletedData.Threshold, saveDeletedData.Comment, uivStr, saveDeletedData.IsModified, true, onChangedAction));
        // The predecessor's label is rewritten with the restored threshold.
        if (num > 0)
        {
          _userClassViewModel.EditingUserClassTable[num - 1].UIV = GetUivStringWithThreshold(saveDeletedData.Threshold);
        }
      }
      else
      {
        // New rows get an empty threshold and comment and true where restored rows pass their
        // saved IsModified.
        _userClassViewModel.EditingUserClassTable.Add(new InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay(
                                                                num + 1, string.Empty, string.Empty, uivStr, true, true, onChangedAction));
      }
    }

    /// <summary>
    /// Saves every current row, then removes rows from the end down to userClassNum, so AddData can
    /// restore them later; the remaining last row gets the open-ended label. When userClassNum
    /// equals the row count, nothing is removed.
    /// </summary>
    private void DeleteData(int userClassNum)
    {
      SaveDeletedUserClassData();

      int num = _userClassViewModel.EditingUserClassTable.Count;

      for (; num > userClassNum; num--)
      {
        _userClassViewModel.EditingUserClassTable.RemoveAt(num - 1);
      }

      if (num > 0)
      {
        _userClassViewModel.EditingUserClassTable[num - 1].UIV = ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " + ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV");
      }
    }

    /// <summary>
    /// Label for a row that has a successor: the three resource texts followed by the next row's
    /// threshold.
    /// </summary>
    private string GetUivStringWithThreshold(string threshold)
    {
      return ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_LESS_THAN") + " " +
        ResourceConverter.LocalResourceConvert("ID_STCONFIG_USERCLASSLIST_UIV") + " " +
        ResourceConverter.LocalResourceConvert("ID_STCONFIG_INEQUALITY_SIGN_GREATER_THAN") + " " + 
        threshold;
    }

    /// <summary>
    /// Copies the table into the saved list by position, overwriting existing entries and appending
    /// past their end; saved entries beyond the table are kept. With five saved entries and three
    /// rows, entries 0 to 2 are overwritten and 3 and 4 stay, so trimming 5 to 3 to 2 still keeps
    /// rows 4 and 5.
    /// </summary>
    private void SaveDeletedUserClassData()
    {
      int saveCount = _userClassViewModel.SaveDeletedEditingUserClassTable.Count;
      int num = 0;

      foreach (InstUserIndexSettingsViewModel_CM5.UserClassTableForDisplay info in _userClassViewModel.EditingUserClassTable)
      {
        UserClassDataCM5 Data = new UserClassDataCM5(info.Num, info.Threshold.Value, info.Comment.Value, info.IsModified);

        if (saveCount > num)
        {
          _userClassViewModel.SaveDeletedEditingUserClassTable[num] = Data;
        }
        else
        {
          _userClassViewModel.SaveDeletedEditingUserClassTable.Add(Data);
        }

        num++;
      }
    }

    private bool IsCanInputKeyThreshold(string inputkey)
    {
      return !Regex.IsMatch(inputkey, notInputenableCharacters);
    }

    private void ThresholdInputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      // Cancels input text that contains any disallowed character.
      if (!IsCanInputKeyThreshold(e.Text))
      {
        e.Handled = true;
      }
    }

    private void ThresholdInputBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      if (!(sender is TextBox))
      {
        return;
      }

      // Space is blocked at key level, since WPF text boxes do not pass it through
      // PreviewTextInput.
      if (e.Key == Key.Space)
      {
        e.Handled = true;
      }
    }

    private bool IsCanInputKeyComment(string inputkey)
    {
      return !Regex.IsMatch(inputkey, NOT_INPUTENABLE_CHARACTER_COMMENT);
    }

    /// <summary>
    /// With the limit of 6, length 6 passes and 7 fails.
    /// </summary>
    private bool IsCanInputLengthComment(int length)
    {
      return length <= _userClassViewModel.INPUT_COMMENT_MAX_LENGTH;
    }

    /// <summary>
    /// Both the character rule and the length rule must hold.
    /// </summary>
    private bool IsCanInputStringComment(string text)
    {
      if (!IsCanInputKeyComment(text))
      {
        return false;
      }

      return IsCanInputLengthComment(text.Length);
    }

    private void CommentInputBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      // Checks characters only; the space key is handled in CommentInputBox_PreviewKeyDown.
      if (!IsCanInputKeyComment(e.Text))
      {
        e.Handled = true;
      }
    }

    private void CommentInputBox_PreviewKeyDown(object sender, KeyEventArgs e)
    {
      TextBox textBox = sender as TextBox;
      if (textBox == null)
      {
        return;
      }

      // Space is allowed only while the comment has room: with 6 characters already typed, 7
      // exceeds the limit and the key is blocked.
      if (e.Key == Key.Space)
      {
        if (!IsCanInputLengthComment(textBox.Text.Length + 1))
        {
          e.Handled = true;
        }
      }
    }

    private void ClassNumInputBox_Spinned(object sender, SpinEventArgs e)
    {
      // Marks the next InputUserClassNum assignment as a spin, so the setter steps over 1 instead
      // of reverting.
      _userClassViewModel.InputUserClassNumSpinned = true;
    }
  }
}
