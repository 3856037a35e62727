/*
 * Bootstraps the game. Awake creates each manager, attaches the MonoBehaviour ones to this
 * persistent GameObject, and publishes them through static fields that the rest of the code reads
 * as MyGirl members. Start opens the login scene once every manager exists, and Update passes the
 * current Time.time to each manager's Run in a fixed order.
 */
using UnityEngine;

public class MyGirl : MonoBehaviour {

    public static ZL_StringCode stringCode = null;

    public static ZL_UtilString utilString = null;

    public static ZL_UtilNet utilNet = null;

    public static ZL_UtilTime utilTime = null;

    public static SDKMgr sdkMgr = null;

    //数据管理者
    //数据持有
    public static DataMgr dataMgr = null;

    //指令管理者
    //命令执行顺序
    public static CommandMgr commandMgr = null;

    public static ConfigMgr configMgr = null;

    public static LoadingMgr loadingMgr = null;

    public static NetMgr netMgr = null;

    public static ResourcesMgr resourcesMgr = null;

    public static MouseMgr mouse = null;

    public static KeyboardMgr Keyboard = null;
    public static SoundMgr sound = null;

    public static SceneMgr sceneMgr = null;
    public static LanguageMgr language = null;
	
	private void Awake() {
        // Keeps this object, and with it every attached manager, alive across scene loads.
        DontDestroyOnLoad(this.gameObject);

        stringCode = new ZL_StringCode();
        stringCode.Init();

        utilString = new ZL_UtilString();
        utilString.Init();

        utilNet = new ZL_UtilNet();
        utilNet.Init();

        utilTime = new ZL_UtilTime();
        utilTime.Init();
        
        language = new LanguageMgr();
        language.Init();
        // Creation order matters: each Init runs before later managers exist, so for example
        // LoadingMgr.Init cannot use resourcesMgr, which is assigned after it.
        dataMgr = this.gameObject.AddComponent<DataMgr>();
        dataMgr.Init();

        commandMgr = this.gameObject.AddComponent<CommandMgr>();
        commandMgr.Init();

        configMgr = this.gameObject.AddComponent<ConfigMgr>();
        configMgr.Init();

        loadingMgr = this.gameObject.AddComponent<LoadingMgr>();
        loadingMgr.Init();

        netMgr = this.gameObject.AddComponent<NetMgr>();
        netMgr.Init();

        resourcesMgr = this.gameObject.AddComponent<ResourcesMgr>();
        resourcesMgr.Init();
        
        sdkMgr = this.gameObject.AddComponent<SDKMgr>();
        sdkMgr.Init();

        mouse = this.gameObject.AddComponent<MouseMgr>();
        mouse.Init();
        
        Keyboard = this.gameObject.AddComponent<KeyboardMgr>();
        Keyboard.Init();

        sound = this.gameObject.AddComponent<SoundMgr>();
        sound.Init();
        
        sceneMgr = this.gameObject.AddComponent<SceneMgr>();
        sceneMgr.Init();
    }

    private void Start() {
        // Runs after Awake, so every static manager is set before the first scene opens.
        sceneMgr.InitScene();
        sceneMgr.OpenScene(SceneDef.SceneType.LOGIN,0);
    }

    private void Update() {
        // All managers share one timestamp per frame; sound, sdkMgr and language get no Run call
        // here.
        float _time = Time.time;

        if(dataMgr != null) {
            dataMgr.Run(_time);
        }

        if(commandMgr != null) {
            commandMgr.Run(_time);
        }

        if(configMgr != null) {
            configMgr.Run(_time);
        }

        if(loadingMgr != null) {
            loadingMgr.Run(_time);
        }

        if(netMgr != null) {
            netMgr.Run(_time);
        }

        if(resourcesMgr != null) {
            resourcesMgr.Run(_time);
        }

        if(mouse != null) {
            mouse.Run(_time);
        }
        
        if(Keyboard != null) {
            Keyboard.Run(_time);
        }

        if(sceneMgr != null) {
            sceneMgr.Run(_time);
        }
    }
}
