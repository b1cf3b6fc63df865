/*
 * Exercises the coin store: Store builds a scene with the coin counter, the gift-code checker, a
 * Coin500 billing button and two link buttons, and the tests click them and compare the result and
 * coin labels. Enter and Out turn a click into a string to assert on, either the result and coin
 * texts or whatever was printed to the console.
 */
using System;
using System.IO;
using CafeBazaar.Billing;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest
{
    /// <summary>
    /// These are expected result texts, compared as they stand: Used follows a code that has
    /// already paid, and Wrong follows input that is not a valid code.
    /// </summary>
    const string Used = ".SwH ½k{ ½jIŸTwH °L¤ k¨ ¸ÄH pH", Wrong = "!SwH ½ILT{H ½qÄI] k¨";

    // The coin label, the gift-code box, a store button for Coin500 and the two links.
    static void Store()
    {
        Scenes.Make("Coins").AddComponent<CoinRepository>().existCoin = Scenes.Label("Coin");
        GameObject g = Scenes.Make("Codes");
        AudioSource a = g.AddComponent<AudioSource>();
        Host.SetField(g.AddComponent<CodeJangAvar>(), "audioSource", a);
        CodeRewardConroller c = g.AddComponent<CodeRewardConroller>();
        c.inputField = g.AddComponent<InputField>();
        c.result = Scenes.Label("Result");
        c.audioSource = a;
        // The credit is the amount a listed gift code such as axfugb pays.
        c.credit = 250;
        Scenes.Button("Check", c.ParseCode);
        Biling b = Scenes.Make("Biling").AddComponent<Biling>();
        b.SKU = "Coin500";
        b.log = Scenes.Label("Log");
        Scenes.Button("Buy", b.BilingCoin);
        IntroduceJangAvar l = Scenes.Make("Links").AddComponent<IntroduceJangAvar>();
        Scenes.Button("Video", l.OpenAparat);
        Scenes.Button("Market", l.OpenMarket);
    }

    static string Enter(string code)
    {
        Find<InputField>().text = code;
        Click("Check");
        // Returns the result text and coin count joined by a vertical bar, for example +4000|4000.
        return Find<Text>("Result").text + "|" + Find<Text>("Coin").text;
    }

    static string Out(string button)
    {
        // Console output is captured for one click, and the previous writer is restored in finally
        // even if the click throws.
        TextWriter was = Console.Out;
        StringWriter o = new StringWriter();
        Console.SetOut(o);
        try
        {
            Click(button);
        }
        finally
        {
            Console.SetOut(was);
        }
        return o.ToString();
    }

    [Fact]
    public void GiftCodesPayOnceAndAnswerBadInput()
    {
        Play("Codes", Store);
        string code = Find<CodeJangAvar>().GenerateCodeHash(7);
        // A generated code pays 4000 the first time; a second entry pays nothing and the count
        // stays at 4000.
        Assert.Equal("+4000|4000", Enter(code));
        Assert.Equal(Used + "|4000", Enter(code));
        Assert.Equal("+250|4250", Enter("axfugb"));
        Assert.Equal(Used + "|4250", Enter("axfugb"));
        // Code01 is read with a default of 1, so the 0 proves the spend was stored.
        Assert.Equal(0, PlayerPrefs.GetInt("Code01", 1));
        // A shortened code and a one-letter change are both rejected without touching the coins.
        Assert.Equal(Wrong + "|4250", Enter("axfug"));
        Assert.Equal(Wrong + "|4250", Enter("axfugc"));
    }

    [Fact]
    public void StoreBillingStartsAndPaysOnlyAPaidPurchase()
    {
        Play("Store", () =>
        {
            Store();
            Scenes.Make("Bazar").AddComponent<BilingBazar>().log = Scenes.Label("BazarLog");
        });
        Assert.Equal("BazaarBilling is inited.", Find<Text>("BazarLog").text);
        Click("Buy");
        // Without a paid mark the purchase fails and no coins are added.
        Assert.Equal("Purchase Failed :not paid: no store here|0", Find<Text>("Log").text + "|" + Find<Text>("Coin").text);
        // After MarkNextPurchasePaid the next purchase succeeds and is consumed, and 500 coins are
        // added and saved as GOLD_COIN.
        BazaarBilling.MarkNextPurchasePaid();
        Assert.Contains("Consume Gem1 Successful", Out("Buy"));
        Assert.Equal("State: Purchased|500", Find<Text>("Log").text + "|" + Find<Text>("Coin").text);
        Assert.Equal(500, PlayerPrefs.GetInt("GOLD_COIN"));
    }

    [Fact]
    public void LinksOpenTheVideoAndStorePages()
    {
        Play("Links", Store);
        // Each link button logs the page it opens to the console.
        Assert.Contains("Open URL: https://www.aparat.com/v/", Out("Video"));
        Assert.Contains("Open URL: https://cafebazaar.ir/app/", Out("Market"));
    }
}
