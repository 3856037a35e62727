/*
 * Keeps at most one scene prefab alive under the canvas root, plus a tip and a wait mask that
 * persist across scene changes. OpenScene first closes every open scene, destroying its object and
 * nulling its field, then instantiates the requested prefab, resets its transform and initializes
 * it. Run passes the time it receives on to whichever parts are alive. The aspect helpers compare
 * width/height ratios truncated to two decimals; the 16:9 versions rewrite a height as width × 9 /
 * 16.
 */
using UnityEngine;
using UnityEngine.UI;

/// 定义

public class SceneDef
{
    /// <summary>
    /// OpenScene handles LOGIN, STROY_LIST, START_AND_LOADING and STROY. NULL matches no branch and
    /// leaves the current scene open.
    /// </summary>
    public enum SceneType
    {
        NULL = 0,   // 类型为空
        LOGIN = 1,  // 登录
        START_AND_LOADING = 2,   // 开始和加载
        STROY_LIST = 3, // 剧本列表
        STROY = 4,  // 剧情
    }
}

/// 场景管理

public class SceneMgr:MonoBehaviour 
{
    // 组件

    public SceneTip tip;    // 提示
    public SceneWaitMask waitMask;    // 等待
    public SceneLogin login;    // 登录
    public SceneStroyList stroyList;    // 剧本列表
    public SceneStartAndLoading startAndLoading;    // 开始和加载
    public YKQ ykq;    // 永恒曲
    public YJ yj;   // 永夜

    // 初始化

    public void Init()
    {
        // Tip and wait mask are added to this manager's own GameObject, so CloseScene only clears
        // them and never destroys them.
        tip = this.gameObject.AddComponent<SceneTip>();
        tip.Init();
        waitMask = this.gameObject.AddComponent<SceneWaitMask>();
        waitMask.Init();
    }

    // 初始化场景

