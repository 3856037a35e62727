/*
 * Owns one instance of each data holder. Init creates and initializes them in a fixed order, and
 * Clear resets each in turn. ClearLoginData wipes only the saved login account and the login
 * method.
 */
using UnityEngine;

public class DataMgr : MonoBehaviour
{
    public DataNet net;
    public DataLogin login;
    public DataStroy stroy;
    public DataGameList gameList;
    public DataLoading loading;
    public DataAccount account;
    public DataSound sound;
    public DataCharge charge;
    public DataLanguage language;

    public void Init()
    {
        net = new DataNet();
        net.Init();

        login = new DataLogin();
        login.Init();

        stroy = new DataStroy();
        stroy.Init();

        gameList = new DataGameList();
        gameList.Init();

        loading = new DataLoading();
        loading.Init();

        account = new DataAccount();
        account.Init();

        sound = new DataSound();
        sound.Init();

        charge = new DataCharge();
        charge.Init();

        language = new DataLanguage();
        language.Init();
    }

    /// <summary>
    /// Every field is null until Init runs, so calling Clear first throws a NullReferenceException.
    /// </summary>
    public void Clear()
    {
        net.Clear();
        login.Clear();
        stroy.Clear();
        gameList.Clear();
        loading.Clear();
        account.Clear();
        sound.Clear();
        charge.Clear();
        language.Clear();
    }

    /// <summary>
    /// Empty; no holder is updated per frame.
    /// </summary>
    public void Run(float _time)
    {

    }

    /// <summary>
    /// Leaves session IDs and server data untouched.
    /// </summary>
    public void ClearLoginData()
    {
        account.ClearLoginAccount();
        login.ClearLoginType();
    }
}
