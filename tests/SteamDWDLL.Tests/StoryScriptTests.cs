/*
 * Tests the story script interpreter from end to end. Each test builds the YJ scene's code and
 * data through OpenStory, runs a script string through MyGirl.stringCode.Analysis, and checks the
 * open story's plotCopy, the temp store or the captured error list. OpenStory has to run inside
 * the Boot block before any Run, so that role names resolve against sceneMgr.yj and errors reach
 * the test's list. The cases cover precedence, signs, rounding, division by zero, temps, unknown
 * names, culture-independent function arguments, if bodies, and/or folding and malformed scripts.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

namespace SteamDWDLL.Tests
{
    /// <summary>
    /// The story scripts: a choice's "result" string (e.g. "{favor=favor+5}" in
    /// yj_storyconfig/1001.json) goes to MyGirl.stringCode.Analysis, and YJCode maps the seven
    /// role names onto the open story's plotCopy.
    /// </summary>
    public class StoryScriptTests
    {
        // The YJ scene's code and data parts, made as YJ.Init makes them (the rest is scene art).
        private static YJDataPlotCopy OpenStory(List<string> errors)
        {
            // The order matters: code and data are each initialised before sceneMgr.yj is set, and
            // only then can a script reach the plotCopy returned below.
            YJ yj = new GameObject("YJ").AddComponent<YJ>();
            yj.code = new YJCode();
            yj.code.Init();
            yj.data = new YJData();
            yj.data.Init();
            MyGirl.sceneMgr.yj = yj;
            // Every reported message goes into the caller's list, so a test can assert the exact
            // messages or that there were none.
            MyGirl.stringCode.error.errorOutput = e => errors.Add(e);
            return yj.data.plotCopy;
        }

        private static ZL_StringCodeDef.AnalysisResult Run(string script)
        {
            return MyGirl.stringCode.Analysis(script);
        }

        [Fact]
        public void ChoiceResultChangesThePlotCopyNotTheRole()
        {
            using (new Boot())
            {
                List<string> errors = new List<string>();
                YJDataPlotCopy plot = OpenStory(errors);
                MyGirl.sceneMgr.yj.data.role.favor = 10;
                // Copy takes the role's favor of 10 into the plot, so the script gives 10+5=15 on
                // the plot and leaves the role at 10.
                plot.Copy();

                ZL_StringCodeDef.AnalysisResult r = Run("{favor = favor + 5}");

                Assert.Equal(ZL_StringCodeDef.AnalysisType.EXPRESSION, r.type);
                Assert.Equal(15, plot.favor);
                Assert.Equal(10, MyGirl.sceneMgr.yj.data.role.favor);
                Assert.Empty(errors);
            }
        }

        [Fact]
        public void BracketsThenMultiplyBeforeAdd()
        {
            using (new Boot())
            {
                YJDataPlotCopy plot = OpenStory(new List<string>());
                // Inner brackets go first: 2-1=1, then 4-1=3, then 3*3=9, and 2+9=11.
                Run("{heart=2+3*(4-(2-1))}");
                Assert.Equal(11, plot.heart);
            }
        }

        [Fact]
        public void DivisionByZeroGivesZero()
        {
            using (new Boot())
            {
                YJDataPlotCopy plot = OpenStory(new List<string>());
                plot.talent = 9;
                // The old value of 9 is overwritten, so the test shows that 0 is really assigned
                // and not skipped.
                Run("{talent=5/0}");
                Assert.Equal(0, plot.talent);
            }
        }

        [Fact]
        public void StoredStatIsRoundedUp()
        {
            using (new Boot())
            {
                YJDataPlotCopy plot = OpenStory(new List<string>());
                // 7/2 is 3.5, and the stat stores 4, so the value is rounded up and not cut down
                // to 3.
                Run("{health=7/2}");
                Assert.Equal(4, plot.health);
            }
        }

        [Fact]
        public void MinusAfterAnOperatorIsASign()
        {
            using (new Boot())
            {
                YJDataPlotCopy plot = OpenStory(new List<string>());
                plot.gCharm = 1;
                // The minus after * is read as a sign, so the script is 1-(3*-2) = 1+6 = 7.
                Run("{gCharm=gCharm-3*-2}");
                Assert.Equal(7, plot.gCharm);
            }
        }

        [Fact]
        public void NewNameIsATempKeptAcrossStatements()
        {
            using (new Boot())
            {
                List<string> errors = new List<string>();
                YJDataPlotCopy plot = OpenStory(errors);

                // x is not a role name, so it becomes a temp that starts at 0. x=4 then gives
                // gHot=4*2=8 in the second statement.
                Run("{x=x+4;gHot=x*2}");

                Assert.Equal(8, plot.gHot);
                Assert.Equal(4f, MyGirl.stringCode.temp.GetTemp("x"));
                Assert.False(MyGirl.stringCode.variable.IsVariable("x"));
                Assert.Empty(errors);
            }
        }

        [Fact]
        public void UnknownNameIsReportedAndCountsAsZero()
        {
            using (new Boot())
            {
                List<string> errors = new List<string>();
                YJDataPlotCopy plot = OpenStory(errors);
                plot.favor = 50;

                // The unknown name abc reads as 0, so favor goes from 50 to 0+1=1, and exactly one
                // message is reported.
                Run("{favor=abc+1}");

                Assert.Equal(1, plot.favor);
                Assert.Single(errors);
                Assert.StartsWith("abc 解析错误", errors[0]);
            }
        }

        [Fact]
        public void UnregisteredFunctionCallIsReported()
        {
            using (new Boot())
            {
                List<string> errors = new List<string>();
                OpenStory(errors);

                // Foo was never registered, so the call produces one message and nothing else.
                Run("{Foo(favor,2)}");

                Assert.Equal(new[] { "Foo 不是一个已经注册的方法" }, errors);
            }
        }

        [Fact]
        public void AFractionalArgumentReachesTheFunctionAsOneNumberWhateverTheCulture()
        {
            using (new Boot())
            {
                OpenStory(new List<string>());
                List<string> passed = new List<string>();
                // Once Give is registered, both callbacks record the raw argument string they
                // receive, which lets the test compare what reaches the function in expression and
                // if contexts.
                MyGirl.stringCode.function.Register("Give");
                MyGirl.stringCode.function.expressionFunction = (f, par) => { passed.Add(par); return 0; };
                MyGirl.stringCode.function.ifFunction = (f, par) => { passed.Add(par); return true; };
                CultureInfo culture = CultureInfo.CurrentCulture;
                // InvariantCulture is read-only, so it is cloned before the decimal separator
                // becomes a comma. With a comma separator, a culture-formatted 2.5 would split
                // into the wrong number of arguments.
                CultureInfo.CurrentCulture = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator = ",";
                try
                {
                    // t=5/2 stores 2.5 as a temp, and the same Analysis call then passes "3,2.5"
                    // to Give.
                    Run("{t=5/2;Give(3,t)}");
                    // The temp t from the previous Run is still there, so the if form gets the
                    // same argument string.
                    Run("if(Give(3,t))");
                }
                finally
                {
                    // The culture is restored in finally so that later tests are not left with the
                    // comma separator, even if a Run throws.
                    CultureInfo.CurrentCulture = culture;
                }

                Assert.Equal(new[] { "3,2.5", "3,2.5" }, passed);
            }
        }

        [Fact]
        public void IfBodyRunsOnlyWhenTheConditionHolds()
        {
            using (new Boot())
            {
                YJDataPlotCopy plot = OpenStory(new List<string>());
                plot.favor = 10;

                // favor 10>=10 holds, so both body statements run: favor becomes 11 and heart
                // becomes 2.
                ZL_StringCodeDef.AnalysisResult yes = Run("if(favor>=10){favor=favor+1;heart=2}");
                // This runs after the first script, so favor is 11. 11<5 fails, and favor is not
                // zeroed.
                ZL_StringCodeDef.AnalysisResult no = Run("if(favor<5){favor=0}");

                Assert.Equal(ZL_StringCodeDef.AnalysisType.IF_EXPRESSION, yes.type);
                Assert.True(yes.isTrue);
                Assert.False(no.isTrue);
                Assert.Equal(11, plot.favor);
                Assert.Equal(2, plot.heart);
            }
        }

        [Fact]
        public void AndOrFoldLeftToRightAfterBrackets()
        {
            using (new Boot())
            {
                YJDataPlotCopy plot = OpenStory(new List<string>());
                plot.favor = 10;

                // favor>5 is true, the other two false: (T|F)&F without brackets, T|(F&F) with.
                ZL_StringCodeDef.AnalysisResult flat = Run("if(favor>5|heart>5&talent>5)");
                ZL_StringCodeDef.AnalysisResult grouped = Run("if(favor>5|(heart>5&talent>5))");

                // A condition with no body gives type IF rather than IF_EXPRESSION.
                Assert.Equal(ZL_StringCodeDef.AnalysisType.IF, flat.type);
                Assert.False(flat.isTrue);
                Assert.True(grouped.isTrue);
            }
        }

        [Fact]
        public void UnbalancedBracketsAreReportedAsFalse()
        {
            using (new Boot())
            {
                List<string> errors = new List<string>();
                YJDataPlotCopy plot = OpenStory(errors);
                plot.favor = 10;

                // Two opening brackets meet one closing bracket, so the condition counts as false,
                // the body does not run and favor stays 10.
                ZL_StringCodeDef.AnalysisResult r = Run("if((favor>5){favor=0}");

                Assert.False(r.isTrue);
                Assert.Equal(10, plot.favor);
                Assert.Equal(new[] { "if语句格式错误：括号不匹配" }, errors);
            }
        }

        [Fact]
        public void ScriptWithoutBracesOrIfIsAnError()
        {
            using (new Boot())
            {
                List<string> errors = new List<string>();
                YJDataPlotCopy plot = OpenStory(errors);

                // Without braces or a leading if, the script is an ERROR with one message. The
                // empty string gets a different message, and nothing is assigned, so favor stays
                // 0.
                ZL_StringCodeDef.AnalysisResult bare = Run("favor=3");
                ZL_StringCodeDef.AnalysisResult empty = Run("");

                Assert.Equal(ZL_StringCodeDef.AnalysisType.ERROR, bare.type);
                Assert.Equal(ZL_StringCodeDef.AnalysisType.ERROR, empty.type);
                Assert.Equal(0, plot.favor);
                Assert.Equal(new[] { "基础格式错误", "字符串错误" }, errors);
            }
        }
    }
}
