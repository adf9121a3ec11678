/*
 * Declares an assertion helper with a system error code enumeration and a static method that
 * accepts a message string.
 */
namespace Control {
    /// <summary>
    ///  アサート
    /// </summary>
    public class Ct1Assert {
       
        /// <summary>
        ///  システムエラーコード
        /// </summary>
        public enum SystemErrorCode {
           
            //成功
            ERROR_SUCCESS = 0,
            /// <summary>
            /// Implicitly numbered 1, following ERROR_SUCCESS = 0.
            /// </summary>
            ERROR_INVALID_FUNCTION,
        }


        #region 静的メンバ

        public static void Ct1AsserAction(string messsage) {
        }
        #endregion
    }
}
