/*
 * Entry point of a small script interpreter. It owns the variable, function and temp registries,
 * an error recorder, and the condition and expression parsers. Init must be called before
 * Analysis, since every field starts null. Analysis normalizes the string, picks one of three
 * forms by its prefix, and passes the condition to the if parser and the body to the expression
 * parser; the expression code reaches the registries through MyGirl.stringCode. Clear empties the
 * three registries but keeps the error recorder.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZL_StringCode
{
    // 全局变量
    public ZL_StringCodeVariable variable = null;
    // 方法
    public ZL_StringCodeFunction function = null;
    // 自定义变量
    public ZL_StringCodeTemp temp = null;
    // 错误记录
    public ZL_StringCodeError error = null;
    // 解析
    private ZL_StringCodeAnalysisIf analysisIf = null;
    private ZL_StringCodeAnalysisExpression expression = null;

    public void Init()
    {
        variable = new ZL_StringCodeVariable();
        variable.Init();
        function = new ZL_StringCodeFunction();
        function.Init();
        temp = new ZL_StringCodeTemp();
        temp.Init();
        error = new ZL_StringCodeError();
        error.Init();
        analysisIf = new ZL_StringCodeAnalysisIf();
        analysisIf.Init();
        expression = new ZL_StringCodeAnalysisExpression();
        expression.Init();
    }

    public void Clear()
    {
        variable.Clear();
        function.Clear();
        temp.Clear();
    }
    
    // 解析字符串
    public ZL_StringCodeDef.AnalysisResult Analysis(string _str)
    {
        ZL_StringCodeDef.AnalysisResult ar = new ZL_StringCodeDef.AnalysisResult();
        // Every path below replaces NULL, so a caller only sees IF_EXPRESSION, IF, EXPRESSION or
        // ERROR.
        ar.type = ZL_StringCodeDef.AnalysisType.NULL;
        if (!string.IsNullOrEmpty(_str))
        {
            _str = MyGirl.utilString.DelEmptyEnter(_str);
            Debug.Log(_str);

            int index1 = -1;
            int index2 = -1;
            // The condition-with-body form must be tested first, since any if(...){...} string
            // also passes the bare-condition test. Example: for if(a>1){b=2} the first "){" is at
            // 6, so the condition is a>1 (from 3, length 3), and the body runs from 8 up to the
            // last '}', giving b=2.
            if (_str.StartsWith("if(", System.StringComparison.Ordinal) && _str.IndexOf("){") != -1 && _str.IndexOf('}') != -1)
            {
                Debug.Log("ZL_StringCode : " + ZL_StringCodeDef.AnalysisType.IF_EXPRESSION);
                ar.type = ZL_StringCodeDef.AnalysisType.IF_EXPRESSION;
                index1 = 3;
                index2 = _str.IndexOf("){");
                ar.isTrue = analysisIf.Analysis(_str.Substring(index1, index2 - index1));
                // The body runs only when the condition holds; isTrue reports the condition either
                // way.
                if (ar.isTrue)
                {
                    index1 = index2 + 2;
                    index2 = _str.LastIndexOf('}');
                    expression.Analysis(_str.Substring(index1, index2 - index1));
                }
            }
            else if (_str.StartsWith("if(", System.StringComparison.Ordinal) && _str.IndexOf(')') != -1)
            {
                Debug.Log("ZL_StringCode : " + ZL_StringCodeDef.AnalysisType.IF);
                ar.type = ZL_StringCodeDef.AnalysisType.IF;
                index1 = 3;
                // The bare condition ends at the last ')', so brackets nested inside the condition
                // stay part of it.
                index2 = _str.LastIndexOf(')');
                ar.isTrue = analysisIf.Analysis(_str.Substring(index1, index2 - index1));
            }
            else if (_str.StartsWith("{", System.StringComparison.Ordinal) && _str.IndexOf('}') != -1)
            {
                Debug.Log("ZL_StringCode : " + ZL_StringCodeDef.AnalysisType.EXPRESSION);
                ar.type = ZL_StringCodeDef.AnalysisType.EXPRESSION;
                index1 = 1;
                // Any text after the last '}' is ignored.
                index2 = _str.LastIndexOf('}');
                expression.Analysis(_str.Substring(index1, index2 - index1));
            }
            else
            {
                Debug.Log("ZL_StringCode : Analysis error !");
                // Any other start, or a missing closing brace or bracket, is recorded as a format
                // error.
                ar.type = ZL_StringCodeDef.AnalysisType.ERROR;
                error.Error("基础格式错误");
            }
        }
        else
        {
            Debug.Log("ZL_StringCode : Analysis null or empty !");
            ar.type = ZL_StringCodeDef.AnalysisType.ERROR;
            error.Error("字符串错误");
        }
        return ar;
    }
}
