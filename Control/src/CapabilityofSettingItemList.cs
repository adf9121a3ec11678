/*
 * Holds lists of string entries, one per setting group (measurement and illumination conditions,
 * display conditions, instrument-check settings, target settings), plus a fixed two-entry ON/OFF
 * list. The constructor starts every list empty except ON/OFF. Each settable property accepts a
 * replacement list only while the current list is empty, and throws otherwise, so each table can
 * be filled once. Getters return the live list, so adding items through a getter also counts as
 * filling that table. No order between tables is required, because each guard checks only its own
 * field.
 */
using System;
using System.Collections.Generic;

namespace Control
{
    /// <summary>
    /// Instances share no static state; each new instance starts with its own empty tables, so code
    /// that fills the tables and code that reads them must use the same instance.
    /// </summary>
    public class CapabilityofSettingItemList
    {
        //ON・OFFのテーブル
        List<string> onOffTable;
        //測定条件/照明・観察条件 Areaのテーブル
        private List<string> measCondAreaTable;
        //測定条件/照明・観察条件 Modeのテーブル
        private List<string> measCondModeTable;
        //測定条件/照明・観察条件 SCIEのテーブル
        private List<string> measCondScieTable;
        //測定条件/照明・観察条件 UVのテーブル
        private List<string> measCondUvTable;
        //測定条件/照明・観察条件 表示データのテーブル
        private List<string> displayTypeTable;
        //測定条件/照明・観察条件 Illuminant1のテーブル
        private List<string> illuminant1Table;
        //測定条件/照明・観察条件 Illuminant2のテーブル
        private List<string> illuminant2Table;
        //測定条件/照明・観察条件 Observer1のテーブル
        private List<string> observer1Table;
        //測定条件/照明・観察条件 Observer2のテーブル
        private List<string> observer2Table;        
        //測定条件/表示条件 色空間のテーブル
        private List<string> colorSpaceTable;
        //測定条件/表示条件 色差式のテーブル
        private List<string> equationTable;
        //測定条件/表示条件 カスタム項目のテーブル
        private List<string> customItemTable;
        //測定条件/表示条件 判定のテーブル
        private List<string> toleranceTable;
        //測定条件/表示条件 使用する枠のテーブル
        private List<string> userTypeTable;
        //Insチェック設定/日付フォーマットのテーブル
        private List<string> dateForematTable;
        //Insチェック設定/言語のテーブル
        private List<string> languageTable;
        //Insチェック設定/測定モードのテーブル
        private List<string> saveModeTable;
        //Insチェック設定/機器モードのテーブル
        private List<string> instrumentModeTable;
        //Insチェック設定/表示の向きのテーブル
        private List<string> displayDirectionTable;
        //Target/ターゲットフィルタのテーブル
        private List<string> targetFilterTable;
        //Target/表示データのテーブル
        private List<string> displayDataTable;
        //Target/ユーザー色差式項目のテーブル
        private List<string> userEquationItemTable;

        //コンストラクタ
        public CapabilityofSettingItemList()
		{
            // Every list is created here rather than left null because each setter reads Count on
            // the current field before deciding; a null field would throw NullReferenceException
            // instead of accepting the first assignment.
            measCondAreaTable = new List<string>();
            measCondModeTable = new List<string>();
            measCondScieTable = new List<string>();
            measCondUvTable = new List<string>();
            displayTypeTable = new List<string>();
            illuminant1Table = new List<string>();
            illuminant2Table = new List<string>();
            observer1Table = new List<string>();
            observer2Table = new List<string>();
            colorSpaceTable = new List<string>();
            equationTable = new List<string>();
            customItemTable = new List<string>();
            toleranceTable = new List<string>();
            userTypeTable = new List<string>();
            dateForematTable = new List<string>();
            languageTable = new List<string>();
            saveModeTable = new List<string>();
            instrumentModeTable = new List<string>();
            displayDirectionTable = new List<string>();

            // The ON/OFF table is the only one given contents at construction and has no setter,
            // so it cannot be replaced, though callers can still change the returned list.
            onOffTable = new List<string>();
            // Insertion order sets the indexes: the ON entry is at index 0 and the OFF entry at
            // index 1.
            onOffTable.Add("ID_STCONFIG_SYSTEM_ON");
            onOffTable.Add("ID_STCONFIG_SYSTEM_OFF");

            // The three target tables are created last but start empty and follow the same
            // once-only setter rule as the others.
            targetFilterTable = new List<string>();
            displayDataTable = new List<string>();
            userEquationItemTable = new List<string>();
        }

