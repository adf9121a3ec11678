/*
 * Checks user-entered formulas, their short names and color-group definitions, and gives callers
 * only pass or fail. Formulas are upper-cased and stripped of spaces, then run through a
 * recursive-descent parser. GetToken cuts one token off the front of a string passed by ref, and
 * Expres, Term and Factor (with FuncF1, FuncF2 and FuncData) hand that string and a current-token
 * variable down and back, each leaving the token after what it parsed. Color groups are normalized
 * outside quoted comments and then scanned character by character by AnalysisUserClass against a
 * fixed CLASS(...) layout. Decimal and argument separators come from NumericUtil and depend on the
 * isInvariantCulture flag that is passed through every parsing call.
 */
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    ///     ユーザーの計算式のバリデートを行う
    /// </summary>
    public class UserEquationValidator
    {
        /// <summary>ユーザー計算式の最大入力文字数</summary>
        private const int USER_EQUATION_INPUT_MAX = 200;

        /// <summary>ユーザー計算式名の最大入力文字数</summary>
        private const int USER_EQUATION_NAME_INPUT_MAX = 4;

        /// <summary>色グループの最大入力文字数</summary>
        private const int USER_CLASS_INPUT_MAX = 200;

        /// <summary>色グループ名の最大入力文字数</summary>
        private const int USER_CLASS_NAME_INPUT_MAX = 4;

        /// <summary>色グループの閾値の最大値</summary>
        private const int THRESHOLD_COUNT_MAX = 50;

        /// <summary>色グループのコメントの最大文字数</summary>
        private const int CLASS_COMMENT_LEN_MAX = 6;

        /// <summary>計算式の名前に使える文字</summary>
        private const string CHARACTERS_USEABLE_IN_NAME =
            " !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~";

        /// <summary>ファンクションのキーワード（1引数）</summary>
        private static readonly List<string> FUNC_1_WORD_LIST = new List<string>
        {
            "POW",
            "SQRT",
            "ABS",
            "SIN",
            "COS",
            "TAN",
            "ASIN",
            "ACOS",
            "ATAN",
            "LOG",
            "LN",
            "EXP"
        };

        /// <summary>ファンクションのキーワード（2引数）</summary>
        private static readonly List<string> FUNC_2_WORD_LIST = new List<string> { "POW2" };

        /// <summary>
        ///     ユーザー計算式のエラー
        /// </summary>
        private enum ErrorUserEqu
        {
            /// <summary>
            /// ValidateUserEquation only compares the result against NO_ERROR, so the specific
            /// codes below never reach callers.
            /// </summary>
            NO_ERROR = 0,
            /// <summary>
            /// Text that cannot start any token: an uppercase run that is no listed function, an
            /// unknown bracketed item, a lone decimal separator, or an unrecognized character.
            /// </summary>
            ERROR_INVALID_KEYWORD,
            /// <summary>
            /// A token that cannot begin a value where one is needed, such as an operator or ')',
            /// and also text left over after a complete expression.
            /// </summary>
            ERROR_INVALID_BEGINNING,
            /// <summary>
            /// POW2 whose first argument is not followed by the argument separator, or whose second
            /// argument is followed by another one.
            /// </summary>
            ERROR_NOT_FIND_COMMA,
            /// <summary>
            /// A function name not followed by '(', or an argument list or group not closed by ')'.
            /// </summary>
            ERROR_INVALID_PARENTHESIS
        }

        /// <summary>
        ///     ユーザー色グループのエラー
        /// </summary>
        private enum ErrorUserClass
        {
            NO_ERROR = 0,
            /// <summary>
            /// Any deviation from the CLASS(...) layout; the scanner reports no finer detail.
            /// </summary>
            ERROR_FORMAT
        }

        /// <summary>
        ///     計算式の文字列を解析する用のトークン
        /// </summary>
        private enum Token
        {
            /// <summary>
            /// Placeholder before the first read; if it ever reached Factor it would give
            /// ERROR_INVALID_BEGINNING. The token values are only compared for equality in this
            /// class, so their numbers carry no ordering.
            /// </summary>
            TOKEN_NULL = 0,
            /// <summary>
            /// Covers both '*' and '/', which Term handles in the same loop.
            /// </summary>
            TOKEN_MD = 20,
            /// <summary>
            /// Covers both '+' and '-', either as binary operators in Expres's loop or as one
            /// leading sign.
            /// </summary>
            TOKEN_PM = 30,
            TOKEN_LPARAM = 100,
            TOKEN_RPARAM = 110,
            /// <summary>
            /// Produced by the first character of the culture's argument separator, which is not
            /// necessarily ','.
            /// </summary>
            TOKEN_COMMA = 200,
            TOKEN_INT = 500,
            TOKEN_FLOAT = 501,
            /// <summary>
            /// Set when the remaining text is empty; AnalysisUserEquation requires it after the
            /// whole expression.
            /// </summary>
            TOKEN_END = 999,
            /// <summary>
            /// Names in FUNC_1_WORD_LIST take one argument inside parentheses.
            /// </summary>
            TOKEN_FUNC_1 = 1000,
            /// <summary>
            /// POW2, which takes two arguments split by the argument separator.
            /// </summary>
            TOKEN_FUNC_2 = 1012,
            /// <summary>
            /// A bracketed item from the caller's table, treated by Factor as a plain value.
            /// </summary>
            TOKEN_FUNC_DATA = 1100,
            /// <summary>
            /// GetToken always returns this together with ERROR_INVALID_KEYWORD.
            /// </summary>
            TOKEN_ERROR = -1
        }

        #region public method

        /// <summary>
        ///     色グループに書かれている閾値の数を取得
        /// </summary>
        /// <param name="userClassFormula"></param>
        /// <param name="userClassNum"></param>
        /// <returns></returns>
        public static bool TryGetUserClassNum(string userClassFormula, out int userClassNum)
        {
            // -1 is what callers see whenever false is returned.
            userClassNum = -1;

            // Null or empty input fails at once.
            if (string.IsNullOrEmpty(userClassFormula))
            {
                return false;
            }

            //先頭にはClass(があるはずなのでそれ以降はから始まる
            var handlingWordArry = userClassFormula.ToCharArray();
            // Index 6 is just past the six characters of "CLASS("; the digits from there are the
            // threshold count.
            var index = 6;

            var userClassDataNum = string.Empty;
            // Stops at the first non-digit; for "CLASS(3,..." it collects "3".
            for (; index < handlingWordArry.Count(); index++)
            {
                var chara = handlingWordArry.ElementAtOrDefault(index);
                if (!char.IsDigit(chara))
                {
                    break;
                }

                userClassDataNum += chara.ToString();
            }

            // Fails when no digit follows, or when the digit run is too long to fit an int.
            if (!int.TryParse(userClassDataNum, out var userClassNumFromFormula))
            {
                return false;
            }

            // AnalysisUserClass expects N comment/threshold pairs plus one final comment, so N + 1
            // equals the number of comments; "CLASS(3,..." yields 4.
            userClassNum = userClassNumFromFormula + 1;
            return true;
        }

        /// <summary>
        ///     ユーザー計算式のネームのバリデートを実行
        /// </summary>
        /// <param name="userEqationName"></param>
        /// <returns></returns>
        public bool ValidateUserEquationName(string userEqationName)
        {
            // Null fails, while an empty name passes every check below.
            if (userEqationName == null)
            {
                return false;
            }

            // At most 4 characters: "ABCD" passes and "ABCDE" fails.
            if (userEqationName.Length > USER_EQUATION_NAME_INPUT_MAX)
            {
                return false;
            }

            //使用可能な文字以外が入っていないか
            if (ContainsUnuseableCharacter(userEqationName))
            {
                return false;
            }

            // Passes only when the length and character-set checks both hold.
            return true;
        }

        /// <summary>
        ///     色グループのネームのバリデートを実行
        /// </summary>
        /// <param name="userClassName"></param>
        /// <returns></returns>
        public bool ValidateUserClassName(string userClassName)
        {
            // Same rules as formula names: null fails and empty passes.
            if (userClassName == null)
            {
                return false;
            }

            // The same 4-character limit as formula names.
            if (userClassName.Length > USER_CLASS_NAME_INPUT_MAX)
            {
                return false;
            }

            //使用可能な文字以外が入っていないか
            if (ContainsUnuseableCharacter(userClassName))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        ///     ユーザー計算式のバリデートを実行
        /// </summary>
        /// <param name="userEquationItemTable">解析するアイテムのリスト</param>
        /// <param name="userEqationInfo">解析する計算式</param>
        /// <param name="newFormula"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        public bool ValidateUserEquation(in List<string> userEquationItemTable, in UserEquationInfo userEqationInfo, out string newFormula, bool isInvariantCulture)
        {
            //可能な限り変換はしない
            newFormula = userEqationInfo?.Formula;

            // On these early exits newFormula keeps the original, unconverted value, or null when
            // the info object is null.
            if (userEqationInfo == null || userEqationInfo.Formula == null)
            {
                return false;
            }

            //空文字は許容する
            if (userEqationInfo.Formula.Equals(string.Empty))
            {
                // An empty formula is valid and returned unchanged. A formula of only spaces is
                // not caught here; it becomes empty after conversion and then passes through
                // TOKEN_END in AnalysisUserEquation.
                return true;
            }

            //式を大文字へ変換
            newFormula = ConvertUserEquationIntoUpperCase(userEqationInfo.Formula);

            //長すぎないか
            if (newFormula.Length > USER_EQUATION_INPUT_MAX)
            {
                // The limit applies after spaces are removed, so a 250-character input holding 60
                // spaces (190 left) passes. newFormula already holds the converted text even when
                // false is returned.
                return false;
            }

            // Only NO_ERROR counts as success; the converted text goes back to the caller whatever
            // the outcome.
            return AnalysisUserEquation(in userEquationItemTable, in newFormula, isInvariantCulture) == ErrorUserEqu.NO_ERROR;
        }

        /// <summary>
        ///     色グループのバリデートを実行
        /// </summary>
        /// <param name="userEqationInfo">解析する色グループ</param>
        /// <param name="newUserClass"></param>
        /// <returns></returns>
        public bool ValidateUserClass(in UserEquationInfo userEqationInfo, out string newUserClass)
        {
            //可能な限り変換はしない
            newUserClass = userEqationInfo?.UserClass;

            // On these early exits newUserClass keeps the original text, or null when the info
            // object is null.
            if (userEqationInfo == null || userEqationInfo.UserClass == null)
            {
                return false;
            }

            //空文字は許容する
            if (userEqationInfo.UserClass.Equals(string.Empty))
            {
                // Empty group text is valid even when the formula is empty.
                return true;
            }

            //関数式が空文字なら許容しない
            if (string.IsNullOrEmpty(userEqationInfo.Formula))
            {
                // A non-empty group is rejected when the formula is null or empty; the formula
                // itself is not parsed here.
                return false;
            }

            //長すぎないか
            if (userEqationInfo.UserClass.Length > USER_CLASS_INPUT_MAX)
            {
                // Unlike the formula check, this length is measured before spaces are removed.
                return false;
            }

            //式を大文字へ変換
            var userClass = userEqationInfo.UserClass;
            // newUserClass is overwritten with the normalized text, which is both what gets
            // analyzed and what is returned, pass or fail.
            newUserClass = ConvertUserClassIntoUpperCase(in userClass);

            //解析
            return AnalysisUserClass(in newUserClass) == ErrorUserClass.NO_ERROR;
        }

        #endregion

        #region private method

        /// <summary>
        ///     文字列に許容していないが含まれていないか
        /// </summary>
        /// <param name="str"></param>
        /// <returns>TRUE / name内に許容の関係ない文字が存在した</returns>
        private bool ContainsUnuseableCharacter(string str)
        {
            // TakeWhile keeps the longest prefix made of characters listed in
            // CHARACTERS_USEABLE_IN_NAME. It equals the whole string only when every character is
            // listed; a name whose third character is not listed gives a two-character prefix, so
            // the strings differ.
            var useableCharacters = str.ToCharArray().TakeWhile(c => CHARACTERS_USEABLE_IN_NAME.Contains(c));
            // An empty string yields an empty prefix equal to itself, so it counts as having no
            // unusable character.
            return !str.Equals(new string(useableCharacters.ToArray()));
        }

        /// <summary>
        ///     計算式の表記を統一
        /// </summary>
        /// <param name="userEquation"></param>
        /// <returns></returns>
        private string ConvertUserEquationIntoUpperCase(string userEquation)
        {
            // Only spaces are removed; other whitespace stays in place for GetToken to judge.
            return userEquation.ToUpper().Replace(" ", string.Empty);
        }

        /// <summary>
        ///     ユーザー計算式からトークンを取得
        /// </summary>
        /// <param name="userEquationItemTable">解析するアイテムリスト</param>
        /// <param name="userEqation">解析する計算式</param>
        /// <param name="token">取得したトークン</param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns>発生したエラー</returns>
        private ErrorUserEqu GetToken(in List<string> userEquationItemTable, ref string userEqation, ref Token token, bool isInvariantCulture)
        {
            //計算式が空
            if (string.IsNullOrEmpty(userEqation))
            {
                // Contract for every call: one token is cut off the front of userEqation (by ref)
                // and reported in token, and an empty remainder means the end.
                token = Token.TOKEN_END;
                return ErrorUserEqu.NO_ERROR;
            }

            // Any uppercase letter must begin a function name, because bare identifiers are not
            // accepted. Lowercase never reaches here, since ValidateUserEquation upper-cases the
            // text first.
            if (char.IsUpper(userEqation, 0))
            {
                // POW2 is tried before the one-argument list because it begins with POW; the other
                // way round, "POW2(" would be read as POW followed by the number 2.
                foreach (var word in FUNC_2_WORD_LIST)
                {
                    if (userEqation.StartsWith(word))
                    {
                        userEqation = userEqation.Substring(word.Length);
                        token = Token.TOKEN_FUNC_2;
                        return ErrorUserEqu.NO_ERROR;
                    }
                }

                // The first name in list order that prefixes the text wins; with "SQRTX", SQRT
                // matches and "X" is left to fail on the next call.
                foreach (var word in FUNC_1_WORD_LIST)
                {
                    if (userEqation.StartsWith(word))
                    {
                        userEqation = userEqation.Substring(word.Length);
                        token = Token.TOKEN_FUNC_1;
                        return ErrorUserEqu.NO_ERROR;
                    }
                }

                // An uppercase start that matches no name, such as "MAX(", is an unknown keyword.
                token = Token.TOKEN_ERROR;
                return ErrorUserEqu.ERROR_INVALID_KEYWORD;
            }

            //[
            if (userEqation.StartsWith("[") && userEqation.Length > 1)
            {
                // Only '[' followed by an uppercase letter or digit is looked up; any other '['
                // falls through to the checks below.
                if (char.IsUpper(userEqation, 1) || char.IsDigit(userEqation, 1))
                {
                    // Entries are compared against the text from '[' onward, so a match needs an
                    // entry that starts with the bracket and fits the upper-cased form. The first
                    // entry in list order that is a prefix is consumed whole, so order matters
                    // when one entry begins another.
                    foreach (var item in userEquationItemTable)
                    {
                        if (userEqation.StartsWith(item))
                        {
                            userEqation = userEqation.Substring(item.Length);
                            token = Token.TOKEN_FUNC_DATA;
                            return ErrorUserEqu.NO_ERROR;
                        }
                    }

                    // '[' followed by a letter or digit that matches no table entry is an unknown
                    // keyword.
                    token = Token.TOKEN_ERROR;
                    return ErrorUserEqu.ERROR_INVALID_KEYWORD;
                }
            }

            //".A"
            if (userEqation.StartsWith(NumericUtil.NumberDecimalSeparator(isInvariantCulture)) && userEqation.Length > 1 && char.IsUpper(userEqation, 1))
            {
                // A separator directly followed by a letter is rejected before the number branch
                // is tried.
                token = Token.TOKEN_ERROR;
                return ErrorUserEqu.ERROR_INVALID_KEYWORD;
            }

            //decimal separator or digit
            if (userEqation.StartsWith(NumericUtil.NumberDecimalSeparator(isInvariantCulture)) || char.IsDigit(userEqation, 0))
            {
                // readposition counts how many characters of the number have been consumed.
                var readposition = 0;

                //integer part
                if (char.IsDigit(userEqation, 0))
                {
                    // Scans the integer digits; for "12.5+1" it stops at 2.
                    for (readposition = 0; readposition < userEqation.Length; readposition++)
                    {
                        if (!char.IsDigit(userEqation, readposition))
                        {
                            break;
                        }
                    }
                }

                // With no separator after the digits the token is an integer: "12+1" consumes "12"
                // and leaves "+1". A single character is compared, so only a one-character
                // separator can match here.
                if (userEqation.Length <= readposition || !userEqation.Substring(readposition, 1).Equals(NumericUtil.NumberDecimalSeparator(isInvariantCulture)))
                {
                    userEqation = userEqation.Substring(readposition);
                    token = Token.TOKEN_INT;
                    return ErrorUserEqu.NO_ERROR;
                }

                //search after delimiter
                for (readposition++; readposition < userEqation.Length; readposition++)
                {
                    // Starts one past the separator and takes the fractional digits; "12.5+1" ends
                    // at 4 and leaves "+1" as TOKEN_FLOAT. A trailing separator is allowed: "5."
                    // gives readposition 2 and a float.
                    if (!char.IsDigit(userEqation, readposition))
                    {
                        break;
                    }
                }

                //delimiter only
                if (readposition == 1)
                {
                    // readposition 1 means a separator with no digits on either side, such as ".+"
                    // or the second dot of "1.."; ".5" reaches 2 and passes.
                    token = Token.TOKEN_ERROR;
                    return ErrorUserEqu.ERROR_INVALID_KEYWORD;
                }

                userEqation = userEqation.Substring(readposition);
                token = Token.TOKEN_FLOAT;
                return ErrorUserEqu.NO_ERROR;
            }

            //1 digit token
            var nextChara = userEqation.Substring(0, 1).ToCharArray();
            // The argument separator is tested before the operator switch, and only its first
            // character is compared.
            if (nextChara[0].Equals(NumericUtil.ArgumentSeparator(isInvariantCulture)[0]))
            {
                token = Token.TOKEN_COMMA;
            }
            else
            {
                switch (nextChara[0])
                {
                    case '+':
                        token = Token.TOKEN_PM;
                        break;
                    case '-':
                        token = Token.TOKEN_PM;
                        break;
                    case '*':
                        token = Token.TOKEN_MD;
                        break;
                    case '/':
                        token = Token.TOKEN_MD;
                        break;
                    case '(':
                        token = Token.TOKEN_LPARAM;
                        break;
                    case ')':
                        token = Token.TOKEN_RPARAM;
                        break;
                    default:
                        // Any character that is neither the argument separator nor one of these
                        // six is an unknown keyword.
                        token = Token.TOKEN_ERROR;
                        break;
                }
            }

            if (token == Token.TOKEN_ERROR)
            {
                return ErrorUserEqu.ERROR_INVALID_KEYWORD;
            }

            // Single-character tokens consume exactly one char.
            userEqation = userEqation.Substring(1);
            return ErrorUserEqu.NO_ERROR;
        }

        /// <summary>
        ///     FUNC_DATAトークン
        /// </summary>
        /// <param name="userEquationItemTable"></param>
        /// <param name="userEqation"></param>
        /// <param name="nextToken"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        private ErrorUserEqu FuncData(in List<string> userEquationItemTable, ref string userEqation, ref Token nextToken, bool isInvariantCulture)
        {
            // A data item is already a complete value, so the only work is to read the token after
            // it into nextToken for the caller.
            return GetToken(userEquationItemTable, ref userEqation, ref nextToken, isInvariantCulture);
        }

        /// <summary>
        ///     FUNC_1トークン
        /// </summary>
        /// <param name="userEquationItemTable"></param>
        /// <param name="userEqation"></param>
        /// <param name="nextToken"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        private ErrorUserEqu FuncF1(in List<string> userEquationItemTable, ref string userEqation, ref Token nextToken, bool isInvariantCulture)
        {
            // nextToken arrives holding the already consumed FUNC_1. The local token tracks the
            // parts inside the call, and nextToken is overwritten only at the end with the token
            // after ')'.
            var token = Token.TOKEN_NULL;

            var error = GetToken(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            // The name must be followed directly by '(': "SQRT2" fails here with
            // ERROR_INVALID_PARENTHESIS.
            if (token != Token.TOKEN_LPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            token = Token.TOKEN_NULL;

            // Expres expects its first token already read, so it is fetched before the call.
            error = GetToken(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            error = Expres(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            // After Expres, token holds the first token it did not consume, and that must be ')'.
            // "SQRT(1,2)" stops at the separator and fails here.
            if (token != Token.TOKEN_RPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            // Reads past ')' so the caller continues with the following operator or the end.
            error = GetToken(in userEquationItemTable, ref userEqation, ref nextToken, isInvariantCulture);

            return error;
        }

        /// <summary>
        ///     FUNC_2トークン
        /// </summary>
        /// <param name="userEquationItemTable"></param>
        /// <param name="userEqation"></param>
        /// <param name="nextToken"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        private ErrorUserEqu FuncF2(in List<string> userEquationItemTable, ref string userEqation, ref Token nextToken, bool isInvariantCulture)
        {
            // Same pattern as FuncF1, but with two argument expressions split by the argument
            // separator, e.g. "POW2(2,3)" when the separator is ','.
            var token = Token.TOKEN_NULL;

            var error = GetToken(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            if (token != Token.TOKEN_LPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            token = Token.TOKEN_NULL;
            error = GetToken(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            error = Expres(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            // "POW2(2)" ends its first argument at ')' and fails with ERROR_NOT_FIND_COMMA.
            if (token != Token.TOKEN_COMMA)
            {
                return ErrorUserEqu.ERROR_NOT_FIND_COMMA;
            }

            token = Token.TOKEN_NULL;
            error = GetToken(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            error = Expres(in userEquationItemTable, ref userEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            // A separator after the second argument means a third argument, as in "POW2(1,2,3)",
            // and is reported as a missing-comma error.
            if (token == Token.TOKEN_COMMA)
            {
                return ErrorUserEqu.ERROR_NOT_FIND_COMMA;
            }

            if (token != Token.TOKEN_RPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            // Advances past ')' so that nextToken holds what follows the call.
            error = GetToken(in userEquationItemTable, ref userEqation, ref nextToken, isInvariantCulture);

            return ErrorUserEqu.NO_ERROR;
        }

        /// <summary>
        ///     Factorトークン
        /// </summary>
        /// <param name="userEquationItemTable"></param>
        /// <param name="userEqation"></param>
        /// <param name="nowToken"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        private ErrorUserEqu Factor(in List<string> userEquationItemTable, ref string userEqation, ref Token nowToken, bool isInvariantCulture)
        {
            // Parses one value. On entry nowToken is the value's first token, and on success it is
            // the first token after the value.
            ErrorUserEqu error;

            switch (nowToken)
            {
                // Numbers need no further checks, so the parser just steps past them.
                case Token.TOKEN_INT:
                case Token.TOKEN_FLOAT:
                    error = GetToken(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_FUNC_1:
                    error = FuncF1(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_FUNC_2:
                    error = FuncF2(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_FUNC_DATA:
                    error = FuncData(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                    break;
                // A parenthesized sub-expression: read the token after '(', parse it with Expres,
                // require ')' and step past it. "(1+2" ends Expres on TOKEN_END and fails with
                // ERROR_INVALID_PARENTHESIS.
                case Token.TOKEN_LPARAM:
                    error = GetToken(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                    if (error == ErrorUserEqu.NO_ERROR)
                    {
                        error = Expres(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                        if (error == ErrorUserEqu.NO_ERROR)
                        {
                            if (nowToken == Token.TOKEN_RPARAM)
                            {
                                error = GetToken(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                            }
                            else
                            {
                                error = ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
                            }
                        }
                    }
                    break;
                // Any token that cannot start a value lands here; TOKEN_NULL, an operator, ')',
                // the separator or TOKEN_END give ERROR_INVALID_BEGINNING. For "2*-3", Term reads
                // '-' after '*' and Factor rejects it, because only Expres accepts a leading sign,
                // so "2*(-3)" passes.
                default:
                    if (nowToken == Token.TOKEN_ERROR)
                    {
                        error = ErrorUserEqu.ERROR_INVALID_KEYWORD;
                    }
                    else
                    {
                        error = ErrorUserEqu.ERROR_INVALID_BEGINNING;
                    }
                    break;
            }

            return error;
        }

        /// <summary>
        ///     Termトークン
        /// </summary>
        /// <param name="userEquationItemTable"></param>
        /// <param name="userEqation"></param>
        /// <param name="nowToken"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        private ErrorUserEqu Term(in List<string> userEquationItemTable, ref string userEqation, ref Token nowToken, bool isInvariantCulture)
        {
            // A term is a Factor followed by any number of '*' or '/' Factor pairs; for "2*3/4"
            // the loop runs twice and leaves nowToken at TOKEN_END.
            var error = Factor(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            while (nowToken == Token.TOKEN_MD)
            {
                // Reads the operand's first token after the operator; the first error ends the
                // loop and is returned.
                error = GetToken(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);

                if (error != ErrorUserEqu.NO_ERROR)
                {
                    break;
                }

                error = Factor(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);

                if (error != ErrorUserEqu.NO_ERROR)
                {
                    break;
                }
            }

            return error;
        }

        /// <summary>
        ///     Expresトークン
        /// </summary>
        /// <param name="userEquationItemTable"></param>
        /// <param name="userEqation"></param>
        /// <param name="nowToken"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        private ErrorUserEqu Expres(in List<string> userEquationItemTable, ref string userEqation, ref Token nowToken, bool isInvariantCulture)
        {
            ErrorUserEqu error;
            // One optional '+' or '-' is allowed before the first term only; "--1" fails because
            // Term then sees the second '-'.
            if (nowToken == Token.TOKEN_PM)
            {
                //+ or -が先頭にある場合は次のトークンを取得
                error = GetToken(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                if (error != ErrorUserEqu.NO_ERROR)
                {
                    return error;
                }
            }

            error = Term(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            // Additive loop: "1+2*3-4" parses Term 1, then Term 2*3, then Term 4, and ends on
            // TOKEN_END. Whatever token stops the loop stays in nowToken for the caller to judge,
            // such as ')' inside a call or END at the top level.
            while (nowToken == Token.TOKEN_PM)
            {
                error = GetToken(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                if (error != ErrorUserEqu.NO_ERROR)
                {
                    return error;
                }

                error = Term(in userEquationItemTable, ref userEqation, ref nowToken, isInvariantCulture);
                if (error != ErrorUserEqu.NO_ERROR)
                {
                    return error;
                }
            }

            return ErrorUserEqu.NO_ERROR;
        }

        /// <summary>
        ///     計算式を解析する
        /// </summary>
        /// <param name="userEquationItemTable"></param>
        /// <param name="userEqation"></param>
        /// <param name="isInvariantCulture">海外版であるか</param>
        /// <returns></returns>
        private ErrorUserEqu AnalysisUserEquation(in List<string> userEquationItemTable, in string userEqation, bool isInvariantCulture)
        {
            // A local variable is needed because GetToken reassigns the string by ref, and an in
            // parameter cannot be passed by ref.
            var handlingUserEqation = userEqation;
            var token = Token.TOKEN_NULL;
            var error = GetToken(userEquationItemTable, ref handlingUserEqation, ref token, isInvariantCulture);

            if (error != ErrorUserEqu.NO_ERROR)
            {
                return error;
            }

            // Reached when the converted formula is empty, for example an input made only of
            // spaces.
            if (token == Token.TOKEN_END)
            {
                return ErrorUserEqu.NO_ERROR;
            }

            error = Expres(userEquationItemTable, ref handlingUserEqation, ref token, isInvariantCulture);
            // Anything left after a full expression is rejected: "(1))" stops at the extra ')' and
            // gives ERROR_INVALID_BEGINNING. Either way the public result is false.
            if (token != Token.TOKEN_END)
            {
                return ErrorUserEqu.ERROR_INVALID_BEGINNING;
            }

            return error;
        }

        /// <summary>
        ///     色グループの表記を統一
        /// </summary>
        /// <param name="userClass"></param>
        /// <returns></returns>
        private string ConvertUserClassIntoUpperCase(in string userClass)
        {
            //",で囲まれた領域は大小を入れ替えず　空白は取る
            var userClassArry = userClass.ToCharArray();
            // znCharFlag is 1 between a pair of double quotes and 0 outside them; each '"' flips
            // it.
            byte znCharFlag = 0;
            var userClassUpper = string.Empty;
            foreach (var charaLine in userClassArry)
            {
                // The flip happens before appending, so the opening quote is copied as in-quote
                // text and the closing quote as outside text; the quote character comes out the
                // same either way.
                if (charaLine == '"')
                {
                    znCharFlag ^= 1;
                }

                // Outside quotes, spaces are dropped and letters are upper-cased; inside,
                // everything is copied as is. Example: class(1, "a b", 5, "x") becomes CLASS(1,"a
                // b",5,"x"). An unmatched quote leaves the rest of the string untouched.
                if (charaLine != ' ' || znCharFlag == 1)
                {
                    if (znCharFlag == 0)
                    {
                        userClassUpper += char.ToUpper(charaLine);
                    }
                    else
                    {
                        userClassUpper += charaLine;
                    }
                }
            }

            return userClassUpper;
        }

        /// <summary>
        ///     色グループを解析する
        /// </summary>
        /// <param name="userClass"></param>
        /// <returns></returns>
        private ErrorUserClass AnalysisUserClass(in string userClass)
        {
            // Expected layout: CLASS(N, then N repeats of ,"comment",number, then ,"comment") with
            // nothing after it. The prefix must be upper-case, which ConvertUserClassIntoUpperCase
            // ensures.
            if (!userClass.StartsWith("CLASS("))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            //異常入力を一応防ぐ
            var handlingWordArry = userClass.ToCharArray();
            // Index 6 is the first character after "CLASS(". index is shared by every step below
            // and always points at the next unread character.
            var index = 6;

            var userClassDataNum = string.Empty;
            for (; index < handlingWordArry.Count(); index++)
            {
                var chara = handlingWordArry.ElementAtOrDefault(index);
                if (!char.IsDigit(chara))
                {
                    break;
                }

                userClassDataNum += chara.ToString();
            }

            // No digits, or a count too large for an int, fails.
            if (!int.TryParse(userClassDataNum, out var userClassNumFromFormula))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            // At most 50 threshold entries are allowed; 51 fails.
            if (userClassNumFromFormula > THRESHOLD_COUNT_MAX)
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            var error = ErrorUserClass.NO_ERROR;
            // threadCountForCheck counts completed entries. The do-while runs at least once, so N
            // = 0 can never match the count check below and always fails.
            var threadCountForCheck = 0;
            do
            {
                // Each entry begins with ',' followed by an opening quote.
                if (index >= handlingWordArry.Count() || !handlingWordArry.ElementAtOrDefault(index).Equals(','))
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                index++;

                if (index >= handlingWordArry.Count() || !handlingWordArry.ElementAtOrDefault(index).Equals('"'))
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                index++;

                // Comment scan: up to 6 characters, none of them ',', stopping at the closing
                // quote. A seven-character comment reaches count 7 before its quote is read and
                // fails, so 6 is the limit.
                var commentByteLength = 0;
                for (; commentByteLength < handlingWordArry.Count(); commentByteLength++)
                {
                    if (commentByteLength > CLASS_COMMENT_LEN_MAX)
                    {
                        error = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }

                    if (index >= handlingWordArry.Count())
                    {
                        error = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }

                    var chara = handlingWordArry.ElementAtOrDefault(index);
                    if (chara.Equals(','))
                    {
                        error = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }

                    // Characters outside 0x20-0x7E fail; '"' lies inside that range and is handled
                    // as the terminator below.
                    if (chara < 0x20 || chara > 0x7E)
                    {
                        error = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }

                    if (chara.Equals('"'))
                    {
                        break;
                    }

                    index++;
                }

                if (error != ErrorUserClass.NO_ERROR)
                {
                    break;
                }

                // An empty comment "" is rejected.
                if (commentByteLength == 0)
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                // Steps past the closing quote to the ',' that precedes the threshold value.
                index++;

                if (index >= handlingWordArry.Count() || !handlingWordArry.ElementAtOrDefault(index).Equals(','))
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                index++;

                // Threshold scan: consumes digits, '.', '+' and '-' until any other character
                // appears. Only the character set is checked, not the order, so the value is not
                // parsed as a number here. Running off the end of the text fails.
                var wordarryForCheckNum = 0;
                for (; wordarryForCheckNum < handlingWordArry.Count(); wordarryForCheckNum++)
                {
                    if (index >= handlingWordArry.Count())
                    {
                        error = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }

                    var chara = handlingWordArry.ElementAtOrDefault(index);
                    if (!char.IsDigit(chara) && !chara.Equals('.') && !chara.Equals('+') && !chara.Equals('-'))
                    {
                        break;
                    }

                    index++;
                }

                // More than 20 characters fails, so a value may be up to 20 characters long.
                if (wordarryForCheckNum > 20)
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                // Example CLASS(1,"a b",5,"x"): one pass reads ,"a b",5 and stops with index on
                // the ',' before "x".
                threadCountForCheck++;
            } while (threadCountForCheck < userClassNumFromFormula);

            if (error != ErrorUserClass.NO_ERROR)
            {
                return error;
            }

            // This differs only when N is 0, since every other early exit has already set error.
            if (threadCountForCheck != userClassNumFromFormula)
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            // Final part: ',' and then a quoted comment, checked by the same rules as the entry
            // comments.
            if (index >= handlingWordArry.Count() || !handlingWordArry.ElementAtOrDefault(index).Equals(','))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            index++;

            if (index >= handlingWordArry.Count() || !handlingWordArry.ElementAtOrDefault(index).Equals('"'))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            index++;

            var commentLength = 0;
            for (; commentLength < handlingWordArry.Count(); commentLength++)
            {
                if (commentLength > CLASS_COMMENT_LEN_MAX)
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                if (index >= handlingWordArry.Count())
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                var chara = handlingWordArry.ElementAtOrDefault(index);
                if (chara.Equals(','))
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                if (chara < 0x20 || chara > 0x7E)
                {
                    error = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                if (chara.Equals('"'))
                {
                    break;
                }

                index++;
            }

            if (error != ErrorUserClass.NO_ERROR)
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            // An empty final comment fails.
            if (commentLength == 0)
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            index++;

            // The closing ')' must follow the final quote directly.
            if (index >= handlingWordArry.Count() || !handlingWordArry.ElementAtOrDefault(index).Equals(')'))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            index++;

            // Nothing may follow ')'. In the example, ')' is at index 19 and index becomes 20,
            // equal to the length, so the group passes.
            if (index != handlingWordArry.Count())
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            return ErrorUserClass.NO_ERROR;
        }

        #endregion
    }
}
