/*
 * Turns text typed into an input field into a coin reward and shows the outcome in a result Text.
 * ParseCode passes the input to CheckInput, which first lets a CodeJangAvar on the same GameObject
 * try it and returns that reply if it is not empty. Otherwise, input shorter than six characters
 * is rejected, and the first six characters are compared in order against a fixed table of 52
 * codes. A match redeems that row's ID through useCode, which keeps the redemption state in
 * PlayerPrefs and pays through the CoinRepository found in Start.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;

public class CodeRewardConroller : MonoBehaviour
{
    public InputField inputField;
    public Text result;
    public AudioSource audioSource;
    public int credit;

    private CoinRepository coinRepository;

    // Start is called before the first frame update
    void Start()
    {
        // The repository and audioSource must both be set before useCode runs, because it calls
        // them without null checks.
        coinRepository = FindObjectOfType<CoinRepository>();
        audioSource.loop = false;


    }
    public void ParseCode()
    {

        string input = inputField.text;

        // CheckInput never returns an empty string: every path ends in a reply message or a "+"
        // amount.
        result.text = CheckInput(input);

    }

    private string CheckInput(string input)
    {
        //for Jang avar
        string cod = GetComponent<CodeJangAvar>().ParseCode(input);
        // An empty reply means no device code matched; a fresh or already used device code returns
        // its own message and skips the table.
        if (cod.Length > 0) {
            return cod;
        }


        // Shorter input would make CheckCode read past its end, so it is rejected before the table
        // is checked.
        if(input.Length < 6)
        {
            return "!SwH ½ILT{H ½qÄI] k¨";

        }
        // For example, "axfugbXYZ" redeems Code01, while "AXFUGB" matches no row.
        if (CheckCode('a', 'x', 'f', 'u', 'g', 'b', input))
        {
            // Each ID is used as a PlayerPrefs key, so renaming an ID makes its code redeemable
            // again.
            return useCode("Code01");
        }
        if (CheckCode('k', 'g', 'n', 'd', 'q', 'k', input))
        {
            return useCode("Code02");
        }
        if (CheckCode('d', 'a', 'w', 'm', 'e', 't', input))
        {
            return useCode("Code03");
        }
        if (CheckCode('g', 'm', 'q', 'n', 'r', 'u', input))
        {
            return useCode("Code04");
        }
        if (CheckCode('h', 'n', 'e', 'b', 't', 'g', input))
        {
            return useCode("Code05");
        }
        if (CheckCode('j', 'b', 'q', 'v', 'z', 'h', input))
        {
            return useCode("Code06");
        }
        if (CheckCode('k', 'v', 'w', 'c', 'x', 'j', input))
        {
            return useCode("Code07");
        }
        if (CheckCode('l', 'x', 'e', 'x', 'c', 'a', input))
        {
            return useCode("Code08");
        }
        if (CheckCode('r', 'z', 'r', 'z', 'c', 's', input))
        {
            return useCode("Code09");
        }
        if (CheckCode('h', 'j', 't', 'a', 'v', 'd', input))
        {
            return useCode("Code10");
        }
        if (CheckCode('k', 'k', 'y', 'd', 'b', 'g', input))
        {
            return useCode("Code11");
        }
        if (CheckCode('o', 't', 'u', 'f', 'n', 'j', input))
        {
            return useCode("Code12");
        }
        if (CheckCode('p', 'q', 'a', 'g', 'm', 'y', input))
        {
            return useCode("Code13");
        }
        if (CheckCode('g', 'w', 'i', 'h', 'm', 'g', input))
        {
            return useCode("Code14");
        }
        if (CheckCode('g', 'a', 'o', 'j', 's', 'h', input))
        {
            return useCode("Code15");
        }
        if (CheckCode('j', 'e', 'p', 'k', 'd', 'o', input))
        {
            return useCode("Code16");
        }
        if (CheckCode('u', 'r', 'z', 'l', 'f', 's', input))
        {
            return useCode("Code17");
        }
        // If two rows ever matched the same input, the earlier row would win, because each match
        // returns at once.
        if (CheckCode('y', 't', 'x', 'q', 'g', 'c', input))
        {
            return useCode("Code18");
        }
        if (CheckCode('j', 'y', 'c', 'w', 'h', 'b', input))
        {
            return useCode("Code19");
        }
        if (CheckCode('x', 'u', 'v', 'e', 'j', 'r', input))
        {
            return useCode("Code20");
        }
        if (CheckCode('z', 'i', 'b', 'r', 'k', 'k', input))
        {
            return useCode("Code21");
        }
        if (CheckCode('z', 'o', 'n', 't', 'l', 'a', input))
        {
            return useCode("Code22");
        }
        if (CheckCode('a', 'p', 'm', 'y', 'q', 's', input))
        {
            return useCode("Code23");
        }
        if (CheckCode('g', 'a', 's', 'u', 'w', 'n', input))
        {
            return useCode("Code24");
        }
        if (CheckCode('a', 'd', 'd', 'i', 'e', 't', input))
        {
            return useCode("Code25");
        }
        if (CheckCode('i', 'f', 'f', 'o', 't', 'u', input))
        {
            return useCode("Code26");
        }
        if (CheckCode('i', 'g', 'q', 'p', 'y', 'z', input))
        {
            return useCode("Code27");
        }
        if (CheckCode('o', 'h', 'w', 'a', 'v', 'x', input))
        {
            return useCode("Code28");
        }
        if (CheckCode('p', 'j', 'e', 'a', 'd', 'b', input))
        {
            return useCode("Code29");
        }
        if (CheckCode('p', 'k', 'r', 's', 't', 'f', input))
        {
            return useCode("Code30");
        }
        if (CheckCode('a', 'l', 't', 's', 'u', 'h', input))
        {
            return useCode("Code31");
        }
        if (CheckCode('d', 'z', 'y', 'f', 'f', 'j', input))
        {
            return useCode("Code32");
        }
        if (CheckCode('a', 'x', 'u', 'g', 'j', 'k', input))
        {
            return useCode("Code33");
        }
        if (CheckCode('d', 'g', 'i', 'h', 'k', 'f', input))
        {
            return useCode("Code34");
        }
        if (CheckCode('t', 'h', 'o', 'j', 'l', 'e', input))
        {
            return useCode("Code35");
        }
        if (CheckCode('t', 'j', 'p', 'k', 'o', 'p', input))
        {
            return useCode("Code36");
        }
        if (CheckCode('w', 'k', 'a', 'l', 'g', 'e', input))
        {
            return useCode("Code37");
        }
        if (CheckCode('e', 'a', 'g', 'z', 'f', 'x', input))
        {
            return useCode("Code38");
        }
        if (CheckCode('f', 'l', 'h', 'x', 'k', 'x', input))
        {
            return useCode("Code39");
        }
        if (CheckCode('x', 'p', 'c', 'p', 'l', 'p', input))
        {
            return useCode("Code40");
        }
        if (CheckCode('m', 'o', 'm', 'h', 'k', 'e', input))
        {
            return useCode("Code41");
        }
        if (CheckCode('w', 'q', 'w', 'f', 'w', 'j', input))
        {
            return useCode("Code42");
        }
        if (CheckCode('x', 'v', 'x', 'b', 'x', 'f', input))
        {
            return useCode("Code43");
        }
        if (CheckCode('b', 'n', 'c', 't', 'o', 'q', input))
        {
            return useCode("Code44");
        }
        if (CheckCode('l', 'u', 'o', 'w', 'o', 'i', input))
        {
            return useCode("Code45");
        }
        if (CheckCode('t', 'u', 'o', 'f', 'o', 'h', input))
        {
            return useCode("Code46");
        }
        if (CheckCode('a', 'g', 'o', 'w', 'o', 'u', input))
        {
            return useCode("Code47");
        }
        if (CheckCode('b', 'h', 's', 'w', 't', 'y', input))
        {
            return useCode("Code48");
        }
        if (CheckCode('c', 'j', 'o', 's', 'b', 'g', input))
        {
            return useCode("Code49");
        }
        if (CheckCode('d', 'k', 'o', 'w', 'o', 'q', input))
        {
            return useCode("Code50");
        }
        if (CheckCode('e', 'p', 'b', 'w', 'n', 's', input))
        {
            return useCode("Code51");
        }
        if (CheckCode('f', 'u', 'n', 'd', 'r', 'u', input))
        {
            return useCode("Code52");
        }
        // This is reached when input of six or more characters matches no row, and it gives the
        // same reply as input that is too short.
        return "!SwH ½ILT{H ½qÄI] k¨";


    }


    //for codes
    private string useCode(string ID)
    {
        // A code never redeemed pays the scene's credit once; then it is saved as 0.
        if (!PlayerPrefs.HasKey(ID))
        {
            // If credit is 0, the seeded value is 0, so the code is reported as already used and
            // nothing is paid.
            PlayerPrefs.SetInt(ID, this.credit);
        }
        // Zero marks a redeemed code; any other stored value, positive or negative, is still paid
        // out.
        if (PlayerPrefs.GetInt(ID) == 0)
        {
            return ".SwH ½k{ ½jIŸTwH °L¤ k¨ ¸ÄH pH";
        }

        // With credit 500, the first call stores 500, reads it back, saves 0, adds 500 and returns
        // "+500"; any later call with the same ID takes the branch above.
        int credit = PlayerPrefs.GetInt(ID);
        PlayerPrefs.SetInt(ID, 0);
        coinRepository.AddCoin(credit);
        audioSource.Play();
        return "+" + credit;
    }

    private bool CheckCode(char c0, char c1, char c2, char c3, char c4, char c5, string input)
    {
        // This is an exact, case-sensitive match on positions 0 to 5, and anything after the sixth
        // character is ignored.
        if (input[0] == c0 && input[1] == c1 && input[2] == c2 && input[3] == c3 && input[4] == c4 && input[5] == c5)
        {
            return true;
        }
        else
        {
            return false;
        }
        

    }


}
