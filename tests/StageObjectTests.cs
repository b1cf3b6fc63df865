/*
 * Plays a stage built in code with a budget of 50, bunkers with repair panels, a tank that can be
 * sold, the weapon ring and a chain of typewriter texts. The tests check repair costs, spending,
 * selling, panel closing and typing times. Tap presses at a world point and then runs 0.2 s, and
 * Release releases and then runs 0.1 s. Each step's effects are checked after those frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StageObjectTests : GameTest
{
    // A bunker at (2, 2) with its OK at (4, 2), a tank at (-3, -3) with its sell button below it,
    // the weapon ring at (6, -3) with its frames above it, and a chain of typewriter texts.
    static void Build()
    {
        Scenes.Stage("1", "2").budget = 50;
        Scenes.Hud();
        Scenes.WinPanel();
        Bunker("", 2, 2);

        Transform circle = Scenes.Make("Circle", 0, 0, Scenes.Vehicle<TankController>(VehicleType.TANK2, -3, -3, 1, 1, 1).transform).transform;
        circle.gameObject.AddComponent<CoverCircleController>();
        SellVehicleController sell = Scenes.Make("Sell", 0, -1, circle).AddComponent<SellVehicleController>();
        sell.gameObject.AddComponent<SpriteRenderer>();
        sell.gameObject.AddComponent<BoxCollider2D>();
        sell.camp = Host.Prefab("Camp");
        // sellPrice is set through Host.SetField to a number display named SellPrice, whose text
        // the sell test reads.
        Host.SetField(sell, "sellPrice", Number("SellPrice"));

        CirclesWeapon ring = Scenes.Make("Ring", 6, -3).AddComponent<CirclesWeapon>();
        ring.gameObject.AddComponent<BoxCollider2D>();
        // One Note object serves as both the not-enough-budget message and the no-weapon message.
        ring.notEnoughBedget = ring.noWeaponTxt = Scenes.Make("Note", 0, 0, ring.transform);
        GameObject[] f = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            // The frames stand 1.5 apart, starting 1.5 above the ring. With the ring at y -3 they
            // sit at y -1.5, 0, 1.5, 3 and 4.5, which is where the ring test releases.
            f[i] = Scenes.Make("Frame", 0, 1.5f * i + 1.5f, ring.transform);
            f[i].AddComponent<BoxCollider2D>();
        }
        ring.frameTank = f[0];
        ring.frameLeaser = f[1];
        ring.frameMagnetic = f[2];
        ring.frameTirbar = f[3];
        ring.frameBavar373 = f[4];

        TextEffect a = Typed("A", "a*b");
        a.delayForStart = 1;
        // A clip of 2 samples at 10 Hz lasts 0.2 s, and the typing times below depend on that
        // length.
        a.typeSounds = new[] { AudioClip.Create("Key", 2, 1, 10, false) };
        a.timeDividedBy = 2;
        Host.SetField(a, "source", a.gameObject.AddComponent<AudioSource>());
        a.nextText = Typed("B", "cd").GetComponent<Text>();
        a.nextText.gameObject.SetActive(false);
        a.nextText.GetComponent<TextEffect>().nextText = Scenes.Label("C");
        a.nextText.GetComponent<TextEffect>().nextText.gameObject.AddComponent<Animator>().enabled = false;
        a.enableThisObjAfterPlay = Scenes.Make("Done");
        a.enableThisObjAfterPlay.SetActive(false);
    }

    // A bunker of 100 health with its repair panel, whose OK is 2 to its right; its names end with the suffix.
    static void Bunker(string suffix, float x, float y)
    {
        SangarController b = Scenes.Make("Bunker" + suffix, x, y).AddComponent<SangarController>();
        b.gameObject.AddComponent<SpriteRenderer>();
        b.health = 100;
        b.fullHealthBar = Scenes.Make("Bar", 0, 1, b.transform);
        b.fullHealthBar.AddComponent<HealthBarController>();
        b.txtPercent = Scenes.Label("Percent" + suffix, b.transform);
        b.repairSangar = Scenes.Make("Repair" + suffix);
        // The OK is a child of the repair panel but is given x + 2, y. The tests therefore tap it
        // at (4, 2) for the bunker at (2, 2) and at (1, 4) for Bunker2 at (-1, 4).
        b.okRender = Scenes.Make("OK", x + 2, y, b.repairSangar.transform).AddComponent<SpriteRenderer>();
        b.textNumber = Number("Cost" + suffix);
        b.destroyExplosionPrefab = Host.Prefab("Boom");
    }

    static GameObject Number(string name)
    {
        DisplyNumberController number = Scenes.Make(name).AddComponent<DisplyNumberController>();
        number.text = number.gameObject.AddComponent<Text>();
        return number.gameObject;
    }

    static TextEffect Typed(string name, string text)
    {
        Text label = Scenes.Label(name);
        label.text = text;
        return label.gameObject.AddComponent<TextEffect>();
    }

    static void Tap(float x, float y)
    {
        Host.Press(new Vector3(x, y, 0));
        Run(0.2f);
    }

    static void Release(float x, float y)
    {
        Host.Release(new Vector3(x, y, 0));
        Run(0.1f);
    }

    [Fact]
    public void TheBunkerLosesHealthShowsItsRepairCostHealsOnOkAndExplodesAt0()
    {
        // With SANGARHELATH at 3 the full health is 140. So 35 damage leaves 105, which is 75
        // percent and a bar scale of 0.75.
        PlayerPrefs.SetInt("SANGARHELATH", 3);
        Play("Bunkers", () => { Build(); Bunker("2", -1, 4); });
        SangarController bunker = Find<SangarController>();
        bunker.Attack(35);
        Run(0.1f);
        Assert.Equal(105, bunker.health);
        Assert.Equal("75", Find<Text>("Percent").text);
        Assert.Equal(0.75f, Find<HealthBarController>().transform.localScale.x);

        // The cost shown is the missing 35. OK spends it, leaving 50 - 35 = 15, and refills the
        // bunker to 140.
        Tap(2, 2);
        Assert.Equal("35", Find<Text>("Cost").text);
        Tap(4, 2);
        Assert.Equal(15, Find<StageController>().GetBudget());
        Assert.Equal(140, bunker.health);
        Assert.Equal("100", Find<Text>("Percent").text);
        bunker.Attack(70);
        Run(0.1f);
        // 70 missing, capped by the budget of 15.
        Assert.Equal("15", Find<Text>("Cost").text);
        // The OK of a closed panel can't be pressed.
        Release(0, 0);
        Tap(4, 2);
        Assert.Equal(15, Find<StageController>().GetBudget());
        Assert.Equal(70, bunker.health);

        // A cost shown in full is capped again when the other bunker's repair spends the budget.
        Tap(-3, -4);
        Assert.Equal(165, Find<StageController>().GetBudget());
        Find<SangarController>("Bunker2").Attack(100);
        Tap(2, 2);
        Assert.Equal("70", Find<Text>("Cost").text);
        // Bunker2, at 40 of 140, is repaired first for 100, leaving 165 - 100 = 65. The 70 shown
        // for the first bunker is then capped at those 65, so it reaches 70 + 65 = 135 and the
        // budget drops to 0.
        Tap(-1, 4);
        Tap(1, 4);
        Assert.Equal(65, Find<StageController>().GetBudget());
        Tap(4, 2);
        Assert.Equal(0, Find<StageController>().GetBudget());
        Assert.Equal(135, bunker.health);

        // Damage equal to the health left destroys the bunker and leaves the Boom copy where it
        // stood.
        bunker.Attack(135);
        Run(0.1f);
        Assert.False(Shown("Bunker"));
        Assert.Equal(new Vector3(2, 2, 0), Find<Transform>("Boom(Clone)").position);
    }

    [Fact]
    public void WhilePausedTapsNeitherRepairNorSellAndAReleaseOffTheBunkerClosesItsPanel()
    {
        Play("Objects", Build);
        Click("Pause");
        Tap(2, 2);
        Tap(-3, -4);
        Assert.False(Shown("Repair"));
        Assert.True(Shown("TANK2"));
        Assert.Equal(50, Find<StageController>().GetBudget());

        Click("Resume");
        // A press and release on the bunker leave its panel and cost open; only a release at (0,
        // 0), off the bunker, closes them.
        Tap(2, 2);
        Release(2, 2);
        Assert.True(Shown("Repair") && Shown("Cost"));
        Release(0, 0);
        Assert.False(Shown("Repair") || Shown("Cost"));
    }

    [Fact]
    public void SellingAVehiclePutsACampInItsPlaceAndRefundsItsReducedPrice()
    {
        // REDUCE_COST 3 lowers the refund from 150 to 135, so the budget goes 50 + 135 = 185.
        PlayerPrefs.SetInt("TANK1REDUCE_COST", 3);
        Play("Objects", Build);
        Assert.Equal("135", Find<Text>("SellPrice").text);
        Tap(-3, -4);
        Assert.False(Shown("TANK2") || Shown("Circle"));
        Assert.Equal(new Vector3(-3, -3, 0), Find<Transform>("Camp(Clone)").position);
        Assert.Equal(185, Find<StageController>().GetBudget());
    }

    [Fact]
    public void AReleaseOnTheRingOrAFrameKeepsItOpenAndOneOutsideClosesIt()
    {
        Play("Objects", Build);
        for (int i = 0; i <= 5; i++)
        {
            // i = 0 releases on the ring's centre, and i = 1 to 5 release on the five frames.
            Release(6, 1.5f * i - 3);
            Assert.True(Shown("Ring"));
        }
        Release(6, 6);
        Assert.False(Shown("Ring"));
    }

    [Fact]
    public void TypedTextGrowsFromItsEndThenWakesTheNextTextAndItsObject()
    {
        Play("Objects", Build);
        Text a = Find<Text>("A");
        Assert.Equal("", a.text);
        // delayForStart 1 keeps the text empty until 1 s. The text fills from its last letter: "b"
        // comes first, then the "*" shown as "✡", then "a".
        Run(0.9f);
        Assert.Equal("", a.text);
        Run(0.1f);
        Assert.Equal("b", a.text);
        // A letter with a sound of 0.2 s waits 0.2 / 2 and then its pause of 0.2.
        Run(0.2f);
        Assert.Equal("b", a.text);
        Run(0.1f);
        Assert.Equal("✡b", a.text);
        Run(0.3f);
        Assert.Equal("a✡b", a.text);
        // One sound plays for each letter of "a*b".
        Assert.Equal(3, Find<AudioSource>().oneShots);
        // Done is shown at 2.4 s. B then types "d" and "cd" 0.2 s apart, and C's disabled Animator
        // is enabled 0.2 s after B ends.
        Run(0.7f);
        Assert.False(Shown("B") || Shown("Done"));
        Run(0.1f);
        Assert.True(Shown("Done"));
        Run(0.2f);
        Assert.Equal("d", Find<Text>("B").text);
        Run(0.2f);
        Assert.Equal("cd", Find<Text>("B").text);
        Assert.False(Find<Animator>("C").enabled);
        Run(0.2f);
        Assert.True(Find<Animator>("C").enabled);
    }
}
