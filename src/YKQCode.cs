/// <summary>
/// Creates and initializes the if, expression and variable handlers that plug into
/// MyGirl.stringCode.
/// </summary>
public class YKQCode {
    public YKQCodeIf ifFun;
    public YKQCodeExpression expression;
    public YKQCodeVariable variable;
    public void Init () {
        ifFun = new YKQCodeIf();
        ifFun.Init();
        expression = new YKQCodeExpression();
        expression.Init();
        variable = new YKQCodeVariable();
        variable.Init();
    }
}