        //ON・OFFのテーブル
        public List<string> OnOffTable
        {
            // Read-only, and every call returns the same list instance.
            get
            {
                return onOffTable;
            }
        }

        //測定条件/照明・観察条件 Areaのテーブル
        public List<string> MeasCondAreaTable
        {
            // Returns the live list, so MeasCondAreaTable.Add("x") on a fresh instance makes Count
            // 1, and any later assignment to this property then throws.
            get
            {
                return measCondAreaTable;
            }
            set
            {
                // Replacement is allowed only while the list is empty. Assigning a two-item list
                // to a fresh instance succeeds and a second assignment throws. Assigning an empty
                // list leaves Count at 0, so another assignment is still accepted.
                if (measCondAreaTable.Count == 0)
                {
                    // Stores the caller's reference, so items the caller later adds to its own
                    // list appear here too. A null value is stored as given and is what the getter
                    // then returns.
                    measCondAreaTable = value;
                }
                else
                {
                    // Rejection leaves the existing list untouched, and the caller receives a base
                    // Exception with no message.
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 Modeのテーブル
        public List<string> MeasCondModeTable
        {
            get
            {
                return measCondModeTable;                
            }
            set
            {
                // This guard checks only the mode field, so a filled Area table has no effect on
                // whether this assignment succeeds.
                if (measCondModeTable.Count == 0)
                {
                    measCondModeTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 SCIEのテーブル
        public List<string> MeasCondScieTable
        {
            get
            {
                return measCondScieTable;                
            }
            set
            {
                // Filling the SCIE table succeeds even if every other table is already filled,
                // since only this field's Count is read.
                if (measCondScieTable.Count == 0)
                {
                    measCondScieTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 UVのテーブル
        public List<string> MeasCondUvTable
        {
            get
            {
                return measCondUvTable;                
            }
            set
            {
                // Example: assigning ["a"] and then ["b"] keeps ["a"] and throws on the second
                // call.
                if (measCondUvTable.Count == 0)
                {
                    measCondUvTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 表示データのテーブル
        public List<string> DisplayTypeTable
        {
            get
            {
                return displayTypeTable;                
            }
            set
            {
                // The getter and setter share one field, so calling Clear() on the returned list
                // brings Count back to 0 and reopens this setter.
                if (displayTypeTable.Count == 0)
                {
                    displayTypeTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 Illuminant1のテーブル
        public List<string> Illuminant1Table
        {
            get
            {
                return illuminant1Table;                
            }
            set
            {
                // Illuminant1 and Illuminant2 are separate fields, so a list stored in one does
                // not block assignment to the other.
                if (illuminant1Table.Count == 0)
                {
                    illuminant1Table = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 Illuminant2のテーブル
        public List<string> Illuminant2Table
        {
            get
            {
                return illuminant2Table;                
            }
            set
            {
                // If the same list instance is passed to both illuminant properties, they share
                // it, and items added through one getter show up in the other.
                if (illuminant2Table.Count == 0)
                {
                    illuminant2Table = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 Observer1のテーブル
        public List<string> Observer1Table
        {
            get
            {
                return observer1Table;                
            }
            set
            {
                // The check runs before the assignment, so a rejected Observer1 list is never
                // stored and the current entries remain.
                if (observer1Table.Count == 0)
                {
                    observer1Table = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/照明・観察条件 Observer2のテーブル
        public List<string> Observer2Table
        {
            get
            {
                return observer2Table;                
            }
            set
            {
                // Observer1Table and Observer2Table can be set in either order; neither guard
                // looks at the other table.
                if (observer2Table.Count == 0)
                {
                    observer2Table = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }        
        //測定条件/表示条件 色空間のテーブル
        public List<string> ColorSpaceTable
        {
            get
            {
                return colorSpaceTable;                
            }
            set
            {
                // Entries are stored as given, with no duplicate or empty-string check, so
                // ["x","x"] is accepted on a fresh instance.
                if (colorSpaceTable.Count == 0)
                {
                    colorSpaceTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/表示条件 色差式のテーブル
        public List<string> EquationTable
        {
            get
            {
                return equationTable;                
            }
            set
            {
                // Once this table has items, replacing it requires emptying the current list
                // through the getter and then assigning.
                if (equationTable.Count == 0)
                {
                    equationTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/表示条件 カスタム項目のテーブル
        public List<string> CustomItemTable
        {
            get
            {
                return customItemTable;                
            }
            set
            {
                // After a successful assignment this field refers to the caller's list, and the
                // empty list made in the constructor is no longer referenced here.
                if (customItemTable.Count == 0)
                {
                    customItemTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/表示条件 判定のテーブル
        public List<string> ToleranceTable
        {
            get
            {
                return toleranceTable;                
            }
            set
            {
                // Same once-only rule; a list passed here that is also held elsewhere can still be
                // changed by its other holders after it is stored.
                if (toleranceTable.Count == 0)
                {
                    toleranceTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //測定条件/表示条件 使用する枠のテーブル
        public List<string> UserTypeTable
        {
            get
            {
                return userTypeTable;                
            }
            set
            {
                // The guard reads Count on the stored list, not on value, so what the incoming
                // list holds never affects whether it is accepted.
                if (userTypeTable.Count == 0)
                {
                    userTypeTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //Insチェック設定/日付フォーマットのテーブル
        public List<string> DateForematTable
        {
            get
            {
                return dateForematTable;                
            }
            set
            {
                // An empty incoming list is accepted whenever the current list is empty, and it
                // leaves the property open for a later non-empty assignment.
                if (dateForematTable.Count == 0)
                {
                    dateForematTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //Insチェック設定/言語のテーブル
        public List<string> LanguageTable
        {
            get
            {
                return languageTable;                
            }
            set
            {
                // Example: a fresh instance accepts ["en"]; a following assignment of ["ja"]
                // throws and the table still holds ["en"].
                if (languageTable.Count == 0)
                {
                    languageTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //Insチェック設定/測定モードのテーブル
        public List<string> SaveModeTable
        {
            get
            {
                return saveModeTable;                
            }
            set
            {
                // This setter only checks and swaps the reference; it does not update or validate
                // any other table.
                if (saveModeTable.Count == 0)
                {
                    saveModeTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
        //Insチェック設定/機器モードのテーブル
        public List<string> InstrumentModeTable
        {
            get
            {
                return instrumentModeTable;                
            }
            set
            {
                // Filling through the getter with Add and then assigning a list throws, because
                // Add already made Count non-zero.
                if (instrumentModeTable.Count == 0)
                {
                    instrumentModeTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        //Insチェック設定/表示の向きのテーブル
        public List<string> DisplayDirectionTable
        {
            get
            {
                return displayDirectionTable;
            }
            set
            {
                // The same guard applies to the display-direction table; one failed assignment
                // does not affect later reads, which still return the existing list.
                if (displayDirectionTable.Count == 0)
                {
                    displayDirectionTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        //Targetタブ/ターゲットフィルタのテーブル
        public List<string> TargetFilterTable
        {
            get
            {
                return targetFilterTable;
            }
            set
            {
                // The target tables keep the same rule as the condition tables: one successful
                // non-empty assignment closes the setter.
                if (targetFilterTable.Count == 0)
                {
                    targetFilterTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        //Targetタブ/表示データのテーブル
        public List<string> DisplayDataTable
        {
            get
            {
                return displayDataTable;
            }
            set
            {
                // Only this field's emptiness matters; the measurement-condition table
                // DisplayTypeTable is a separate field and does not block this one.
                if (displayDataTable.Count == 0)
                {
                    displayDataTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }

        //Targetタブ/ユーザー色差式項目のテーブル
        public List<string> UserEquationItemTable
        {
            get
            {
                return userEquationItemTable;
            }
            set
            {
                // All 22 settable tables share this rule; OnOffTable is the only table without a
                // setter.
                if (userEquationItemTable.Count == 0)
                {
                    userEquationItemTable = value;
                }
                else
                {
                    throw new Exception();
                }
            }
        }
    }
}