    public void InitScene()
    {
        if (Is43Scene())
        {
            if (MyGirl.resourcesMgr.lab.canvasScaler != null)
            {
                // On a 4:3 screen, a matchWidthOrHeight of 0 makes the canvas scaler scale by
                // width alone.
                MyGirl.resourcesMgr.lab.canvasScaler.matchWidthOrHeight = 0;
            }           
        }

        // 保持屏幕常亮
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    // 运行

    public void Run(float _time)
    {
        // Only non-null parts are ticked, and login and startAndLoading are never passed the time
        // here.
        if (stroyList != null)
        {
            stroyList.Run(_time);
        }
        if (tip != null)
        {
            tip.Run(_time);
        }
        if (waitMask != null)
        {
            waitMask.Run(_time);
        }
        if(ykq != null)
        {
            ykq.Run(_time);
        }
        if (yj != null)
        {
            yj.Run(_time);
        }
    }

    // 打开场景

    public void OpenScene(SceneDef.SceneType _type, int _stroyID = 0)
    {
        // Each branch does nothing unless both the prefab and the canvas root exist, so a missing
        // prefab leaves the old scene open.
        if(_type == SceneDef.SceneType.LOGIN)
        {
            if(MyGirl.resourcesMgr.lab.sceneLoginObj != null)
            {
                if(MyGirl.resourcesMgr.lab.canvasRoot != null)
                {
                    // The old scene is closed before instantiating, so fields for the previous
                    // scene are null by the time the new one is assigned.
                    CloseScene();
                    GameObject loginGO = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneLoginObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                    // The scale and position are reset to identity and zero after parenting, so
                    // the prefab sits centred at unit scale under the canvas.
                    loginGO.transform.localScale = Vector3.one;
                    loginGO.transform.localPosition = Vector3.zero;
                    login = loginGO.GetComponent<SceneLogin>();
                    login.Init();
                    // Only the login scene runs a server check right after Init.
                    login.CheckServer();
                }
            }
        }  
        else if(_type == SceneDef.SceneType.STROY_LIST)
        {
            if (MyGirl.resourcesMgr.lab.sceneStroyListObj != null)
            {
                if (MyGirl.resourcesMgr.lab.canvasRoot != null)
                {
                    CloseScene();
                    GameObject stroyListGO = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneStroyListObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                    stroyListGO.transform.localScale = Vector3.one;
                    stroyListGO.transform.localPosition = Vector3.zero;
                    stroyList = stroyListGO.GetComponent<SceneStroyList>();
                    stroyList.Init();
                }
            }
        }   
        else if(_type == SceneDef.SceneType.START_AND_LOADING)
        {
            if (MyGirl.resourcesMgr.lab.sceneStartAndLoadingObj != null)
            {
                if (MyGirl.resourcesMgr.lab.canvasRoot != null)
                {
                    CloseScene();
                    GameObject startAndLoadingGO = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneStartAndLoadingObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                    startAndLoadingGO.transform.localScale = Vector3.one;
                    startAndLoadingGO.transform.localPosition = Vector3.zero;
                    startAndLoading = startAndLoadingGO.GetComponent<SceneStartAndLoading>();
                    // Only this branch uses _stroyID; the other scene types ignore it.
                    startAndLoading.Init(_stroyID);
                }
            }
        }
        else if (_type == SceneDef.SceneType.STROY)
        {   
            if (MyGirl.resourcesMgr.lab.sceneStroyYJObj != null)
            {
                if (MyGirl.resourcesMgr.lab.canvasRoot != null)
                {
                    CloseScene();
                    GameObject sceneStroyYJGO = GameObject.Instantiate(MyGirl.resourcesMgr.lab.sceneStroyYJObj, MyGirl.resourcesMgr.lab.canvasRoot.transform);
                    sceneStroyYJGO.transform.localScale = Vector3.one;
                    sceneStroyYJGO.transform.localPosition = Vector3.zero;
                    this.yj = sceneStroyYJGO.GetComponent<YJ>();
                    this.yj.Init();
                }
            }                         
        }
    }

    // 关闭场景

    private void CloseScene()
    {
        if (tip != null)
        {
            // Tip and wait mask are cleared on every scene change but stay attached.
            tip.Clear();
        }
        if (waitMask != null)
        {
            waitMask.Clear();
        }
        if (login != null)
        {
            // Each scene gets its own Destroy call before its GameObject is removed with
            // DestroyImmediate. That removes it at once, inside this call, before the new prefab
            // is instantiated.
            login.Destroy();
            DestroyImmediate(login.gameObject);
            // Nulling the field makes Run and later CloseScene calls skip the destroyed scene.
            login = null;
        }
        if (stroyList != null)
        {
            stroyList.Destroy();
            DestroyImmediate(stroyList.gameObject);
            stroyList = null;
        }     
        if (startAndLoading != null)
        {
            startAndLoading.Destroy();
            DestroyImmediate(startAndLoading.gameObject);
            startAndLoading = null;
        }
        if(ykq != null)
        {
            ykq.Destroy();
            DestroyImmediate(ykq.gameObject);
            ykq = null;
        }
        if(yj != null)
        {
            yj.Destroy();
            DestroyImmediate(yj.gameObject);
            yj = null;
        }
    }

    // 是否 4 : 3 屏幕

    public bool Is43Scene()
    {
        // The ratio is truncated to two decimals before comparing: 1024×768 gives 1.3333 → 133,
        // matching 4/3 → 133, while 1920×1080 gives 1.777 → 177.
        float scale = (float)Screen.width / (float)Screen.height;

        float _scale = (float)4 / 3;

        // 取小数点前两位计算
        if((int)(scale % 100 * 100) == (int)(_scale % 100 *100))
        {
            return true;
        }
        return false;
    }

    // 检测 16 : 9 的缩放

    public void Check169Scale(GameObject _go)
    {
        // This uses the object's local scale x/y as the ratio, not its on-screen size.
        float scale = _go.transform.localScale.x / _go.transform.localScale.y;

        float _scale = (float)16 / 9;

        // 取小数点前两位计算
        if ((int)(scale % 100 * 100) != (int)(_scale % 100 * 100))
        {
            // Example: scale (1024, 768) gives 133, which is not 177, so y becomes 1024 / 16 × 9 =
            // 576. A ratio already at 177 leaves the scale untouched.
            float y = (_go.transform.localScale.x / 16) * 9;
            _go.transform.localScale = new Vector3(_go.transform.localScale.x, y, _go.transform.localScale.z);
        }
    }
    
    public void Check169Scale(RawImage _img)
    {
        float scale = _img.rectTransform.rect.width / _img.rectTransform.rect.height;

        float _scale = (float)16 / 9;

        // 取小数点前两位计算
        if ((int)(scale % 100 * 100) != (int)(_scale % 100 * 100))
        {
            float y = (_img.rectTransform.rect.width / 16) * 9;
            // Width is kept and sizeDelta gets width × 9 / 16, e.g. 800 wide gives 450.
            _img.rectTransform.sizeDelta = new Vector2(_img.rectTransform.rect.width, y);
        }
    }

    public void Check169Scale(Vector3 _scale , RawImage _img)
    {
        float scale = _scale.x / _scale.y;

        float ss = (float)16 / 9;

        // 取小数点前两位计算
        if ((int)(scale % 100 * 100) != (int)(ss % 100 * 100))
        {
            // If the given vector is already 16:9, sizeDelta is not set at all, so the image keeps
            // whatever size it had.
            float x = _scale.x;
            float y = (_scale.x / 16) * 9;
            _img.rectTransform.sizeDelta = new Vector2(x, y);
        }
    }

    public void Check169ScaleToIphoneX(Vector3 _scale, RawImage _img)
    {
        float scale = _scale.x / _scale.y;

        float ss = (float)16 / 9;

        // 取小数点前两位计算
        if ((int)(scale % 100 * 100) != (int)(ss % 100 * 100))
        {
            float x = _scale.x;
            // Here the height is width / 2.166, e.g. x = 2166 gives y = 1000. The trigger is still
            // "not 16:9", not a check for this ratio.
            float y = _scale.x / 2.166f;// 手机这分辨率x / y
            _img.rectTransform.sizeDelta = new Vector2(x, y);
        }
    }
}
