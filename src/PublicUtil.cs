/*
 * Declares two plain data holders with only public fields: an in-app product entry with price and
 * currency fields, and a user profile record.
 */
using UnityEngine;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

public class InAppinfo
{
    public string pid = string.Empty;
    public long amountMicros = 0;
    public string formattedString = string.Empty;
    public string currencycode = string.Empty;
}

public class HiveUserData
{
    public string vid;
    public string nickName;
    public string alias;
    public string profileImageUrl;
}
