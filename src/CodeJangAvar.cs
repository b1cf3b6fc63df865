/*
 * Redeems a device-bound gift code for 4000 coins, once per code. Start replaces the salt with the
 * device's unique identifier, so the valid codes differ from device to device. ParseCode compares
 * the input with the hashes of base codes 1 to 99 and records each used code in PlayerPrefs. It
 * then adds the credit, plays a sound and returns the amount, or an empty string when nothing
 * matches.
 */
using System.Security.Cryptography;
using UnityEngine;
using System;

public class CodeJangAvar : MonoBehaviour
{
    private string strForHash = "YOUR_HASH_SALT";
    private int MAX_CODE = 100;

    [SerializeField]
    private AudioSource audioSource;
    private CoinRepository coinRepository;

    // Start is called before the first frame update
    void Start()
    {
        coinRepository = FindObjectOfType<CoinRepository>();
        if (audioSource != null)
        {
            audioSource.loop = false;
        }
        strForHash = SystemInfo.deviceUniqueIdentifier;
    }

    public string GenerateCodeHash(int baseCode)
    {

        string str = baseCode + strForHash + baseCode;

        str = str.GetHashCode().ToString();
        // The sign is dropped, at most six digits are kept and each digit becomes a letter, so a
        // hash starting 123456 gives the code "abcdep".
        str = str.Replace("-", "");
        if (str.Length > 6)
        {
            str = str.Substring(0, 6);
        }
        str = str.Replace("0", "y");
        str = str.Replace("1", "a");
        str = str.Replace("2", "b");
        str = str.Replace("3", "c");
        str = str.Replace("4", "d");
        str = str.Replace("5", "e");
        str = str.Replace("6", "p");
        str = str.Replace("7", "g");
        str = str.Replace("8", "h");
        str = str.Replace("9", "z");


        return str;
    }

    private bool CheckCodeIsValid(string _code)
    {
        // The loop runs from 1 to MAX_CODE - 1, so base codes 0 and MAX_CODE never match.
        for (int i = 1; i < MAX_CODE; i++)
        {
            if (GenerateCodeHash(i) == _code)
            {
                return true;
            }
        }
        return false;
    }
    private string useCode(string _code)
    {
        if (CheckCodeIsValid(_code))
        {
            if (PlayerPrefs.HasKey("JANG_AVAR" + _code))
                return ".SwH ½k{ ½jIŸTwH °L¤ k¨ ¸ÄH pH";
            int credit = 4000;
                
            PlayerPrefs.SetInt("JANG_AVAR"+_code, 0);
            if (coinRepository != null)
            {
                coinRepository.AddCoin(credit);
            }
            audioSource.Play();
            return "+" + credit;
        }
        return "";
    }



    public string ParseCode(string _input)
    {
        return useCode(_input);
    }

}
