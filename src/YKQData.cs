/// <summary>
/// Groups the scene's data stores in one object. Init creates and initializes each of the seventeen
/// stores in turn. Clear resets all of them except roleCopy, which keeps its state until it is
/// changed directly; the string-code actions in YKQCodeExpression and YKQCodeVariable read and
/// write that copy. Callers should use Init before any other member, because the fields stay null
/// until then. The video store is kept in the field spelled viedo.
/// </summary>
public class YKQData {
    public YKQDataRole role;
    public YKQDataRoleCopy roleCopy;
    public YKQDataCalendar calendar;
    public YKQDataEventList eventList;
    public YKQDataWeiXin weiXin;
    public YKQDataPhone phone;
    public YKQDataEquip equip;
    public YKQDataSign sign;
    public YKQDataVideo viedo;
    public YKQDataMemorandum memorandum;
    public YKQDataShop shop;
    public YKQDataActivity activity;
    public YKQDataLive live;
    public YKQDataWardrobe wardrobe;
    public YKQDataGuide guide;
    public YKQDataStroyLine stroyLine;
    public YKQDataPowerReceive powerReceive;
    public void Init() {
        role = new YKQDataRole();
        role.Init();
        roleCopy = new YKQDataRoleCopy();
        roleCopy.Init();
        calendar = new YKQDataCalendar();
        calendar.Init();
        eventList = new YKQDataEventList();
        eventList.Init();
        weiXin = new YKQDataWeiXin();
        weiXin.Init();
        phone = new YKQDataPhone();
        phone.Init();
        equip = new YKQDataEquip();
        equip.Init();
        sign = new YKQDataSign();
        sign.Init();
        viedo = new YKQDataVideo();
        viedo.Init();
        memorandum = new YKQDataMemorandum();
        memorandum.Init();
        shop = new YKQDataShop();
        shop.Init();
        activity = new YKQDataActivity();
        activity.Init();
        live = new YKQDataLive();
        live.Init();
        wardrobe = new YKQDataWardrobe();
        wardrobe.Init();
        guide = new YKQDataGuide();
        guide.Init();
        stroyLine = new YKQDataStroyLine();
        stroyLine.Init();
        powerReceive = new YKQDataPowerReceive();
        powerReceive.Init();
    }
    public void Clear() {
        role.Clear();
        calendar.Clear();
        eventList.Clear();
        weiXin.Clear();
        phone.Clear();
        equip.Clear();
        sign.Clear();
        viedo.Clear();
        memorandum.Clear();
        shop.Clear();
        activity.Clear();
        live.Clear();
        wardrobe.Clear();
        guide.Clear();
        stroyLine.Clear();
        powerReceive.Clear();
    }
}
