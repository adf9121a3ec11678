/*
 * Records which parts of one user equation entry changed: four bool flags plus a list holding one
 * bool per class-table row, and IsModified combines them.
 */
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// ユーザー色差式少数クラス変更状態クラス
    /// </summary>
    public class ModifiedUserIndexData
    {
        #region *** メソッド ***
        /// <summary>
        /// ユーザー色差式少数クラス変更状態クラスを生成します。
        /// </summary>
        public ModifiedUserIndexData()
        {
            IsModifiedUserEquationName = false;
            IsModifiedUserIndexFormula = false;
            IsModifieUserClassName = false;
            IsModifieUserClassNum = false;
            // Created empty so IsModified can scan the list on a fresh instance; Any over an empty
            // list yields false, whereas a null list would make it throw ArgumentNullException.
            IsModifieUserClassTable = new List<bool>();
        }

        /// <summary>
        /// ユーザー色差式少数クラス変更状態のデータを与えて、
        /// ユーザー色差式少数クラス変更状態クラスを生成します。
        /// </summary>
        /// <param name="isModifiedUserEquationName">色差式名の変更状態</param>
        /// <param name="isModifiedUserIndexFormula">色差式式の変更状態</param>
        /// <param name="isModifieUserClassName">識別少数クラス名の変更状態</param>
        /// <param name="isModifieUserClassNum">識別少数クラス番号の変更状態</param>
        /// <param name="isModifieUserClassTable">識別少数クラステーブルの変更状態</param>
        public ModifiedUserIndexData(bool isModifiedUserEquationName,
                                    bool isModifiedUserIndexFormula,
                                    bool isModifieUserClassName,
                                    bool isModifieUserClassNum, 
                                    IList<bool> isModifieUserClassTable)
        {
            IsModifiedUserEquationName = isModifiedUserEquationName;
            IsModifiedUserIndexFormula = isModifiedUserIndexFormula;
            IsModifieUserClassName = isModifieUserClassName;
            IsModifieUserClassNum = isModifieUserClassNum;
            // Stores the caller's list reference, so later changes the caller makes to that list
            // show up here. Passing null is accepted, but IsModified then throws whenever all four
            // bool flags are false.
            IsModifieUserClassTable = isModifieUserClassTable;
        }
        #endregion

        #region *** プロパティ ***
        /// <summary>
        /// 色差式名の変更状態を取得または設定します。
        /// </summary>
        public bool IsModifiedUserEquationName { get; set; }

        /// <summary>
        /// 色差式式の変更状態を取得または設定します。
        /// </summary>
        public bool IsModifiedUserIndexFormula { get; set; }

        /// <summary>
        /// 識別少数クラス名の変更状態を取得または設定します。
        /// </summary>
        public bool IsModifieUserClassName { get; set; }

        /// <summary>
        /// 識別少数クラス番号の変更状態を取得または設定します。
        /// </summary>
        public bool IsModifieUserClassNum { get; set; }

        /// <summary>
        /// 識別少数クラステーブルの変更状態を取得または設定します。
        /// </summary>
        public IList<bool> IsModifieUserClassTable { get; set; }
        #endregion

        /// <summary>
        /// 変更されているかを取得します。
        /// </summary>
        /// <returns>いずれかが変更されている場合はtrue</returns>
        public bool IsModified()
        {
            // Because || stops at the first true operand, the table is scanned only when all four
            // bools are false. With IsModifiedUserEquationName true, the result is true even if
            // the table is null.
            return IsModifiedUserEquationName ||
                    IsModifiedUserIndexFormula ||
                    IsModifieUserClassName ||
                    IsModifieUserClassNum ||
                    IsModifieUserClassTableData();
        }

        /// <summary>
        /// 識別少数クラステーブルが変更されているかを取得します。
        /// </summary>
        /// <returns>いずれかの行が変更されている場合はtrue</returns>
        private bool IsModifieUserClassTableData()
        {
            // Stops at the first true row: for rows [false, true, false] it returns true at index
            // 1, and an empty list gives false.
            return IsModifieUserClassTable.Any(isModified => isModified == true);
        }
    }
}
