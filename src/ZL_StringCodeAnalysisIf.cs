/*
 * Evaluates a condition string to a bool in four stages. Analysis first checks that the counts of
 * '(' and ')' match. Analysis1 then replaces each comparison term with True or False using
 * CreateIfStruct, GetResultStruct and the GetResult overloads. Analysis2 collapses parenthesised
 * groups innermost first, and Result(string) folds the remaining True/False chain left to right.
 * Operands resolve through the shared MyGirl.stringCode objects as if-function calls, registered
 * variables, temporaries, or bool and float literals. & and | share one precedence, and doubled
 * forms such as && also work.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class ZL_StringCodeAnalysisIf
{
    /// <summary>
    /// FIRST means no operator has been seen yet, so the first operand sets the result instead of
    /// combining with it.
    /// </summary>
    private enum AndOrType
    {
        FIRST,
        AND,
        OR
    }

    /// <summary>
    /// NULL marks an operand that could not be resolved; any comparison involving it is false.
    /// </summary>
    private enum ResultType
    {
        NULL,
        FLOAT,
        BOOL
    }

    private struct IfResultStruct
    {
        public ResultType type;
        public float floatResult;
        public bool boolResult;
    }

    /// <summary>
    /// One comparison: operand texts and operator, or, for a bare bool literal, operation "bool"
    /// with the literal in value.
    /// </summary>
    private struct IfStruct
    {
        public string operation;
        public string left;
        public string right;
        public string value;
    }

    public void Init()
    {

    }

    /// <summary>
    /// With hp a variable at 20, mp a temporary at 3 and f a registered function returning true,
    /// "(hp&gt;10|mp&lt;5)&amp;f(1)" becomes "(True|True)&amp;True" after Analysis1,
    /// "True&amp;True" after Analysis2, and true from Result.
    /// </summary>
    public bool Analysis(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            Debug.Log("ZL_StringCodeAnalysisIf : " + _str);

            if (Check(_str))
            {
                string str = Analysis1(_str);

                str = Analysis2(str);

                return Result(str);
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Only the totals are compared, not their order, so ")(" passes while "(a" fails and is
    /// reported through the error hook.
    /// </summary>
    private bool Check(string _str)
    {
        int left = 0;

        int right = 0;

        for (int i = 0; i < _str.Length; i++)
        {
            string tempStr = _str.Substring(i, 1);

            if (tempStr == "(")
            {
                left++;
            }
            else if (tempStr == ")")
            {
                right++;
            }
        }

        if (left != right)
        {
            Debug.Log("ZL_StringCodeAnalysisIf : ( ) number error");
            MyGirl.stringCode.error.Error("if语句格式错误：括号不匹配");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Scans once, copying the &amp;, |, ( and ) that sit between terms and putting the
    /// bool.ToString() text "True" or "False" in place of each term. A term starts at any other
    /// character. It ends at &amp; or |, at a ")" that does not close a function call, or at the
    /// last character.
    /// </summary>
    private string Analysis1(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            string returnStr = "";

            bool isAnalysising = false;

            bool isFunAnalysis = false;

            int anaStartIndex = 0; ;

            for (int i = 0; i < _str.Length; i++)
            {
                string tempStr = _str.Substring(i, 1);

                if (!isAnalysising)
                {
                    if (tempStr == "&" || tempStr == "|" || tempStr == "(" || tempStr == ")")
                    {
                        returnStr += tempStr;
                    }
                    else
                    {
                        isAnalysising = true;

                        anaStartIndex = i;
                    }
                }
                else
                {
                    if (tempStr == "&" || tempStr == "|")
                    {
                        isAnalysising = false;

                        isFunAnalysis = false;

                        IfStruct ifStruct = CreateIfStruct(_str.Substring(anaStartIndex, i - anaStartIndex));

                        returnStr += Result(ifStruct).ToString();

                        returnStr += tempStr;
                    }
                    else if (tempStr == "(")
                    {
                        // A "(" ends the term unless the text so far is a registered function
                        // name; then isFunAnalysis keeps the call inside the term, so "f(1)&x"
                        // yields the single term "f(1)".
                        if (MyGirl.stringCode.function.IsFunction(_str.Substring(anaStartIndex, i - anaStartIndex)))
                        {
                            isFunAnalysis = true;
                        }
                        else
                        {
                            isAnalysising = false;

                            isFunAnalysis = false;

                            IfStruct ifStruct = CreateIfStruct(_str.Substring(anaStartIndex, i - anaStartIndex));

                            returnStr += Result(ifStruct).ToString();

                            returnStr += tempStr;
                        }
                    }
                    else if (tempStr == ")")
                    {
                        if (!isFunAnalysis)
                        {
                            isAnalysising = false;

                            isFunAnalysis = false;

                            IfStruct ifStruct = CreateIfStruct(_str.Substring(anaStartIndex, i - anaStartIndex));

                            returnStr += Result(ifStruct).ToString();

                            returnStr += tempStr;
                        }
                        else
                        {
                            isFunAnalysis = false;

                            // A call that closes at the very end has no later character to end the
                            // term, so it is evaluated here.
                            if (i == _str.Length - 1)
                            {
                                isAnalysising = false;

                                IfStruct ifStruct = CreateIfStruct(_str.Substring(anaStartIndex, _str.Length - anaStartIndex));

                                returnStr += Result(ifStruct).ToString();
                            }
                        }
                    }
                    else
                    {
                        // The last character of a plain term ends it, and break stops the scan.
                        if (i == _str.Length - 1)
                        {
                            isAnalysising = false;

                            isFunAnalysis = false;

                            IfStruct ifStruct = CreateIfStruct(_str.Substring(anaStartIndex, _str.Length - anaStartIndex));

                            returnStr += Result(ifStruct).ToString();
                            break;
                        }
                    }
                }
            }

            Debug.Log("ZL_StringCodeAnalysisIf 1 : " + returnStr);
            return returnStr;
        }
        return null;
    }

    /// <summary>
    /// Operators are tried in a fixed order and the first one found splits the text at its first
    /// occurrence. "&gt;=" is tested before "&gt;" and "&lt;=" before "&lt;", otherwise "a&gt;=5"
    /// would split into "a" and "=5".
    /// </summary>
    private IfStruct CreateIfStruct(string _str)
    {
        Debug.Log("ZL_StringCodeAnalysisIf : string  " + _str);

        IfStruct ifStruct = new IfStruct();

        int operationIndex = -1;

        if (_str.IndexOf("==") != -1)
        {
            operationIndex = _str.IndexOf("==");

            ifStruct.operation = "==";

            ifStruct.left = _str.Substring(0, operationIndex);

            ifStruct.right = _str.Substring(operationIndex + 2, _str.Length - (operationIndex + 2));
        }
        else if (_str.IndexOf(">=") != -1)
        {
            operationIndex = _str.IndexOf(">=");

            ifStruct.operation = ">=";

            ifStruct.left = _str.Substring(0, operationIndex);

            ifStruct.right = _str.Substring(operationIndex + 2, _str.Length - (operationIndex + 2));
        }
        else if (_str.IndexOf(">") != -1)
        {
            operationIndex = _str.IndexOf(">");

            ifStruct.operation = ">";

            ifStruct.left = _str.Substring(0, operationIndex);

            ifStruct.right = _str.Substring(operationIndex + 1, _str.Length - (operationIndex + 1));
        }
        else if (_str.IndexOf("<=") != -1)
        {
            operationIndex = _str.IndexOf("<=");

            ifStruct.operation = "<=";

            ifStruct.left = _str.Substring(0, operationIndex);

            ifStruct.right = _str.Substring(operationIndex + 2, _str.Length - (operationIndex + 2));
        }
        else if (_str.IndexOf("<") != -1)
        {
            operationIndex = _str.IndexOf("<");

            ifStruct.operation = "<";

            ifStruct.left = _str.Substring(0, operationIndex);

            ifStruct.right = _str.Substring(operationIndex + 1, _str.Length - (operationIndex + 1));
        }
        else if (_str.IndexOf("!=") != -1)
        {
            operationIndex = _str.IndexOf("!=");

            ifStruct.operation = "!=";

            ifStruct.left = _str.Substring(0, operationIndex);

            ifStruct.right = _str.Substring(operationIndex + 2, _str.Length - (operationIndex + 2));
        }
        else if (_str == "true" || _str == "false" || _str == "True" || _str == "False")
        {
            ifStruct.operation = "bool";

            ifStruct.value = _str;
        }
        else
        {
            // Any other bare token, such as a bool function call, is compared with true.
            ifStruct.operation = "==";

            ifStruct.left = _str;

            ifStruct.right = "true";
        }

        Debug.Log("ZL_StringCodeAnalysisIf : operation  " + ifStruct.operation);
        Debug.Log("ZL_StringCodeAnalysisIf : left  " + ifStruct.left);
        Debug.Log("ZL_StringCodeAnalysisIf : right  " + ifStruct.right);
        Debug.Log("ZL_StringCodeAnalysisIf : value  " + ifStruct.value);

        return ifStruct;
    }

    /// <summary>
    /// Each pass picks one group, evaluates its contents with Result(string) and splices the result
    /// in, until no '(' remains. The depth counter resets at every ')', so the span chosen holds no
    /// other parenthesis. For "((True)|(False))" the passes take "(True)", then "(False)", then the
    /// outer group.
    /// </summary>
    private string Analysis2(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            string returnStr = _str;

            while (true)
            {
                int left = 0;

                int leftIndex = -1;

                int rightIndex = -1;

                bool check = false;

                int temp = 0;

                for (int i = 0; i < returnStr.Length; i++)
                {
                    string tempStr = returnStr.Substring(i, 1);

                    if (tempStr == "(")
                    {
                        temp++;

                        if (temp > left)
                        {
                            left = temp;

                            leftIndex = i;

                            check = true;
                        }
                    }
                    else if (tempStr == ")")
                    {
                        if (check)
                        {
                            rightIndex = i;
                        }

                        temp = 0;

                        check = false;
                    }
                }

                if (left == 0)
                {
                    break;
                }

                Debug.Log("ZL_StringCodeAnalysisIf 2 : ========== ");

                string leftStr = returnStr.Substring(0, leftIndex);

                Debug.Log("ZL_StringCodeAnalysisIf 2 : " + leftStr);

                string rightStr = returnStr.Substring(rightIndex + 1, returnStr.Length - (rightIndex + 1));

                Debug.Log("ZL_StringCodeAnalysisIf 2 : " + rightStr);

                string zhongStr = returnStr.Substring(leftIndex, rightIndex + 1 - leftIndex);

                Debug.Log("ZL_StringCodeAnalysisIf 2 : " + zhongStr);

                // The group's own parentheses are stripped first, so "(True|False)" is evaluated
                // as "True|False".
                returnStr = leftStr + Result(zhongStr.Substring(1, zhongStr.Length - 2)).ToString() + rightStr;

                Debug.Log("ZL_StringCodeAnalysisIf 2 : " + returnStr);

                Debug.Log("ZL_StringCodeAnalysisIf 2 : ========== ");
            }

            return returnStr;
        }
        return null;
    }

    /// <summary>
    /// Folds operands strictly left to right with no precedence: "True|False&amp;False" is (True or
    /// False) and False, which is false. The final character is appended before the last fold.
    /// Empty operands, such as between the two characters of &amp;&amp;, are skipped.
    /// </summary>
    private bool Result(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            string analysisStr = "";

            bool result = false;

            AndOrType andOrType = AndOrType.FIRST;

            for (int i = 0; i < _str.Length; i++)
            {
                string tempStr = _str.Substring(i, 1);

                if (tempStr == "&" || tempStr == "|" || i == _str.Length - 1)
                {
                    if (i == _str.Length - 1)
                    {
                        analysisStr += tempStr;
                    }

                    if (andOrType == AndOrType.FIRST)
                    {
                        if (!string.IsNullOrEmpty(analysisStr))
                        {
                            result = bool.Parse(analysisStr);

                            analysisStr = "";
                        }
                    }
                    else if (andOrType == AndOrType.AND)
                    {
                        if (!string.IsNullOrEmpty(analysisStr))
                        {
                            result = result && bool.Parse(analysisStr);

                            analysisStr = "";
                        }
                    }
                    else if (andOrType == AndOrType.OR)
                    {
                        if (!string.IsNullOrEmpty(analysisStr))
                        {
                            result = result || bool.Parse(analysisStr);

                            analysisStr = "";
                        }
                    }

                    if (tempStr == "&")
                    {
                        andOrType = AndOrType.AND;
                    }
                    else if (tempStr == "|")
                    {
                        andOrType = AndOrType.OR;
                    }
                }
                else
                {
                    analysisStr += tempStr;
                }
            }

            return result;
        }
        return false;
    }

    /// <summary>
    /// Both sides must resolve to the same type, so a bare variable name, a float, compared with
    /// the implied "true" gives false; bools support only == and !=.
    /// </summary>
    private bool Result(IfStruct _ifStruct)
    {
        bool result = false;

        if (_ifStruct.operation == "bool")
        {
            return bool.Parse(_ifStruct.value);
        }

        IfResultStruct left = GetResultStruct(_ifStruct.left);

        IfResultStruct right = GetResultStruct(_ifStruct.right);

        if (left.type != ResultType.NULL && right.type != ResultType.NULL)
        {
            if (left.type != right.type)
            {
                return false;
            }

            if (left.type == ResultType.BOOL)
            {
                return GetResult(left.boolResult, right.boolResult, _ifStruct.operation);
            }
            else if (left.type == ResultType.FLOAT)
            {
                return GetResult(left.floatResult, right.floatResult, _ifStruct.operation);
            }
        }
        else
        {
            return false;
        }

        return result;
    }

    /// <summary>
    /// Resolution order: an if-function call, then registered variable, temporary, bool literal,
    /// and finally float. A call is text containing both parentheses and ending in ')'; the name
    /// before the first '(' and the argument text go to RunIfFunction. Unparseable text becomes the
    /// float 0, so "abc&gt;-1" is true for an unregistered abc. Text with parentheses but not
    /// ending in ')' is reported and stays NULL.
    /// </summary>
    private IfResultStruct GetResultStruct(string _str)
    {
        IfResultStruct ifResultStruct = new IfResultStruct();

        ifResultStruct.type = ResultType.NULL;

        if (_str.IndexOf('(') != -1 && _str.IndexOf(')') != -1)
        {
            // 函数
            if (_str.Substring(_str.Length - 1, 1) == ")")
            {
                ifResultStruct.type = ResultType.BOOL;

                int leftBracket = _str.IndexOf('(');

                string fuctionPar = AnalysisPar(_str.Substring(leftBracket + 1, _str.Length - 1 - (leftBracket + 1)));

                ifResultStruct.boolResult = MyGirl.stringCode.function.RunIfFunction(_str.Substring(0, leftBracket), fuctionPar);
            }
            else
            {
                MyGirl.stringCode.error.Error(_str + " 解析错误");
            }
        }
        else
        {
            // 自定义变量
            if (MyGirl.stringCode.variable.IsVariable(_str))
            {
                ifResultStruct.type = ResultType.FLOAT;

                ifResultStruct.floatResult = MyGirl.stringCode.variable.GetVariable(_str);
            }
            // 临时变量
            else if (MyGirl.stringCode.temp.IsTemp(_str))
            {
                ifResultStruct.type = ResultType.FLOAT;

                ifResultStruct.floatResult = MyGirl.stringCode.temp.GetTemp(_str);
            }
            else
            {
                // bool
                if (_str == "true" || _str == "false" || _str == "True" || _str == "False")
                {
                    ifResultStruct.type = ResultType.BOOL;

                    ifResultStruct.boolResult = bool.Parse(_str);
                }
                // float
                else
                {
                    ifResultStruct.type = ResultType.FLOAT;

                    float fVlaue = 0;

                    // Invariant culture with AllowThousands, so "1.5" is 1.5 and "1,000" is 1000
                    // whatever the system locale.
                    if (float.TryParse(_str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out fVlaue))
                    {
                        ifResultStruct.floatResult = fVlaue;
                    }
                    else
                    {
                        ifResultStruct.floatResult = 0;
                    }
                }
            }
        }

        return ifResultStruct;
    }

    /// <summary>
    /// Puts the current value, as invariant text, in place of each comma-separated argument that
    /// names a variable or temporary, e.g. "hp,2" with hp at 20 becomes "20,2". Other arguments
    /// pass through unchanged; one that fails float parsing is reported but kept. Empty argument
    /// text gives "".
    /// </summary>
    private string AnalysisPar(string _str)
    {
        List<string> listString = MyGirl.utilString.CutString(_str, ',');

        if (listString != null)
        {
            for (int i = 0; i < listString.Count; i++)
            {
                // 自定义变量
                if (MyGirl.stringCode.variable.IsVariable(listString[i]))
                {
                    listString[i] = MyGirl.stringCode.variable.GetVariable(listString[i]).ToString(CultureInfo.InvariantCulture);
                }
                // 临时变量
                else if (MyGirl.stringCode.temp.IsTemp(listString[i]))
                {
                    listString[i] = MyGirl.stringCode.temp.GetTemp(listString[i]).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    float result = 0;

                    if (!float.TryParse(listString[i], out result))
                    {
                        MyGirl.stringCode.error.Error(listString[i] + " 解析错误，不是一个自定义变量，注册变量或者浮点型数据");
                    }
                }
            }

            string returnStr = "";

            for (int i = 0; i < listString.Count; i++)
            {
                returnStr += listString[i];

                if (i < listString.Count - 1)
                {
                    returnStr += ",";
                }
            }

            return returnStr;
        }
        return "";
    }

    /// <summary>
    /// Ordering operators do not apply to bools and yield false.
    /// </summary>
    private bool GetResult(bool _left, bool _right, string _operation)
    {
        if (_operation == "==")
        {
            return _left == _right;
        }
        else if (_operation == "!=")
        {
            return _left != _right;
        }

        return false;
    }

    /// <summary>
    /// Comparisons are exact, with no tolerance; an unknown operator yields false.
    /// </summary>
    private bool GetResult(float _left, float _right, string _operation)
    {
        if (_operation == "==")
        {
            return _left == _right;
        }
        else if (_operation == "!=")
        {
            return _left != _right;
        }
        else if (_operation == "<")
        {
            return _left < _right;
        }
        else if (_operation == "<=")
        {
            return _left <= _right;
        }
        else if (_operation == ">")
        {
            return _left > _right;
        }
        else if (_operation == ">=")
        {
            return _left >= _right;
        }

        return false;
    }
}
