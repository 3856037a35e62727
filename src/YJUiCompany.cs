/*
 * Container for the company screens: it initialises, clears and refreshes a fixed set of
 * sub-panels together and forwards the per-frame time to the two that need it. Open clears
 * everything and then shows the index panel, making it the entry screen. Clear only resets the
 * index but fully closes every other panel.
 */
using UnityEngine;

public class YJUiCompany : MonoBehaviour
{
    //公司首页
    public YJUiCompanyIndex index;
    //成员列表
    public YJUiCompanyWardrobe wardrobe;
    //成员信息
    public YJUiCompanyCharacter character;
    //成员详细信息
    public YJUiCompanyCharacterInfo characterInfo;
    //成员衣柜
    public YJUiCompanyCharacterWardrobe characterWardrobe;
    public YJUiEquipUse equipUse;

    //UI初始化
    public void Init()
    {
        index.Init();
        wardrobe.Init();
        character.Init();
        characterInfo.Init();
        characterWardrobe.Init();
        equipUse.Init();

        Close();
    }

    public void Run(float _time)
    {
        if(wardrobe != null)
        {
            wardrobe.Run(_time);
        }
        if(characterWardrobe != null)
        {
            characterWardrobe.Run(_time);
        }
    }

    public void Clear()
    {
        index.Clear();
        wardrobe.Close();
        character.Close();
        characterInfo.Close();
        characterWardrobe.Close();
        equipUse.Close();
    }

    /// <summary>
    /// characterWardrobe and equipUse are not refreshed here.
    /// </summary>
    public void UpdateUi()
    {
        index.UpdateUi();
        wardrobe.UpdateUi();
        character.UpdateUi();
        characterInfo.UpdateUi();
    }

    // 更新公司资源
    public void UpdateRoleInfo()
    {
        index.UpdateRoleInfo();
        character.UpdateRoleInfo();
        characterInfo.UpdateRoleInfo();
    }

    public void Open()
    {
        Clear();
        index.Open();
        gameObject.SetActive(true);
    }

    public void Close()
    {
        Clear();
        gameObject.SetActive(false);
    }
}
