/*
 * Shows one guide step over the game UI: a tip box, a role picture, copied target elements,
 * effects and a voice clip, all read from a guide config entry by SetData. Target text is split
 * into calls like "Name(params)" and passed to the guide's function runner. Returned objects and
 * every effect go into objList, so Clear destroys them all. Open and Close both call Clear first,
 * so each step starts from an empty page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class YJUiGuidePage : MonoBehaviour
{
    public Button bgBtn = null;
    public Image tipBgImg = null;
    public Text tipText = null;
    public Text clickTip = null;
    public Image roleImg = null;
    public List<Sprite> roleSpriteList = null;
    public List<GameObject> effectList = null;

    /// <summary>
    /// Everything this page created for the current step; Clear destroys and empties it.
    /// </summary>
    private List<GameObject> objList = new List<GameObject>();
    private AudioSource sound = null;
    /// <summary>
    /// When true, tapping the background advances the guide; otherwise only a target's own handler
    /// does.
    /// </summary>
    private bool isBgClick = false;

    public void Init()
    {
        clickTip.text = "点击屏幕继续";
        // The AudioSource must exist before Close runs, because Close calls Clear, which sets
        // sound.clip.
        sound = this.gameObject.AddComponent<AudioSource>();
        sound.loop = false;
        bgBtn.onClick.AddListener(BgBtnClick);
        Close();
    }

    private void BgBtnClick()
    {
        if (isBgClick)
        {
            MyGirl.sceneMgr.yj.ui.guide.NextGuide();
        }
    }

    /// <summary>
    /// Hides the tip, click prompt and role, stops audio, destroys every object in objList, and
    /// turns background clicks off.
    /// </summary>
    public void Clear()
    {
        tipBgImg.gameObject.SetActive(false);
        tipText.text = "";
        clickTip.gameObject.SetActive(false);
        roleImg.gameObject.SetActive(false);
        sound.clip = null;
        sound.Stop();
        for (int i = 0; i < objList.Count; i++)
        {
            GameObject.DestroyImmediate(objList[i]);
        }
        objList.Clear();
        isBgClick = false;
    }

    public void Open()
    {
        Clear();
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        this.gameObject.SetActive(false);
    }

    public void SetData(ConfigDefYJ.YJGuide _config)
    {
        if (_config != null)
        {
            // Only the value 1 turns background clicks on. It is set before CreateTip because
            // CreateTip reads it to decide whether to show the click prompt.
            if (_config.isbgclick == 1)
            {
                isBgClick = true;
            }
            else
            {
                isBgClick = false;
            }
            CreateTip(_config.tip);
            CreateRole(_config.role);
            CreateTarget(_config.target, _config.scene);
            CreateSound(_config.sound);
        }
    }

    private void CreateTip(string _tip)
    {
        if (!string.IsNullOrEmpty(_tip) && tipBgImg != null)
        {
            List<string> split = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_tip), ',');
            // Needs five fields: width, height, x, y, text. Example: "400,200,0,100,Hi" gives a
            // 400x200 box at (0, 100) and a 360x160 text area, 40 smaller each way.
            if (split != null && split.Count >= 5)
            {
                int sizeWidth = int.Parse(split[0]);
                int sizeHeight = int.Parse(split[1]);
                int posX = int.Parse(split[2]);
                int posY = int.Parse(split[3]);
                string tip = split[4];
                tipBgImg.rectTransform.sizeDelta = new Vector2(sizeWidth, sizeHeight);
                tipBgImg.rectTransform.localPosition = new Vector3(posX, posY, 0);
                tipText.rectTransform.sizeDelta = new Vector2(sizeWidth - 40, sizeHeight - 40);
                tipText.text = tip;
                if (isBgClick)
                {
                    clickTip.gameObject.SetActive(true);
                }
                tipBgImg.gameObject.SetActive(true);
            }
        }
    }

    private void CreateRole(string _role)
    {
        if (!string.IsNullOrEmpty(_role) && roleImg != null)
        {
            List<string> split = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_role), ',');
            // Fields: sprite name, scale, x, y; the second field sets both scale axes. If no
            // sprite in roleSpriteList has that name, the role stays hidden.
            if (split != null && split.Count >= 4)
            {
                string spriteName = split[0];
                float scaleX = float.Parse(split[1]);
                float scaleY = float.Parse(split[1]);
                int posX = int.Parse(split[2]);
                int posY = int.Parse(split[3]);
                for (int i = 0; i < roleSpriteList.Count; i++)
                {
                    if (roleSpriteList[i].name == spriteName)
                    {
                        roleImg.sprite = roleSpriteList[i];
                        // Native size is applied before scaling, so the scale multiplies the
                        // sprite's own pixel size.
                        roleImg.SetNativeSize();
                        roleImg.transform.localScale = new Vector3(scaleX, scaleY, 1);
                        roleImg.transform.localPosition = new Vector3(posX, posY, 0);
                        roleImg.gameObject.SetActive(true);
                        break;
                    }
                }
            }
        }
    }

    private void CreateTarget(string _target, int _scene)
    {
        if (!string.IsNullOrEmpty(_target) && MyGirl.sceneMgr.yj.ui.guide.fun != null)
        {
            // Entries are separated by ';'. For "OkBtn(e1,e2)", '(' is at index 5, so the name is
            // "OkBtn" and the parameters run from index 6 for 12-1-6=5 characters, "e1,e2",
            // dropping the closing character.
            List<string> split = MyGirl.utilString.CutString(MyGirl.utilString.DelEmptyEnter(_target), ';');
            if (split != null && split.Count > 0)
            {
                for (int i = 0; i < split.Count; i++)
                {
                    int index = split[i].IndexOf('(');
                    string funName = split[i].Substring(0, index);
                    string funPar = split[i].Substring(index + 1, split[i].Length - 1 - (index + 1));
                    objList.AddRange(MyGirl.sceneMgr.yj.ui.guide.fun.RunFun(_scene, funName, funPar));
                }
            }
        }
    }

    private void CreateSound(string _sound)
    {
        if (!string.IsNullOrEmpty(_sound))
        {
            // The asset bundle and the clip inside it are both looked up by the same name. Nothing
            // plays if either is missing.
            AssetBundle resSound = MyGirl.resourcesMgr.load.GetResources(_sound);
            if (resSound != null)
            {
                sound.Stop();
                sound.clip = resSound.LoadAsset<AudioClip>(_sound);
                if (sound.clip != null)
                {
                    sound.Play();
                }
            }
        }
    }

    /// <summary>
    /// Uses the first prefab in effectList whose name matches; with no match nothing is created.
    /// The copy gets unit scale, the given local position and a Y-only rotation. It is kept in
    /// objList so Clear removes it.
    /// </summary>
    public void CreateEffect(string _effectName, Vector3 _pos, Transform _parent, float _rotationY = 0)
    {
        GameObject effectObj = null;
        if (effectList != null)
        {
            for (int i = 0; i < effectList.Count; i++)
            {
                if (effectList[i].name == _effectName)
                {
                    effectObj = effectList[i];
                    break;
                }
            }
        }
        if (effectObj != null)
        {
            GameObject newObj = GameObject.Instantiate<GameObject>(effectObj, _parent);
            newObj.transform.localScale = Vector3.one;
            newObj.transform.localPosition = _pos;
            newObj.transform.localEulerAngles = new Vector3(0, _rotationY, 0);
            objList.Add(newObj);
        }
    }
}
