/*
 * Evaluates script statements separated by ';'. Each statement is either an assignment
 * name=expression or a call name(args) to a registered function. The right side of an assignment
 * goes through three passes: Analysis2 turns each operand into its value as text, Analysis3
 * collapses the innermost brackets one at a time, and Analysis4 applies *, / and % before + and -.
 * Unknown target names are first registered as temporaries at 0, and all lookups, calls and errors
 * go through MyGirl.stringCode.
 */
using System.Collections.Generic;
using System;
using System.Globalization;
using UnityEngine;

// 解析表达式
public class ZL_StringCodeAnalysisExpression
{
    // 运算结构体
    private struct Analysis4Item
    {
        /// <summary>
        /// One token of a flat expression: a number token sets only number and an operator token
        /// only operation. Being a struct, an item read from the list is a copy, so the code below
        /// writes changed items back with list[i - 1] = StringTemp.
        /// </summary>
        public string operation;
        public string number;
    }

    public void Init()
    {

    }

    // 解析表达式
    public void Analysis(string _str)
    {
        if(!string.IsNullOrEmpty(_str))
        {
            Debug.Log("ZL_StringCodeAnalysisExpression : " + _str);
            // A statement containing '=' is an assignment and one with brackets is a call; any
            // other statement is skipped without an error.
            List<string> list = MyGirl.utilString.CutString(_str, ';');
            for(int i = 0; i < list.Count; ++i)
            {
                if (list[i].IndexOf("=") != -1)
                {
                    Analysis1(list[i]);
                }
                else if (list[i].IndexOf("(") != -1 && list[i].IndexOf(")") != -1)
                {
                    // A call must end with ')'. The name is the text before the first '(' and the
                    // arguments lie between that bracket and the final ')'; for example, add(a,2)
                    // gives the name add and the arguments a,2.
                    if (list[i].Substring(list[i].Length - 1, 1) == ")")
                    {
                        int index1 = list[i].IndexOf('(');
                        string function = list[i].Substring(0, index1);
                        string temp = AnalysisPar(list[i].Substring(index1 + 1, list[i].Length - 1 - (index1 + 1)));
                        if (MyGirl.stringCode.function.IsFunction(function))
                        {
                            MyGirl.stringCode.function.RunExpressionFunction(function, temp);
                        }
                        else 
                        {
                            MyGirl.stringCode.error.Error(function + " 不是一个已经注册的方法");
                        }
                    }
                    else
                    {
                        // The error quotes the whole input string, not only the failing statement.
                        MyGirl.stringCode.error.Error(_str + " 解析错误");
                    }
                }
            }
        }
    }

