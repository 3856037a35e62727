/// <summary>
/// Plain field holders: an order reply with buy, pay and order IDs, and a result record.
/// </summary>
public class HUAWEIPrepayInfo
{
    public string buy_id;
    public string pay_id;
    public string server_order_id;
    public string sp_order_id;
}
public class HUAWEISendInfo
{
    public int result;
    public string msg;
    public string purches_data;
}
