using UnityEngine;

//角色数据定义
public class YJDataRoleDef
{
    public enum RoleType
    {
        /// <summary>
        /// NULL is 0. Settlement uses the other members to label stat changes.
        /// </summary>
        NULL,
        FAVOR,         //好感度
        HEART,         //信任度
        HEALTH,        //健康
        TALENT,        //武技
        GCHARM,        //魅力
        GHOT,          //热情度
        GHEART,        //信任度
    }
}
