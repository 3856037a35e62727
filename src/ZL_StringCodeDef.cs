/// <summary>
/// Result kinds for string-code analysis, and a struct pairing a kind with a truth flag.
/// </summary>
public class ZL_StringCodeDef
{
    public enum AnalysisType
    {
        NULL,
        ERROR,
        IF_EXPRESSION,
        IF,
        EXPRESSION
    }

    public struct AnalysisResult
    {
        public AnalysisType type;

        public bool isTrue;
    }
}
