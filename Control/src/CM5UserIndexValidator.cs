/*
 * Checks three kinds of user input and returns true or false: a name, an arithmetic formula and a
 * class-definition string. The formula is upper-cased and stripped of spaces. GetToken then cuts
 * it token by token, and a recursive-descent parser (Expres, Term, Factor and the function
 * helpers) checks the tokens. The parser methods share the formula string by ref and a one-token
 * lookahead. Each rule expects its first token already read and leaves the token after its
 * construct for the caller. The class string is normalized outside quotes and then scanned
 * character by character against a fixed layout. TryGetUserClassNum reads the count from the front
 * of that same layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Control
{
    /// <summary>
    /// Holds no instance state; the instance methods use only the constants and static lists below,
    /// so one instance can serve many checks.
    /// </summary>
    public class CM5UserIndexValidator
    {
        /// <summary>
        /// Applied to the name after trailing spaces are trimmed; leading and inner spaces still
        /// count.
        /// </summary>
        private const int USER_INDEX_NAME_INPUT_MAX = 10;
        /// <summary>
        /// Applied after upper-casing and space removal, so spaces in the raw formula do not count
        /// toward it.
        /// </summary>
        private const int USER_INDEX_FORMULA_INPUT_MAX = 100;
        /// <summary>
        /// Applied to the raw class string, before spaces outside quotes are removed.
        /// </summary>
        private const int USER_CLASS_FORMULA_INPUT_MAX = 200;
        /// <summary>
        /// Upper bound for the count n in CLASS(n; a count equal to it is accepted.
        /// </summary>
        private const int THRESHOLD_COUNT_MAX = 50;
        /// <summary>
        /// Largest number of characters a label between double quotes may hold.
        /// </summary>
        private const int CLASS_COMMENT_LEN_MAX = 7;
        /// <summary>
        /// Printable ASCII except the comma and the tilde; a name with any other character,
        /// including non-ASCII, is rejected.
        /// </summary>
        private const string CHARACTERS_USEABLE_IN_NAME = " !\"#$%&\'()*+-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}";
        /// <summary>
        /// Caps the number of arguments FuncMultiple reads for MAX, MIN and AVE.
        /// </summary>
        private const int FUNC_MULTI_ARGUMENT_COUNT_MAX = 100;

        /// <summary>
        /// Tried after FUNC_2_WORD_LIST, so POW2 is never read as POW followed by the number 2.
        /// </summary>
        private static readonly List<string> FUNC_1_WORD_LIST = new List<string>() { "POW", "SQRT", "ABS", "SIN", "COS", "TAN", "ASIN", "ACOS", "ATAN", "LOG", "LN", "EXP" };
        private static readonly List<string> FUNC_2_WORD_LIST = new List<string>() { "POW2" };
        private static readonly List<string> FUNC_MULTIPLE_WORD_LIST = new List<string>() { "MAX",  "MIN",  "AVE" };
        /// <summary>
        /// Tried in this order with StartsWith, so each longer item precedes its prefix: LHT comes
        /// before LH and L, and 'LHT' becomes one token rather than L followed by HT.
        /// </summary>
        private static readonly string[] USER_INDEX_FORMULA_ITEM =
            new string[] { 
                "LHT", "AHT", "BHT", "XT", "YT", "ZT", "LT", "AT", "BT", "CT", "HT",
                "LH", "AH", "BH", "X", "Y", "Z", "L", "A", "B", "C", "H"
            };

        /// <summary>
        /// The public methods only test for NO_ERROR; the specific code never leaves this class.
        /// </summary>
        private enum ErrorUserEqu
        {
            NO_ERROR                        = 0,
            ERROR_INVALID_KEYWORD           = 1,
            ERROR_INVALID_BEGINNING         = 2,
            ERROR_NOT_FIND_COMMA            = 3,
            ERROR_INVALID_PARENTHESIS       = 4,
        }

        private enum ErrorUserClass
        {
            NO_ERROR = 0,
            ERROR_FORMAT = 1,
        }

        /// <summary>
        /// Operators are grouped by precedence: '+' and '-' share TOKEN_PM, and '*' and '/' share
        /// TOKEN_MD. The parser checks only structure, never values. Values are only compared for
        /// equality.
        /// </summary>
        private enum Token
        {
            TOKEN_NULL = 0,
            TOKEN_MD = 20,
            TOKEN_PM = 30,
            TOKEN_LPARAM = 100,
            TOKEN_RPARAM = 110,
            TOKEN_COMMA = 200,
            TOKEN_LP = 210,
            TOKEN_RP = 220,
            TOKEN_INT = 500,
            TOKEN_FLOAT = 501,
            TOKEN_END = 999,
            TOKEN_FUNC_1 = 1000,
            TOKEN_FUNC_2 = 1012,
            TOKEN_FUNC_MULTIPLE = 1013,
            TOKEN_FUNC_DATA = 1100,
            TOKEN_ERROR = -1,
        }

        public CM5UserIndexValidator() { }

        /// <summary>
        /// Reads the digits starting at index 6, right after the six characters of 'CLASS(', and
        /// returns their value plus one. The prefix itself is not checked. For 'CLASS(2,...' the
        /// result is 3, matching the n+1 labels AnalysisUserClass requires. No digits, or a number
        /// beyond int range, gives false.
        /// </summary>
        public static bool TryGetUserClassNum(string userClassFormula, out int userClassNum)
        {
            // Set first so the out value is -1 on every false return.
            userClassNum = -1;
            if (string.IsNullOrEmpty(userClassFormula))
            {
                return false;
            }
            var characters = userClassFormula.ToCharArray();
            var indexTmp = 6;
            var strNumber = string.Empty;
            int number;
            // Stops at the first non-digit or at the end; a string of six characters or fewer
            // leaves strNumber empty, so parsing fails.
            for (; indexTmp < characters.Count(); indexTmp++)
            {
                var texTmp = characters.ElementAtOrDefault(indexTmp);
                if (!Char.IsDigit(texTmp))
                {
                    break;
                }
                strNumber += texTmp.ToString();
            }
            if (!int.TryParse(strNumber, out number))
            {
                return false;
            }
            userClassNum = number + 1;
            return true;
        }

        // 表色系名称のチェック用
        public bool ValidateUserIndexName(in string userIndexName)
        {
            // なし
            if (string.IsNullOrEmpty(userIndexName))
            {
                return false;
            }

            // 長さ
            if (userIndexName.TrimEnd().Length > USER_INDEX_NAME_INPUT_MAX)
            {
                // TrimEnd is used only for this count. Trailing spaces stay in the name and go
                // through ContainsUnuseableCharacter, where a space is allowed.
                return false;
            }

            // 文字のチェック
            if (ContainsUnuseableCharacter(userIndexName))
            {
                return false;
            }
            return true;
        }

        // ユーザー表色系の変換式チェック
        public bool ValidateUserIndexFormula(in UserIndexTable userIndexInfo, out string newFormula , bool isInvariantCulture)
        {
            // Assigned before the null check so the out value is set on every path; it is null
            // when the table is null.
            newFormula = userIndexInfo?.UserIndexDifinitionFormula;
            if (userIndexInfo == null || userIndexInfo.UserIndexDifinitionFormula == null)
            {
                return false;
            }

            // 大文字変換
            // 半角スペース削除
            newFormula = ConvertUserIndexFormulaIntoUpperCase(userIndexInfo.UserIndexDifinitionFormula);

            // 長さ
            if (newFormula.Length > USER_INDEX_FORMULA_INPUT_MAX)
            {
                return false;
            }

            // 名称が空でなければ、計算式がからでは不正
            if (!string.IsNullOrEmpty(userIndexInfo.UserIndexName) 
                || !string.IsNullOrEmpty(userIndexInfo.UserClassDifinitionFormula))
            {
                // Tests the raw formula. A null formula has already returned, so only an empty one
                // fails here. An empty formula with an empty name and an empty class string goes
                // on to the parser, which accepts it.
                if (string.IsNullOrEmpty(userIndexInfo.UserIndexDifinitionFormula))
                {
                    return false;
                }
            }

            // isInvariantCulture decides which decimal separator and argument separator the
            // tokenizer accepts.
            if (AnalysisUserIndexFormula(in newFormula, isInvariantCulture) != ErrorUserEqu.NO_ERROR)
            {
                return false;
            }
            return true;
        }

        // ユーザー等色判定式式チェック
        public bool ValidateUserClass(in UserIndexTable userIndexInfo, out string newUserClass)
        {
            // 等色判定式にnullは禁止
            newUserClass = userIndexInfo?.UserClassDifinitionFormula;
            // Null is refused, but an empty string is accepted just below without further checks,
            // and newUserClass then stays empty.
            if (userIndexInfo == null || userIndexInfo.UserClassDifinitionFormula == null)
            {
                return false;
            }
            // 空はオーケー
            if (string.IsNullOrEmpty(userIndexInfo.UserClassDifinitionFormula))
            {
                return true;
            }
            // 文字数
            if (userIndexInfo.UserClassDifinitionFormula.Length > USER_CLASS_FORMULA_INPUT_MAX)
            {
                return false;
            }

            // 半角スペース削除
            // ダブルクォーテーションでかこまれている部分は大文字に 変換しない
            var tmpUserClassFormula = userIndexInfo.UserClassDifinitionFormula;
            // Spaces outside double quotes are dropped and those characters upper-cased, while
            // quoted labels keep their case and spaces. newUserClass receives this text even if
            // the analysis then fails.
            newUserClass = this.ConvertUserClassIntoUpperCase(in tmpUserClassFormula);
            if (AnalysisUserClass(in newUserClass) != ErrorUserClass.NO_ERROR)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// TakeWhile keeps the longest prefix made of allowed characters, and the result is false
        /// only when that prefix is the whole string. For 'AB,C' the prefix is 'AB', which differs
        /// from the input, so true is returned.
        /// </summary>
        private bool ContainsUnuseableCharacter(string str)
        {
            // 使用可能文字の長さ分連続している文字列を抽出
            var tmp = str.ToCharArray().TakeWhile(c => CHARACTERS_USEABLE_IN_NAME.Contains(c));
            // 入力文字列が抽出した文字列と等しいかを判別
            return !str.Equals(new string(tmp.ToArray()));
        }

        // 大文字変換
        // 半角スペース削除
        // userIndexName, userIndexFormula
        private string ConvertUserIndexFormulaIntoUpperCase(string userIndexFormula)
        {
            // Only the ASCII space is removed; other whitespace stays in the string for the
            // tokenizer to judge.
            return  userIndexFormula.ToUpper().Replace(" ", string.Empty);
        }

        // Parser
        // 文法解析(USERINDEX)
        //計算式は構文解析（構文解析は文字の順番や並びが正しいかを解析）で行う
        private ErrorUserEqu GetToken(ref string userIndexFormula, ref Token token, bool isInvariantCulture)
        {
            // もし入力すべき文字が空だったら
            if (string.IsNullOrEmpty(userIndexFormula))
            {
                token = Token.TOKEN_END;
                return ErrorUserEqu.NO_ERROR;
            }

            // 入力すべき文字が大文字で始まっているか
            if (char.IsUpper(userIndexFormula, 0))
            {
                // 計算式の文法トークン文字列と入力した計算式の文字列を比較してトークンの種類を決める
                foreach (var item in FUNC_2_WORD_LIST)
                {
                    // Lists are tried as FUNC_2, FUNC_MULTIPLE, FUNC_1, then data items. A
                    // function name therefore wins over a data item that is its prefix: 'ATAN' is
                    // a function, not AT followed by AN.
                    if (userIndexFormula.StartsWith(item))
                    {
                        // 一致した分を入力した計算式から削除する
                        userIndexFormula = userIndexFormula.Substring(item.Length);
                        token = Token.TOKEN_FUNC_2;
                        return ErrorUserEqu.NO_ERROR;
                    }
                }

                // 計算式の文法トークン文字列と入力した計算式の文字列を比較してトークンの種類を決める
                foreach (var item in FUNC_MULTIPLE_WORD_LIST)
                {
                    if (userIndexFormula.StartsWith(item))
                    {
                        // 一致した分を入力した計算式から削除する
                        userIndexFormula = userIndexFormula.Substring(item.Length);
                        token = Token.TOKEN_FUNC_MULTIPLE;
                        return ErrorUserEqu.NO_ERROR;
                    }
                }

                // 計算式の文法トークン文字列と入力した計算式の文字列を比較してトークンの種類を決める
                foreach (var item in FUNC_1_WORD_LIST)
                {
                    if (userIndexFormula.StartsWith(item))
                    {
                        // 一致した分を入力した計算式から削除する
                        userIndexFormula = userIndexFormula.Substring(item.Length);
                        token = Token.TOKEN_FUNC_1;
                        return ErrorUserEqu.NO_ERROR;
                    }
                }

                // 計算式の文法トークン文字列と入力した計算式の文字列を比較してトークンの種類を決める
                foreach (var item in USER_INDEX_FORMULA_ITEM)
                {
                    if (userIndexFormula.StartsWith(item))
                    {
                        // 一致した分を入力した計算式から削除する
                        userIndexFormula = userIndexFormula.Substring(item.Length);
                        token = Token.TOKEN_FUNC_DATA;
                        return ErrorUserEqu.NO_ERROR;
                    }
                }

                // Reached for any letters that no list starts with, such as 'Q' or 'PI'.
                token = Token.TOKEN_ERROR;
                return ErrorUserEqu.ERROR_INVALID_KEYWORD;
            }


            // 入力すべき文字が少数点で始まり、次が大文字の場合はエラー
            if (userIndexFormula.StartsWith(NumericUtil.NumberDecimalSeparator(isInvariantCulture)) && userIndexFormula.Length > 1 && Char.IsUpper(userIndexFormula, 1))
            {
                // Rejects the decimal separator directly followed by a letter, such as a separator
                // before X.
                token = Token.TOKEN_ERROR;
                return ErrorUserEqu.ERROR_INVALID_KEYWORD;
            }

            // 以下小文字の式
            int intTmp;
            // 入力すべき文字が少数点で始まっている（小文字）、もしくは数値で始まっていた場合
            if (userIndexFormula.StartsWith(NumericUtil.NumberDecimalSeparator(isInvariantCulture)) || Char.IsDigit(userIndexFormula,0))
            {
                intTmp = 0;
                // intTmp ends at the first non-digit, or stays 0 when the token starts with the
                // decimal separator.
                if (Char.IsDigit(userIndexFormula, 0))
                {
                    // 入力した計算式を一文字ずつ数えていく
                    for (intTmp = 0; intTmp < userIndexFormula.Length; intTmp++)
                    {
                        // 数字ではなかったらループ終了
                        if (!Char.IsDigit(userIndexFormula, intTmp))
                        {
                            break;
                        }
                    }
                }
                // 最後まで数えた、もしくは一文字ずつ数えて得た文字と少数点が等しくなかったら
                if (userIndexFormula.Length <= intTmp || !userIndexFormula.Substring(intTmp, 1).Equals(NumericUtil.NumberDecimalSeparator(isInvariantCulture)))
                {
                    // 入力された計算式から、数値を削除する
                    userIndexFormula = userIndexFormula.Substring(intTmp);
                    // Digits not followed by the decimal separator form an integer: for '12*X' the
                    // scan stops at 2 and '*X' remains.
                    token = Token.TOKEN_INT;
                    return ErrorUserEqu.NO_ERROR;
                }

                // 次の要素を探索する
                intTmp++;
                // Skips the separator and then any fraction digits. If the separator is '.', then
                // for '12.5*X' it sits at 2, the digit at 3, and the scan stops at 4, leaving '*X'
                // after a TOKEN_FLOAT. '3.' with no fraction digits also becomes a float.
                for (; intTmp < userIndexFormula.Length; intTmp++)
                {
                    // 数字ではなかったらループ終了
                    if (!Char.IsDigit(userIndexFormula, intTmp))
                    {
                        break;
                    }
                }
                // 次の要素が存在しなかったら
                if (intTmp == 1)
                {
                    // intTmp is 1 only when the token began with a separator and no digit followed
                    // it, as in a lone separator; a separator followed by one digit reaches 2 and
                    // passes.
                    token = Token.TOKEN_ERROR;
                    return ErrorUserEqu.ERROR_INVALID_KEYWORD;
                }
                // 一文字ずつ数えて得た文字と少数点が等しかったので、
                // トークンはfloatになるので、文字列は切り取る
                userIndexFormula = userIndexFormula.Substring(intTmp);
                token = Token.TOKEN_FLOAT;
                return ErrorUserEqu.NO_ERROR;
            }

            // 入力されている計算式から一文字を取得
            var charTmp = userIndexFormula.Substring(0, 1).ToCharArray();
            // The argument separator is tested before the switch, so that character becomes
            // TOKEN_COMMA. A ',' or '.' that is not the argument separator falls to the error
            // cases below.
            if (charTmp[0] == NumericUtil.ArgumentSeparator(isInvariantCulture)[0])
            {
                token = Token.TOKEN_COMMA;
            }
            else
            {
                switch (charTmp[0])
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
                    // '[' and ']' are recognized as tokens, but no parser rule accepts them, so
                    // any formula containing either fails.
                    case '[':
                        token = Token.TOKEN_LP;
                        break;
                    case ']':
                        token = Token.TOKEN_RP;
                        break;
                    case ',':
                        token = Token.TOKEN_ERROR;
                        break;
                    case '.':
                        token = Token.TOKEN_ERROR;
                        break;
                    default:
                        token = Token.TOKEN_ERROR;
                        break;
                }
            }

            if (token == Token.TOKEN_ERROR)
            {
                return ErrorUserEqu.ERROR_INVALID_KEYWORD;
            }

            // Every accepted token here is one character long, so exactly one character is cut.
            userIndexFormula = userIndexFormula.Substring(1);
            return ErrorUserEqu.NO_ERROR;
        }


        /// <summary>
        /// A data item takes no arguments, so the parser only moves on to the token after it.
        /// </summary>
        private ErrorUserEqu FuncData(ref string userIndexFormula, ref Token nextToken, bool isInvariantCulture)
        {
            return GetToken(ref userIndexFormula, ref nextToken, isInvariantCulture);
        }

        /// <summary>
        /// Checks NAME(expr) for one-argument functions. The name was consumed by the GetToken call
        /// that produced TOKEN_FUNC_1, so the string now starts at '('. The token after ')' is left
        /// in nextToken.
        /// </summary>
        private ErrorUserEqu FuncF1(ref string userIndexFormula, ref Token nextToken, bool isInvariantCulture)
        {
            Token tokenThis = Token.TOKEN_NULL;
            // 次トークンを取得
            var err = GetToken(ref userIndexFormula, ref tokenThis, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            if (tokenThis != Token.TOKEN_LPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            Token tokenNext = Token.TOKEN_NULL;
            // 次トークンを取得
            err = GetToken(ref userIndexFormula, ref tokenNext, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            // 式解析
            err = Expres(ref userIndexFormula, ref tokenNext, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            // Expres stops at the first token it cannot continue with. Anything other than ')',
            // such as the argument separator in ABS(X,Y), is a parenthesis error.
            if (tokenNext != Token.TOKEN_RPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            // 次トークンを取得
            err = GetToken(ref userIndexFormula, ref nextToken, isInvariantCulture);
            return err;
        }

        /// <summary>
        /// Checks POW2(expr, expr): exactly two arguments, divided by the argument separator.
        /// </summary>
        private ErrorUserEqu FuncF2(ref string userIndexFormula, ref Token nextToken, bool isInvariantCulture)
        {
            Token tokenThis = Token.TOKEN_NULL;
            // 次トークンを取得
            var err = GetToken(ref userIndexFormula, ref tokenThis, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            if (tokenThis != Token.TOKEN_LPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }


            var tokenNext = Token.TOKEN_NULL;
            // 次トークンを取得
            err = GetToken(ref userIndexFormula, ref tokenNext, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            // 式解析
            err = Expres(ref userIndexFormula, ref tokenNext, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            if (tokenNext != Token.TOKEN_COMMA)
            {
                return ErrorUserEqu.ERROR_NOT_FIND_COMMA;
            }

            // 次トークンを取得
            tokenNext = Token.TOKEN_NULL;
            err = GetToken(ref userIndexFormula, ref tokenNext, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            // 式解析
            err = Expres(ref userIndexFormula, ref tokenNext, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            // A third argument, as in POW2(X,Y,Z), is reported as a comma error rather than a
            // parenthesis error.
            if (tokenNext == Token.TOKEN_COMMA)
            {
                return ErrorUserEqu.ERROR_NOT_FIND_COMMA;
            }

            if (tokenNext != Token.TOKEN_RPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            // 次トークンを取得
            err = GetToken(ref userIndexFormula, ref nextToken, isInvariantCulture);
            return ErrorUserEqu.NO_ERROR;

        }



        /// <summary>
        /// Checks MAX, MIN or AVE with one or more arguments. Each pass reads the first token of an
        /// argument and parses it. The loop goes on while an argument is followed by the argument
        /// separator and fewer than FUNC_MULTI_ARGUMENT_COUNT_MAX arguments have been read.
        /// </summary>
        private ErrorUserEqu FuncMultiple(ref string userIndexFormula, ref Token nextToken, bool isInvariantCulture)
        {
            Token tokenThis = Token.TOKEN_NULL;
            // 次トークンを取得
            var err = GetToken(ref userIndexFormula, ref tokenThis, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            if (tokenThis != Token.TOKEN_LPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            var tokenNext = Token.TOKEN_NULL;
            var intCount = 0;
            do
            {
                err = GetToken(ref userIndexFormula, ref tokenNext, isInvariantCulture);
                if (err != ErrorUserEqu.NO_ERROR)
                {
                    return err;
                }

                err = Expres(ref userIndexFormula, ref tokenNext, isInvariantCulture);
                if (err != ErrorUserEqu.NO_ERROR)
                {
                    return err;
                }
                intCount++;
            } while (tokenNext == Token.TOKEN_COMMA && intCount < FUNC_MULTI_ARGUMENT_COUNT_MAX);

            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            // With a 101st argument the loop ends on a separator, which fails here. An empty list
            // like MAX() has already failed inside Expres.
            if (tokenNext != Token.TOKEN_RPARAM)
            {
                return ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
            }

            // 次トークンを取得
            err = GetToken(ref userIndexFormula, ref nextToken, isInvariantCulture);
            return err;
        }

        /// <summary>
        /// Parses one operand. nowToken holds its first token on entry and the token after the
        /// operand on return. Numbers and data items just advance, functions go to their helpers,
        /// and '(' starts a nested expression that must close with ')'.
        /// </summary>
        private ErrorUserEqu Factor(ref string userIndexFormula, ref Token nowToken, bool isInvariantCulture)
        {
            ErrorUserEqu err;
            switch (nowToken)
            {
                case Token.TOKEN_INT:
                case Token.TOKEN_FLOAT:
                    err = GetToken(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_FUNC_1:
                    err = FuncF1(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_FUNC_2:
                    err = FuncF2(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_FUNC_MULTIPLE:
                    err = FuncMultiple(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_FUNC_DATA:
                    err = FuncData(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    break;
                case Token.TOKEN_LPARAM:
                    err = GetToken(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    if (err == ErrorUserEqu.NO_ERROR)
                    {
                        err = Expres(ref userIndexFormula, ref nowToken, isInvariantCulture);
                        if (err == ErrorUserEqu.NO_ERROR)
                        {
                            if (nowToken == Token.TOKEN_RPARAM)
                            {
                                err = GetToken(ref userIndexFormula, ref nowToken, isInvariantCulture);
                            }
                            else
                            {
                                err = ErrorUserEqu.ERROR_INVALID_PARENTHESIS;
                            }
                        }
                    }
                    break;
                default:
                    // Any other token cannot start an operand: an operator as in '2*-3', a ')', a
                    // separator, or TOKEN_END after a trailing operator all give
                    // ERROR_INVALID_BEGINNING.
                    if (nowToken == Token.TOKEN_ERROR)
                    {
                        err = ErrorUserEqu.ERROR_INVALID_KEYWORD;
                    }
                    else
                    {
                        err = ErrorUserEqu.ERROR_INVALID_BEGINNING;
                    }
                    break;
            }
            return err;
        }

        /// <summary>
        /// Reads a factor, then any run of '*' or '/' each followed by another factor, so '2*X/3'
        /// is one term. It returns on the first token that is not TOKEN_MD, which is left in
        /// nowToken.
        /// </summary>
        private ErrorUserEqu Term(ref string userIndexFormula, ref Token nowToken, bool isInvariantCulture)
        {
            var err = Factor(ref userIndexFormula, ref nowToken, isInvariantCulture);
            if (err == ErrorUserEqu.NO_ERROR)
            {
                while (nowToken == Token.TOKEN_MD)
                {
                    err = GetToken(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    if (err != ErrorUserEqu.NO_ERROR)
                    {
                        break;
                    }

                    err = Factor(ref userIndexFormula, ref nowToken, isInvariantCulture);
                    if (err != ErrorUserEqu.NO_ERROR)
                    {
                        break;
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// Accepts an optional leading '+' or '-', then terms joined by '+' or '-'. The sign is
        /// allowed only at the start of an expression, including the start of a bracket or function
        /// argument. So '-X+2' and 'ABS(-X)' pass, while '2*-3' and '--X' fail in Factor.
        /// </summary>
        private ErrorUserEqu Expres(ref string userIndexFormula, ref Token nowToken, bool isInvariantCulture)
        {
            if (nowToken == Token.TOKEN_PM)
            {
                var err = GetToken(ref userIndexFormula, ref nowToken, isInvariantCulture);
                if (err != ErrorUserEqu.NO_ERROR)
                {
                    return err;
                }
            }
            var err2 = Term(ref userIndexFormula, ref nowToken, isInvariantCulture);

            if (err2 != ErrorUserEqu.NO_ERROR)
            {
                return err2;
            }

            while (nowToken == Token.TOKEN_PM)
            {
                err2 = GetToken(ref userIndexFormula, ref nowToken, isInvariantCulture);
                if (err2 != ErrorUserEqu.NO_ERROR)
                {
                    return err2;
                }

                err2 = Term(ref userIndexFormula, ref nowToken, isInvariantCulture);
                if (err2 != ErrorUserEqu.NO_ERROR)
                {
                    return err2;
                }
            }
            return ErrorUserEqu.NO_ERROR;
        }

        //文法解析(USERINDEX)
        private ErrorUserEqu AnalysisUserIndexFormula(in string userIndexFormula, bool isInvariantCulture)
        {
            // Works on a copy, since GetToken takes the string by ref and cuts it down token by
            // token.
            var userIndexFormulaTmp = userIndexFormula;
            Token token = Token.TOKEN_NULL;
            // 最初に、次トークンを取得
            var err = GetToken(ref userIndexFormulaTmp, ref token, isInvariantCulture);
            if (err != ErrorUserEqu.NO_ERROR)
            {
                return err;
            }

            // An empty formula is accepted here.
            if (token == Token.TOKEN_END)
            {
                return ErrorUserEqu.NO_ERROR;
            }

            err = Expres(ref userIndexFormulaTmp, ref token, isInvariantCulture);
            // Input left over after a complete expression fails. For 'X2', Expres stops with
            // TOKEN_INT pending. This check comes before err, so a parse that failed before the
            // end is also reported as ERROR_INVALID_BEGINNING.
            if (token != Token.TOKEN_END)
            {
                return ErrorUserEqu.ERROR_INVALID_BEGINNING;
            }
            return err;

        }

        /// <summary>
        /// Walks the string once with a flag that flips on each double quote. The opening quote
        /// sets the flag before it is handled, so it and the label's characters are copied
        /// unchanged, spaces included. The closing quote clears the flag again. For 'class(1, "a
        /// b",2,"c")' the result is 'CLASS(1,"a b",2,"c")'.
        /// </summary>
        private string ConvertUserClassIntoUpperCase(in string userClass)
        {
            // ダブルクォーテーションでかこまれている部分は大文字に 変換しない
            var tmpUserClassFormula = userClass.ToCharArray();
            byte ucFlag = 0;
            var convertedUserClass = string.Empty;
            foreach (var c in tmpUserClassFormula)
            {
                if (c == '\"')
                {
                    ucFlag ^= 1;
                }

                if (c != ' ' || ucFlag == 1)
                {
                    if (ucFlag == 0)
                    {
                        convertedUserClass += Char.ToUpper(c).ToString();
                    }
                    else
                    {
                        convertedUserClass += c.ToString();
                    }
                }
            }
            return convertedUserClass;
        }

        // 以下  ErrorUserEquを利用しない文法ねちっこチェック
        // ユーザー等色判式の文法ねちっこチェック
        private ErrorUserClass AnalysisUserClass(in string userClass)
        {

            // 同じにしたうえでCLASS()で構成されるのを先に判別する
            if (!userClass.StartsWith("CLASS("))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            // 以下、CLASSで判別済み

            // 等色判式の中でプレフィックス部分（数値部分）を切り取る
            var characters = userClass.ToCharArray();
            // Same digit scan as TryGetUserClassNum; indexTmp is kept, so the layout scan
            // continues at the first character after the number.
            var indexTmp = 6;
            var strNumber = string.Empty;
            int number;
            for (; indexTmp < characters.Count(); indexTmp++)
            {
                var texTmp = characters.ElementAtOrDefault(indexTmp);
                if (!Char.IsDigit(texTmp))
                {

                    break;
                }

                strNumber += texTmp.ToString();
            }

            //切り取った数値が変数に変換できなかったら 
            if (!int.TryParse(strNumber, out number))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            //切り取った数値が閾値（50）を超えたらNG 
            if (number > THRESHOLD_COUNT_MAX)
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

           // 以下CLASS(nn) 形式であると確定。

            // {"div,3"},でなくCLASS(3){"div,3"},のようにprefixに対応づいている
            // 分解して順に精査する

            var tmpErrUserClass = ErrorUserClass.NO_ERROR;
            var tmpIndexCount = 0;
            // まず閾値数分の表示部文字列・判定部文字列を処理する
            do
            {
                // ，だったらオーケー
                if (indexTmp >= characters.Count() || !characters.ElementAtOrDefault(indexTmp).Equals(','))
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }
                // ダブルクォーテーションだったらオーケー
                indexTmp++;
                if (indexTmp >= characters.Count() || !characters.ElementAtOrDefault(indexTmp).Equals('\"'))
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }
                indexTmp++;

                var intTmp = 0;
                for (; intTmp < characters.Count(); intTmp++)
                {
                    // The counter equals the label characters read so far, and the closing quote
                    // is met when it equals the label length. A seven-character label passes,
                    // while an eighth character fails this test.
                    if (intTmp > CLASS_COMMENT_LEN_MAX) {
                        tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }

                    // 指定された添え字の場所と文字列が合っているのかをチェック
                    if (indexTmp >= characters.Count())
                    {
                        tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }


                    var tmpIndexStr = characters.ElementAtOrDefault(indexTmp);

                    if (tmpIndexStr.Equals(',')) {
                        tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }

                    // Only printable ASCII from space to '~' may appear in a label.
                    if (tmpIndexStr < ' ' || tmpIndexStr > '~')
                    {
                        tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }
                    if (tmpIndexStr.Equals('\"'))
                    {
                        break;
                    }
                    indexTmp++;
                }

                if(tmpErrUserClass != ErrorUserClass.NO_ERROR)
                {
                    break;
                }

                // A quote right after the opening quote is an empty label, which is refused.
                if(intTmp == 0)
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                // Steps past the closing quote to the comma that must precede the value.
                indexTmp++;



                // ，だったらオーケー
                if (indexTmp >= characters.Count() || !characters.ElementAtOrDefault(indexTmp).Equals(','))
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }
                indexTmp++;

                intTmp = 0;
                for (; intTmp < characters.Count(); intTmp++)
                {
                    // エラーを現時点で前処理で投げ出した場合もループ終了条件が有る
                    if (indexTmp >= characters.Count())
                    {
                        // A value running to the end of the string is refused, since the final
                        // label and ')' must still follow.
                        tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                        break;
                    }
                    var tmpIndexStr = characters.ElementAtOrDefault(indexTmp);


                    // 20桁に収まっている、かつ、想定文字だったろオーケー
                    if (!Char.IsDigit(tmpIndexStr) && !tmpIndexStr.Equals('.') && !tmpIndexStr.Equals('+') && !tmpIndexStr.Equals('-'))
                    {
                        // The value ends without error at the first character other than a digit,
                        // '.', '+' or '-'. The next group or the final part then requires that
                        // character to be a comma.
                        break;
                    }
                    indexTmp++;
                }

                // intTmp counts the value characters, so a value of 21 or more characters fails.
                if (intTmp > 20)
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                tmpIndexCount++;
            } while (tmpIndexCount < number);

            if (tmpErrUserClass != ErrorUserClass.NO_ERROR)
            {
                return tmpErrUserClass;
            }

            // 文法通りのnn表示行が揃っていない場合（途中で終わっている場合）
            if (tmpIndexCount != number)
            {
                // Reached only when n is 0: the do-while has already read one group, so the count
                // is 1 and the string is refused.
                return ErrorUserClass.ERROR_FORMAT;
            }

            // ,だったらオーケー
            if (indexTmp >= characters.Count() || !characters.ElementAtOrDefault(indexTmp).Equals(','))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }
            indexTmp++;
            if (indexTmp >= characters.Count() || !characters.ElementAtOrDefault(indexTmp).Equals('\"'))
            {

                return ErrorUserClass.ERROR_FORMAT;
            }
            indexTmp++;


            var intTmp2 = 0;
            // The final label follows the same rules as the labels inside the loop.
            for (; intTmp2 < characters.Count(); intTmp2++)
            {
                if (intTmp2 > CLASS_COMMENT_LEN_MAX) {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }
               
                if (indexTmp >= characters.Count())
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                var tmpIndexStr = characters.ElementAtOrDefault(indexTmp);
                
                if (tmpIndexStr.Equals(','))
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                if (tmpIndexStr < ' ' || tmpIndexStr > '~')
                {
                    tmpErrUserClass = ErrorUserClass.ERROR_FORMAT;
                    break;
                }

                if (tmpIndexStr.Equals('\"'))
                {
                    break;
                }
                indexTmp++;
            }

            if(tmpErrUserClass != ErrorUserClass.NO_ERROR)
            {
                return ErrorUserClass.ERROR_FORMAT;
            }


            if (intTmp2 == 0)
            {
                return ErrorUserClass.ERROR_FORMAT;
            }

            // Steps past the closing quote. The next character must be ')' and must be the last,
            // so any trailing text fails.
            indexTmp++;
            if (indexTmp >= characters.Count() || !characters.ElementAtOrDefault(indexTmp).Equals(')'))
            {
                return ErrorUserClass.ERROR_FORMAT;
            }
            indexTmp++;

            if (indexTmp != characters.Count())
            {
                return ErrorUserClass.ERROR_FORMAT;
            }
            return ErrorUserClass.NO_ERROR;
        }
    }
}
