/*
 * Builds a shop scene in code and checks upgrade levels, prices, stat texts and coin spending. It
 * then checks the per-family upgrade keys and the level prices by vehicle type. Shop prices TANK1
 * at 0 and LEASER1 at 1000, and gives each a BuyVehicle with one EnhanceFeatures row. That row's
 * three vehicles carry the power, twice it and three times it. Row joins coins, price, stat text
 * and lit bars with "|", so one Assert checks a whole row.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    // The coin label, and a row a vehicle: BuyVehicle over one POWER row whose button buys a level.
    static void Shop(float power = 10, int round = 1)
    {
        Scenes.Make("Ministry").AddComponent<MinistryController>().txtCoin = Scenes.Label("Coins");
        Scenes.Make("ReadExtraValues").AddComponent<ReadExtraValues>();
        Scenes.Button("Back", Scenes.Make("PnlDown").AddComponent<PnlDownController>().MainMenu);
        foreach (VehicleType t in new[] { VehicleType.TANK1, VehicleType.LEASER1 })
        {
            BuyVehicle buy = Scenes.Make("Buy" + t).AddComponent<BuyVehicle>();
            buy.vehicleType = t;
            buy.price = t == VehicleType.TANK1 ? 0 : 1000;
            EnhanceFeatures f = Scenes.Make("Row" + t, 0, 0, buy.transform).AddComponent<EnhanceFeatures>();
            f.vehicleType = t;
            f.roundCount = round;
            f.txtFeatureValue = Scenes.Label("Stat" + t, f.transform);
            // t + 1 and t + 2 are the enum members that follow t, used as the row's second and
            // third vehicles.
            f.vehicle1 = Scenes.Vehicle<LeaserController>(t, 0, 0, 3, power, 1).gameObject;
            f.vehicle2 = Scenes.Vehicle<LeaserController>(t + 1, 0, 0, 3, power * 2, 1).gameObject;
            f.vehicle3 = Scenes.Vehicle<LeaserController>(t + 2, 0, 0, 3, power * 3, 1).gameObject;
            RangeController r = f.gameObject.AddComponent<RangeController>();
            r.enhanceFeatures = f;
            r.txtprice = Scenes.Label("Price" + t, f.transform);
            // Ten bar images make up each row; Row reports how many are enabled, which matches the
            // level in these tests.
            r.images = Enumerable.Range(0, 10).Select(i => Scenes.Make("Bar", 0, 0, f.transform).AddComponent<Image>()).ToArray();
            // audioSource is set by name through Host.SetField instead of being assigned like the
            // other fields.
            Host.SetField(r, "audioSource", f.gameObject.AddComponent<AudioSource>());
            f.button = Scenes.Button("Up" + t, r.AddCount, f.transform);
            buy.enhanceFeatures = new[] { f };
            Scenes.Button("Unlock" + t, buy.BuyIt);
        }
    }

    // Coins, price, stat text and lit segments of a row.
    static string Row(string t)
    {
        return Find<Text>("Coins").text + "|" + Find<Text>("Price" + t).text + "|" + Find<Text>("Stat" + t).text + "|" + Find<RangeController>("Row" + t).images.Count(i => i.enabled);
    }

    [Fact]
    public void ShopBuysLevelsAndVehiclesWithTheSavedCoins()
    {
        PlayerPrefs.SetInt("GOLD_COIN", 4000);
        PlayerPrefs.SetInt("LEASER1POWER", 9);
        Play("Shop", () => Shop());
        // At level L the stat is the base times (0.9 + L / 10). Level 9 turns 10, 20, 30 into 18,
        // 36, 54, and level 2 gives 11, 22, 33.
        Assert.Equal("4000|500|10 , 20 , 30|1", Row("TANK1"));
        Assert.Equal("4000|2441|18 , 36 , 54|9", Row("LEASER1"));
        // LEASER1 is still locked, so this upgrade is expected to change nothing.
        Click("UpLEASER1");
        Assert.Equal("4000|2441|18 , 36 , 54|9", Row("LEASER1"));
        // Only one 1000 is taken across the two clicks. Then 4000 - 1000 - 2441 for level 10
        // leaves 559, and the second Up at MAXIMUM spends nothing.
        Click("UnlockLEASER1");
        Click("UnlockLEASER1");
        Assert.Equal(0, PlayerPrefs.GetInt("VEHICLE_LOCKLEASER1", 1));
        Click("UpLEASER1");
        Click("UpLEASER1");
        Assert.Equal("559|MAXIMUM|19 , 38 , 57|10", Row("LEASER1"));
        // 559 - 500 leaves 59. Level 2 then costs 642, more than the 59 left, so the next click
        // changes nothing.
        Click("UpTANK1");
        Assert.Equal("59|642|11 , 22 , 33|2", Row("TANK1"));
        Click("UpTANK1");
        Assert.Equal("59|642|11 , 22 , 33|2", Row("TANK1"));
        Assert.Equal(2, PlayerPrefs.GetInt("TANK1POWER"));
        // 59 + 41 = 100, and the total is both shown and saved.
        Find<MinistryController>().AddCoin(41);
        Assert.Equal("100", Find<Text>("Coins").text);
        Assert.Equal(100, PlayerPrefs.GetInt("GOLD_COIN"));
        Click("Back");
        Host.Frame();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void PricesByTypeStatFormatsAndFamilyLevels()
    {
        // At level 1 the stat is the raw power. With round 1, 0.5 is written ".5". With round 0,
        // 2.7, 5.4 and 8.1 are cut to 2, 5 and 8 rather than rounded.
        Play("Round", () => Shop(0.5f));
        Assert.Equal(".5 , 1 , 1.5", Find<Text>("StatLEASER1").text);
        Play("Whole", () => Shop(2.7f, 0));
        Assert.Equal("2 , 5 , 8", Find<Text>("StatLEASER1").text);

        // Prefs are cleared so that the family keys below start unset and read as 1.
        PlayerPrefs.DeleteAll();
        VehicleType[] types = { VehicleType.TANK1, VehicleType.TIRBAR1, VehicleType.BAVAR1, VehicleType.LEASER1, VehicleType.MAG1, VehicleType.SANGAR, VehicleType.TANK2 };
        ReadExtraValues x = Find<ReadExtraValues>();
        // For the first five types, keys set on t are read alike by t, t + 1 and t + 2.
        foreach (VehicleType t in types.Take(5))
        {
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { x.GetExtra_Power(t + i), x.GetExtra_Range(t + i), x.GetExtra_Speed(t + i), x.GetExtra_REDUCE_COST(t + i) });
            }
            PlayerPrefs.SetInt(t + "POWER", 2);
            PlayerPrefs.SetInt(t + "RANGE", 3);
            PlayerPrefs.SetInt(t + "SPEED", 4);
            PlayerPrefs.SetInt(t + "REDUCE_COST", 5);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(new[] { 2, 3, 4, 5 }, new[] { x.GetExtra_Power(t + i), x.GetExtra_Range(t + i), x.GetExtra_Speed(t + i), x.GetExtra_REDUCE_COST(t + i) });
            }
        }
        // SANGAR reads its POWER key, but its Range and REDUCE_COST are expected to stay 1 even
        // with SANGARREDUCE_COST at 6. Health comes from SANGARHELATH and stun from MAG1STUN.
        PlayerPrefs.SetInt("SANGARPOWER", 6);
        PlayerPrefs.SetInt("SANGARREDUCE_COST", 6);
        PlayerPrefs.SetInt("SANGARHELATH", 7);
        PlayerPrefs.SetInt("MAG1STUN", 8);
        Assert.Equal(new[] { 6, 1, 1, 7, 8 }, new[] { x.GetExtra_Power(VehicleType.SANGAR), x.GetExtra_Range(VehicleType.SANGAR), x.GetExtra_REDUCE_COST(VehicleType.SANGAR), x.GetExtra_Health(), x.GetExtra_Stun() });
        EnhanceFeatures e = Host.Prefab("Row").AddComponent<EnhanceFeatures>();
        // Select is lazy, so each lambda runs while Assert.Equal walks the results. POWER is set
        // to 4 and the type is set before that copy's price is read. At the same level the prices
        // differ by type, and TANK2 gives 0.
        Assert.Equal(new[] { 928, 742, 1252, 1415, 1415, 1177, 0 }, types.Select(t =>
        {
            PlayerPrefs.SetInt(t + "POWER", 4);
            e.vehicleType = t;
            return Object.Instantiate(e, Vector3.zero, Quaternion.identity).GetPrice();
        }));
    }
}
