/*
 * Records which parts of one user-defined index were changed: its equation name, its index
 * formula, its class count, and one flag per class-table entry. IsModified reports true when any
 * of the three flags or any table entry is set.
 */
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// CM5 機器設定ユーザー定義変更管理情報
    /// </summary>
    public class CM5ModifiedUserIndexData
    {
        #region Constructor

        /// <summary>
        /// CM5 機器設定ユーザー定義変更管理情報
        /// </summary>
        public CM5ModifiedUserIndexData()
        {
            IsModifiedUserEquationName = false;
            IsModifiedUserIndexFormula = false;
            IsModifieUserClassNum = false;
            // An empty list makes IsModifieUserClassTableData return false, so a freshly built
            // object reports no change.
            IsModifieUserClassTable = new List<bool>();
        }

        /// <summary>
        /// CM5 機器設定ユーザー定義変更管理情報
        /// </summary>
        public CM5ModifiedUserIndexData(
            bool isModifiedUserEquationName,
            bool isModifiedUserIndexFormula,
            bool isModifieUserClassNum,
            IList<bool> isModifieUserClassTable)
        {
            IsModifiedUserEquationName = isModifiedUserEquationName;
            IsModifiedUserIndexFormula = isModifiedUserIndexFormula;
            IsModifieUserClassNum = isModifieUserClassNum;
            // The list is stored by reference, so later changes the caller makes to it show up in
            // IsModified. A null list makes IsModified throw once the three flags are all false,
            // because Any rejects a null source.
            IsModifieUserClassTable = isModifieUserClassTable;
        }

        #endregion

        #region Data
        /// <summary>
        /// 指標用語変更フラグ
        /// </summary>
        public bool IsModifiedUserEquationName { get; set; }

        /// <summary>
        /// 指標演算式変更フラグ
        /// </summary>
        public bool IsModifiedUserIndexFormula { get; set; }

        /// <summary>
        /// 系統名称詳細設定の設定本数変更フラグ
        /// </summary>
        public bool IsModifieUserClassNum { get; set; }
        
        /// <summary>
        /// 系統名称詳細設定の指標範囲（最大値）変更フラグ
        /// </summary>
        public IList<bool> IsModifieUserClassTable { get; set; }

        /// <summary>
        /// 機器設定ユーザー定義の何かしらのデータが変更されているかを返却する
        /// </summary>
        /// <returns>true : モデルの内部データを変更している、false : モデルの内部データに変更がない</returns>
        public bool IsModified()
        {
            // The || operators stop at the first true flag, so the table list is inspected only
            // when the three scalar flags are all false.
            return IsModifiedUserEquationName || IsModifiedUserIndexFormula || IsModifieUserClassNum || IsModifieUserClassTableData();
        }

        /// <summary>
        /// ユーザー定義用の系統名称詳細設定の何かしらのデータが変更されているかを返却する
        /// </summary>
        /// <returns>true : データを変更している、false : データに変更がない</returns>
        private bool IsModifieUserClassTableData()
        {
            // True if at least one entry is true; an empty list gives false.
            return IsModifieUserClassTable.Any(isModified => isModified);
        }

        #endregion

    }
}
