/*
 * Shows the character portrait and favor value. Init picks the portrait texture by which story is
 * active and sets placeholder favor text until UpdateUi writes the role's favor. Tapping the
 * portrait opens role info only in the YKQ story.
 */
using UnityEngine;
using UnityEngine.UI;

public class YJUiGirlInfo : MonoBehaviour
{
    public Texture yjIconTexture;
    public Texture ykqIconTexture;

    public RawImage icon;
    public Button iconBtn;

    public Text favorText;

    public void Init()
    {
        iconBtn.onClick.AddListener(IconBtnClick);

        // Placeholder until UpdateUi replaces it with the favor number alone.
        favorText.text = "0/0";

        if (MyGirl.dataMgr.stroy.IsYJ())
        {
            icon.texture = yjIconTexture;
        }
        else if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            icon.texture = ykqIconTexture;
        }
    }


    public void Run(float _time)
    {

    }


    public void Clear()
    {

    }


    public void UpdateUi()
    {
        favorText.text = MyGirl.sceneMgr.yj.data.role.favor.ToString();
    }


    public void Open()
    {
        gameObject.SetActive(true);
    }


    public void Close()
    {
        gameObject.SetActive(false);
    }

    private void IconBtnClick()
    {
        // In any other story the tap does nothing: no sound and no page.
        if (MyGirl.dataMgr.stroy.IsYKQ())
        {
            MyGirl.sound.PlayBtnSound();

            MyGirl.sceneMgr.yj.ui.index.roleInfo.Open();
        }
    }
}
