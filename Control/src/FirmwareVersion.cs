/*
 * Wraps a firmware version string so versions can be ordered by number while the text is kept for
 * display. Parse hands the string to the private constructor, which splits it on dots into a
 * nested SemanticVersion of major, minor and a third number, and throws FormatException otherwise.
 * CompareTo orders instances by those three numbers, with a branch for instances that lack a
 * parsed version.
 */
using System;

namespace Control {
    /// <summary>
    /// ファームウェアバージョン
    /// </summary>
    public class FirmwareVersion : IComparable<FirmwareVersion> {

        /// <summary>
        /// ファームウェアバージョン
        /// </summary>
        private SemanticVersion? _semanticVersion = null;

        /// <summary>
        /// ファームウェアバージョン表示用文字列
        /// </summary>
        private string _version;

        /// <summary>
        /// プライベートコンストラクタ
        /// </summary>
        /// <param name="version"></param>
        private FirmwareVersion(string version) {
            // The raw text is stored first, so DispString returns it exactly as given: 1.2 stays
            // 1.2 even though it compares as 1.2.0.
            this._version = version;
            try {
                string[] splitted = version.Split('.');
                int count = splitted.Length;

                // major.minor
                if (count == 2) {
                    // Two parts: the third number defaults to 0, so 1.2 and 1.2.0 compare equal.
                    this._semanticVersion = new SemanticVersion(int.Parse(splitted[0]), int.Parse(splitted[1]), 0);
                }
                // major.minor.free
                else if (count == 3) {
                    this._semanticVersion = new SemanticVersion(int.Parse(splitted[0]), int.Parse(splitted[1]), int.Parse(splitted[2]));
                }
                else {
                    throw new FormatException();
                }
            }
            catch (FormatException) {
                // A FormatException from int.Parse or from the part-count check is rethrown
                // unchanged.
                throw;
            }
            catch {
                // Any other failure, such as a null string or a part too large for int, is
                // reported as FormatException, so callers of Parse only need to handle that one
                // type.
                throw new FormatException();
            }
        }

        /// <summary>
        /// バージョン文字列からインスタンスを生成します。
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static FirmwareVersion Parse(string version) {
            return new FirmwareVersion(version);
        }

        /// <summary>
        /// 表示用文字列を返すプロパティ
        /// </summary>
        public string DispString {
            get { return this._version; }
        }

        /// <summary>
        /// 比較を行い結果をに応じて負数、0、正数を返します。
        /// </summary>
        /// <param name="other">比較対象のインスタンス</param>
        /// <returns>other を 現在のインスタンスと比較する他の値を示す整数。
        /// 0:等しい
        /// 負数:現在のインスタンスの値の方が小さい
        /// 正数:現在のインスタンスの値の方が大きい</returns>
        public int CompareTo(FirmwareVersion other) {

            // 双方ともバージョンをもっている場合は、バージョンを比較
            if (this._semanticVersion != null && other._semanticVersion != null) {
                // Numeric comparison, so 1.10 sorts after 1.9, unlike a plain string comparison.
                return this._semanticVersion.Value.CompareTo(other._semanticVersion.Value);
            }
            // こちらのみバージョンを持っている場合は、負数を返す
            if (this._semanticVersion != null && other._semanticVersion == null) {
                // An instance with a parsed version sorts before one without.
                return -1;
            }
            // あちらのみバージョンを持っている場合は、正数を返す
            if (this._semanticVersion == null && other._semanticVersion != null) {
                return 1;
            }
            // 双方ともバージョンを持っていない場合は、文字列を比較
            return this.DispString.CompareTo(other.DispString);
        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        private struct SemanticVersion : IComparable<SemanticVersion> {

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public SemanticVersion(int major, int minor, int free) {
                this._major = major;
                this._minor = minor;
                this._free = free;
            }

            /// <summary>
            /// 比較するメソッド
            /// </summary>
            /// <param name="other">比較対象</param>
            /// <returns>比較結果</returns>
            public int CompareTo(SemanticVersion other) {
                // Compared field by field: the major number decides first, then minor, then the
                // third number. For example, 2.0 against 1.9 gives 1 from the major numbers alone.
                if (this._major != other._major) {
                    return this.ConvertDifference(this._major - other._major);
                }
                if (this._minor != other._minor) {
                    return this.ConvertDifference(this._minor - other._minor);
                }
                return this.ConvertDifference(this._free - other._free);
            }

            /// <summary>
            /// major
            /// </summary>
            private int _major;

            /// <summary>
            /// minor
            /// </summary>
            private int _minor;

            /// <summary>
            /// free項
            /// </summary>
            private int _free;

            /// <summary>
            /// 差分計算結果
            /// </summary>
            /// <param name="difference">差分の値</param>
            /// <returns>差分計算結果</returns>
            private int ConvertDifference(int difference) {
                // Reduces a difference to -1, 0 or 1, so CompareTo returns only those three
                // values.
                if (difference < 0) {
                    return -1;
                }
                if (difference > 0) {
                    return 1;
                }
                return 0;
            }
        }
    }
}