    // 解析 语句
    private void Analysis1(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            Debug.Log("ZL_StringCodeAnalysisExpression +++++++++++++++++++++++ ");
            Debug.Log("ZL_StringCodeAnalysisExpression : " + _str);
            string left = "";
            string right = "";
            // The split is at the first '=': x=a+1 gives left x and right a+1.
            int index = _str.IndexOf("=");
            left = _str.Substring(0, index);
            right = _str.Substring(index + 1, _str.Length - (index + 1));

            Debug.Log("ZL_StringCodeAnalysisExpression : left = " + left);
            Debug.Log("ZL_StringCodeAnalysisExpression : right = " + right);

            // 没有就注册
            if (!MyGirl.stringCode.variable.IsVariable(left) && !MyGirl.stringCode.temp.IsTemp(left))
            {
                // An unknown target becomes a temporary at 0 before the right side is evaluated,
                // so x=x+1 on a new name yields 1.
                MyGirl.stringCode.temp.Register(left, 0.0f);
            }

            // The order matters: operands must become values before brackets are collapsed, and
            // brackets must be gone before the flat evaluation. With a=3 and b=4, a+2*(b-1)
            // becomes 3+2*(4-1), then 3+2*3, then 9.
            right = Analysis2(right);
            right = Analysis3(right);
            right = Analysis4(right);
            
            // A registered variable wins over a temporary of the same name.
            if (MyGirl.stringCode.variable.IsVariable(left))
            {
                MyGirl.stringCode.variable.ChangeVariable(left, float.Parse(right));
            }
            else if (MyGirl.stringCode.temp.IsTemp(left))
            {
                MyGirl.stringCode.temp.ChangeTemp(left, float.Parse(right));
            }

            Debug.Log("ZL_StringCodeAnalysisExpression : result = " + right);
            Debug.Log("ZL_StringCodeAnalysisExpression +++++++++++++++++++++++ ");
        }
    }

    // 解析 表达式的方法
    private string Analysis2(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            string result = "";
            // isAnalysis means an operand is being collected from index onward; bracket means that
            // operand is a registered function whose argument list is still open.
            bool isAnalysis = false;
            bool bracket = false;
            int index = 0;
            for(int i = 0; i < _str.Length; ++i)
            {
                string temp = _str.Substring(i, 1);
                if (isAnalysis == false)
                {
                    // Outside an operand, operators and brackets are copied through unchanged, so
                    // a leading '-' or '(' survives for the later passes.
                    if (temp == "+" || temp == "-" || temp == "*" || temp == "/" || temp == "%" || temp == "(" || temp == ")")
                    {
                        result += temp; 
                    }
                    else 
                    {
                        isAnalysis = true;
                        index = i;
                        // 最后一个了
                        if (i == _str.Length - 1)
                        {
                            // A one-character operand at the very end is resolved here, because no
                            // later character would close it.
                            result += Result(_str.Substring(index, _str.Length - index)).ToString();
                            break;
                        }
                    }
                }
                else 
                {
                    // While a function's argument list is open, operators do not end the operand,
                    // so the whole call text reaches Result.
                    if (!bracket && (temp == "+" || temp == "-" || temp == "*" || temp == "/" || temp == "%")) 
                    {
                        isAnalysis = false;
                        bracket = false;
                        result += Result(_str.Substring(index, i - index)).ToString();
                        result += temp;
                    }
                    else if (temp == "(")
                    {
                        // 方法
                        if (MyGirl.stringCode.function.IsFunction(_str.Substring(index, i - index)))
                        {
                            // Text before '(' that names a registered function opens an argument
                            // list; otherwise the operand ends here and the bracket is copied
                            // through.
                            bracket = true;
                        }
                        else 
                        {
                            isAnalysis = false;
                            bracket = false;
                            result += Result(_str.Substring(index, i - index)).ToString();
                            result += temp;
                        }
                    }
                    else if (temp == ")")
                    {
                        if (bracket == true)
                        {
                            // Closing a call keeps the operand open, so the call is resolved at
                            // the next operator or at the end of the string. Example: for
                            // f(a,b)+1, Result receives f(a,b) when the '+' is reached.
                            bracket = false;
                            if (i == _str.Length - 1)
                            {
                                isAnalysis = false;
                                result += Result(_str.Substring(index, _str.Length - index)).ToString();
                            }
                        }
                        else
                        {
                            // A ')' after a plain operand ends it and is copied through for
                            // Analysis3.
                            isAnalysis = false;
                            bracket = false;
                            result += Result(_str.Substring(index, i - index)).ToString();
                            result += temp;
                        }
                    }
                    else 
                    {
                        // 最后一个了
                        if (i == _str.Length - 1)
                        {
                            // A multi-character operand that reaches the end of the string is
                            // resolved here.
                            isAnalysis = false;
                            bracket = false;
                            result += Result(_str.Substring(index, _str.Length - index)).ToString();
                            break;
                        }
                    }
                }
            } 
            return result;
        }
        return null;
    }

    // 解析表达式的括号
    private string Analysis3(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            string temp = _str;
            while (true) 
            {
                // Each pass finds one deepest bracket pair, replaces it with its value and
                // rescans, until no '(' remains.
                int maxBrackets = 0;
                int index1 = -1;
                int index2 = -1;
                bool newBrackets = false;
                int ct = 0;
                int i = 0;
                for (i = 0; i < temp.Length; ++i)
                {
                    string a = temp.Substring(i, 1);
                    // ct counts '(' since the last ')' and every ')' resets it to zero. index1 is
                    // the '(' where the count first reached its maximum, and index2 is the ')'
                    // right after it. Example: 2*((1+2)*3) picks (1+2), giving 2*(3*3) and then
                    // 2*9.
                    if (a == "(")
                    {
                        ++ct;
                        if (ct > maxBrackets)
                        {
                            maxBrackets = ct;
                            index1 = i;
                            newBrackets = true;
                        }
                    }
                    else if (a == ")")
                    {
                        if (newBrackets)
                        {
                            index2 = i;
                        }
                        ct = 0;
                        newBrackets = false;
                    }
                }
                // 那么已经结束了
                if (maxBrackets == 0) break;
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : ========== ");
                // str1 and str2 are the text before and after the pair. The inside of the pair,
                // without its brackets, is evaluated by Analysis4 and spliced back in as text.
                string str1 = temp.Substring(0, index1);
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + str1);
                string str2 = temp.Substring(index2 + 1, temp.Length - (index2 + 1));
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + str2);
                string str3 = temp.Substring(index1, index2 + 1 - index1);
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + str3);
                temp = str1 + Analysis4(str3.Substring(1, str3.Length - 2)).ToString() + str2;
                Debug.Log("ZL_StringCodeAnalysisExpression 2 : " + temp);
                Debug.Log("ZL_StringCodeAnalysisIf 2 : ========== ");
            }
            return temp;
        }
        return null;
    }

    // 解析表达式
    private string Analysis4(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            List<Analysis4Item> list = new List<Analysis4Item>();
            Analysis4Item StringTemp;
            string temp = "";
            bool isNumber = false;
            // The string is cut into alternating number and operator items. Example: 5--2 gives 5,
            // -, -2, so the result is 7.
            for (int i = 0; i < _str.Length; ++i)
            {
                string a = _str.Substring(i, 1);
                if (a == "+" || a == "-" || a == "*" || a == "/" || a == "%" || i == _str.Length - 1)
                {
                    // The last character always closes the final number, whether or not it is a
                    // digit.
                    if (i == _str.Length - 1)
                    {
                        temp += a;
                        StringTemp = new Analysis4Item();
                        StringTemp.number = temp;
                        list.Add(StringTemp);
                    }
                    else if (a == "-")
                    {
                        // A '-' that comes before any character of the current number is kept as
                        // its sign, which covers a leading -3 and 2*-3.
                        if (!isNumber)
                        {
                            isNumber = true;
                            temp += a;
                        }
                        else
                        {
                            StringTemp = new Analysis4Item();
                            StringTemp.number = temp;
                            list.Add(StringTemp);
                            StringTemp = new Analysis4Item();
                            StringTemp.operation = a;
                            list.Add(StringTemp);
                            temp = "";
                            isNumber = false;
                        }
                    }
                    else
                    {
                        StringTemp = new Analysis4Item();
                        StringTemp.number = temp;
                        list.Add(StringTemp);
                        StringTemp = new Analysis4Item();
                        StringTemp.operation = a;
                        list.Add(StringTemp);
                        temp = "";
                        isNumber = false;
                    }
                }
                else 
                {
                    isNumber = true;
                    temp += a;
                }
            }

            bool isOk = false;
            do
            {
                isOk = false;
                // The leftmost *, / or % is applied to its two neighbours and the result replaces
                // the left number. The scan then restarts and ends when a scan finds none; 3+2*3
                // becomes 3+6.
                for (int i = 0; i < list.Count; ++i)
                {
                    if (list[i].operation == "*" || list[i].operation == "/" || list[i].operation == "%")
                    {
                        isOk = true;
                        float number1 = float.Parse(list[i - 1].number);
                        float number2 = float.Parse(list[i + 1].number);

                        if (list[i].operation == "*")
                        {
                            StringTemp = list[i - 1];
                            StringTemp.number = (number1 * number2).ToString();
                            list[i - 1] = StringTemp;
                        }
                        else if (list[i].operation == "/")
                        {
                            StringTemp = list[i - 1];
                            // Division by zero gives 0, not a float infinity.
                            if (number2 == 0)
                            {
                                StringTemp.number = "0";
                            }
                            else
                            {
                                StringTemp.number = (number1 / number2).ToString();
                            }
                            list[i - 1] = StringTemp;
                        }
                        else if (list[i].operation == "%")
                        {
                            StringTemp = list[i - 1];
                            StringTemp.number = (number1 % number2).ToString();
                            list[i - 1] = StringTemp;
                        }
                        // Removing at i twice drops the operator and then the number that slid
                        // into its place.
                        list.RemoveAt(i);
                        list.RemoveAt(i);
                        break;
                    }
                }
            }
            while(isOk);

            do
            {
                // The leftmost + or - is always applied first, so 8-2-1 is (8-2)-1 = 5. The loop
                // repeats until one item remains; a lone number runs one empty scan and stops.
                for (int i = 0; i < list.Count; ++i)
                {
                    if (list[i].operation == "+" || list[i].operation == "-")
                    {
                        float number1 = float.Parse(list[i - 1].number);
                        float number2 = float.Parse(list[i + 1].number);

                        if (list[i].operation == "+")
                        {
                            StringTemp = list[i - 1];
                            StringTemp.number = (number1 + number2).ToString();
                            list[i - 1] = StringTemp;
                        }
                        else if (list[i].operation == "-")
                        {
                            StringTemp = list[i - 1];
                            StringTemp.number = (number1 - number2).ToString();
                            list[i - 1] = StringTemp;
                        }

                        list.RemoveAt(i);
                        list.RemoveAt(i);

                        break;
                    }
                }
            }
            while(list.Count !=1);

            // The value stays text formatted by float.ToString; Analysis3 splices it back into the
            // expression, and Analysis1 parses it.
            return list[0].number;
        }
        return null;
    }

    /// <summary>
    /// A call ending in ')' runs the named function with its resolved arguments. Otherwise the
    /// operand is tried as a registered variable, then a temporary, then an invariant-culture
    /// number that may contain thousands separators. Anything else, including a call that does not
    /// end in ')', records an error and gives 0.
    /// </summary>
    private float Result(string _str)
    {
        if (!string.IsNullOrEmpty(_str))
        {
            // 方法
            if (_str.IndexOf('(') != -1 && _str.IndexOf(')') != -1)
            {
                if (_str.Substring(_str.Length - 1, 1) == ")")
                {
                    int index1 = _str.IndexOf('(');
                    string function = _str.Substring(0, index1);
                    string temp = AnalysisPar(_str.Substring(index1 + 1, _str.Length - 1 - (index1 + 1)));
                    return MyGirl.stringCode.function.RunExpressionFunction(function, temp);
                }
                else
                {
                    MyGirl.stringCode.error.Error(_str + " 解析错误");
                }
            }
            else
            {
                if (MyGirl.stringCode.variable.IsVariable(_str))
                {
                    return MyGirl.stringCode.variable.GetVariable(_str);
                }
                if (MyGirl.stringCode.temp.IsTemp(_str))
                {
                    return MyGirl.stringCode.temp.GetTemp(_str);
                }
                float number;
                if (float.TryParse(_str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
                {
                    return number;
                }

                MyGirl.stringCode.error.Error(_str + " 解析错误，不是一个注册方法，自定义变量，注册变量或者浮点型数据");
                return 0.0f;
            }
        }
        return 0.0f;
    }

    // 解析参数
    private string AnalysisPar(string _str)
    {
        // Variable and temporary names are replaced by their values in invariant format, literals
        // keep their written form, and the list is joined with ',' again; a,2 with a=1.5 gives
        // 1.5,2.
        List<string> list = MyGirl.utilString.CutString(_str, ',');
        if (list != null)
        {
            for (int i = 0; i < list.Count; ++i)
            {
                if (MyGirl.stringCode.variable.IsVariable(list[i]))
                {
                    list[i] = MyGirl.stringCode.variable.GetVariable(list[i]).ToString(CultureInfo.InvariantCulture);
                }
                else if (MyGirl.stringCode.temp.IsTemp(list[i]))
                {
                    list[i] = MyGirl.stringCode.temp.GetTemp(list[i]).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    float temp = 0.0f;
                    bool isFloat = float.TryParse(list[i], out temp);
                    if (!isFloat)
                    {
                        // An argument that cannot be resolved is reported but still passed on
                        // unchanged.
                        MyGirl.stringCode.error.Error(list[i] + " 解析错误，不是一个自定义变量，注册变量或者浮点型数据");
                    }
                }
            }

            string str = "";
            for (int i = 0; i < list.Count; ++i)
            {
                str += list[i];
                if (i < list.Count - 1)
                {
                    str += ",";
                }
            }
            return str;
        }
        // A null cut result gives an empty argument string.
        return "";
    }
}
