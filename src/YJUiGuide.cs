/*
 * Runs the step-by-step tutorial. Steps are keyed by guide ID and skip, the step number within a
 * guide. StartGuide resumes after the guide ID saved on the role, following redirect rows that
 * jump forward, jump back, or branch on a named check in YJUiGuideFun until a step that can be
 * shown is found. NextGuide advances the skip; when a guide runs out of steps it saves that guide
 * ID, moves to the next ID, and ends when none remains. CreateGuide shows a step only while the UI
 * is on the page its scene number names.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiGuide : MonoBehaviour
{
    public YJUiGuideFun fun;
    public YJUiGuidePage page;

    private int guideID;
    /// <summary>
    /// Step number within the current guide; it restarts at 1 for each guide.
    /// </summary>
    private int skip;
    private bool isStartGuide;
    /// <summary>
    /// False while a lead-in step is shown. The next NextGuide then shows the real step at the same
    /// skip instead of moving to skip + 1.
    /// </summary>
    private bool isAddSkip;

    public void Init()
    {
        // page is initialised first because fun is given it.
        page.Init();
        fun.Init(page);

        Clear();
    }


    /// <summary>
    /// 每帧运行函数
    /// </summary>
    /// <param name="_time"></param>
    public void Run(float _time)
    {

    }


    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        page.Close();

        guideID = 0;
        skip = 0;
        isStartGuide = false;
        isAddSkip = true;
    }


    /// <summary>
    /// 更新ui
    /// </summary>
    public void UpdateUi()
    {

    }


    public bool IsGuideNow()
    {
        return isStartGuide;
    }


    /// <summary>
    /// 从断点开始引导
    /// </summary>
    public void StartGuide()
    {
        // The role stores the last finished guide, so resuming starts at the one after it: a saved
        // value of 3 resumes at guide 4, skip 1.
        guideID = MyGirl.sceneMgr.yj.data.role.guideID;
        guideID++;
        skip = 1;

        ConfigDefYJ.YJGuide config = null;

        // Loops until it reaches a step with no redirect; a missing step ends the guide.
        while (true)
        {
            config = MyGirl.configMgr.yj.GetGuide(guideID, skip);
            if (config == null)
            {
                EndGuide();
                return;
            }

            if (config.isnext == 1)
            {
                guideID++;
                skip = 1;
            }
            else if (config.isback == 1)
            {
                guideID--;
                skip = 1;
            }
            else
            {
                if (!string.IsNullOrEmpty(config.nextbackcheck))
                {
                    // nextbackcheck has the form name(args). For example, a(b) gives str a and
                    // str1 b, with the closing bracket dropped. A true result from RunFun moves
                    // forward one guide, and false moves back one.
                    int index = config.nextbackcheck.IndexOf('(');

                    string str = config.nextbackcheck.Substring(0, index);

                    string str1 = config.nextbackcheck.Substring(index + 1, (config.nextbackcheck.Length - 1) - (index + 1));

                    if (fun.RunFun(str, str1))
                    {
                        guideID++;
                        skip = 1;
                    }
                    else
                    {
                        guideID--;
                        skip = 1;
                    }
                }
                else
                {
                    break;
                }
            }
        }

        isStartGuide = true;

        // A step with a start target first shows a lead-in step built from startscene and
        // starttarget. isAddSkip is set to false so that the next NextGuide shows the real step.
        if (!string.IsNullOrEmpty(config.starttarget))
        {
            isAddSkip = false;

            CreateGuide(LeadInStep(config));
        }
        else
        {
            isAddSkip = true;

            CreateGuide(config);
        }
    }


    /// <summary>
    /// 引导下一步
    /// </summary>
    public void NextGuide()
    {
        ConfigDefYJ.YJGuide config = null;

        // Normally the next step is skip + 1. After a lead-in it is the same skip, and isAddSkip
        // is set back to true.
        if (isAddSkip)
        {
            config = MyGirl.configMgr.yj.GetGuide(guideID, skip + 1);
        }
        else
        {
            config = MyGirl.configMgr.yj.GetGuide(guideID, skip);
        }

        if (config != null)
        {
            if (isAddSkip)
            {
                skip++;
            }
            else
            {
                isAddSkip = true;
            }

            CreateGuide(config);
        }
        else
        {
            // Saving happens only when a guide's steps run out, so a restart resumes at the next
            // guide ID and never partway through a guide.
            MyGirl.commandMgr.yj.SaveGuide(guideID);

            guideID++;
            skip = 1;

            config = MyGirl.configMgr.yj.GetGuide(guideID, skip);
            if (config != null)
            {
                CreateGuide(config);
            }
            else
            {
                EndGuide();
            }
        }
    }

    public void CheckGuide()
    {
        if (isStartGuide)
        {
            ConfigDefYJ.YJGuide config = MyGirl.configMgr.yj.GetGuide(guideID, skip);
            // While a lead-in is pending, the lead-in is shown again instead of the real step.
            if (config != null && !isAddSkip)
            {
                config = LeadInStep(config);
            }
            if (config != null)
            {
                CreateGuide(config);
            }
        }
    }


    /// <summary>
    /// The lead-in step for a step with a start target: that target in startscene, with background
    /// clicks off.
    /// </summary>
    private ConfigDefYJ.YJGuide LeadInStep(ConfigDefYJ.YJGuide _config)
    {
        // Only scene, target and isbgclick are set; the other fields keep their default values.
        ConfigDefYJ.YJGuide startConfig = new ConfigDefYJ.YJGuide();
        startConfig.scene = _config.startscene;
        startConfig.target = _config.starttarget;
        startConfig.isbgclick = 0;
        return startConfig;
    }

    private void EndGuide()
    {
        Clear();
    }


    private void CreateGuide(ConfigDefYJ.YJGuide _config)
    {
        if (_config != null)
        {
            bool isCreate = false;

            // Scene numbers 1 to 6 each require one particular UI page or panel to be open. Any
            // other scene, or a page mismatch, closes the guide page instead, and a later
            // CheckGuide can show the step once the page matches.
            if (_config.scene == 1 && MyGirl.sceneMgr.yj.ui.IsPageIndex())
            {
                isCreate = true;
            }
            else if (_config.scene == 2 && MyGirl.sceneMgr.yj.ui.IsPageStroyLine())
            {
                isCreate = true;
            }
            else if (_config.scene == 3 && MyGirl.sceneMgr.yj.ui.IsOpenStroySettlement())
            {
                isCreate = true;
            }
            else if (_config.scene == 4 && MyGirl.sceneMgr.yj.ui.IsPageLuckDraw())
            {
                isCreate = true;
            }
            else if (_config.scene == 5 && MyGirl.sceneMgr.yj.ui.IsPageCompany())
            {
                isCreate = true;
            }
            else if (_config.scene == 6 && MyGirl.sceneMgr.yj.ui.IsPageChapter())
            {
                isCreate = true;
            }

            if (isCreate)
            {
                page.Open();
                page.SetData(_config);
            }
            else
            {
                page.Close();
            }
        }
    }
}
