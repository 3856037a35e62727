/*
 * One character slot on the result panel: it shows the experience gained and, when the character's
 * config is found, its icon and a frame that depends on quality, using sprites held by the finish
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiChapterFinishCharacterIcon : MonoBehaviour
{
    public Image frame;
    public RawImage icon;
    public Text iconText;

    public void Init()
    {
        Close();
    }

    public void Clear()
    {
        icon.gameObject.SetActive(false);
        iconText.text = "";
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

    /// <summary>
    /// The exp text is set even when the character config is missing. In that case the icon stays
    /// hidden from the last Clear and the frame keeps its previous sprite. A quality of 0 or 4
    /// falls through to frameC.
    /// </summary>
    public void SetData(int _characterID, int _exp)
    {
        iconText.text = "exp+" + _exp.ToString();
        ConfigDefYJ.YJCharacter curCharacter = MyGirl.configMgr.yj.GetCharacter(_characterID);
        if(curCharacter != null)
        {
            icon.texture = MyGirl.resourcesMgr.load.GetIconResources(curCharacter.icon);
            icon.gameObject.SetActive(true);
            if(curCharacter.quality == 1)
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameS;
            }
            else if (curCharacter.quality == 2)
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameA;
            }
            else if (curCharacter.quality == 3)
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameB;
            }
            else
            {
                frame.sprite = MyGirl.sceneMgr.yj.ui.chapter.finish.frameC;
            }
        }
    }
}
