/*
 * Returns Unity's Application.internetReachability through one explicit branch per enum member;
 * any value outside the three tested members yields the NotReachable default.
 */
using UnityEngine;

public class ZL_UtilNet
{
    public void Init()
    {

    }

    public NetworkReachability GetState()
    {
        NetworkReachability nr = NetworkReachability.NotReachable;

        if (Application.internetReachability == NetworkReachability.NotReachable) 
        {
            nr = NetworkReachability.NotReachable;
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork) 
        {
            nr = NetworkReachability.ReachableViaCarrierDataNetwork;
        } 
        else if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            nr = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        return nr;
    }
}
