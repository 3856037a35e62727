/// <summary>
/// One entry parsed by DataCharge.SaveIosPrice: its ID, the text before the number, and the number
/// text.
/// </summary>
public class DataChargeIosPrice
{
    public string ID;
    public string flag;
    public string price;
}
