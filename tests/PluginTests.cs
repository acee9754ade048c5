/*
 * Tests the plugin against the stubs. xUnit makes a new instance for each test, so the constructor
 * clears every static hook and list and seats one user with 5 coins on both counters. It also puts
 * a lunar catalog entry at index 0 and a Tier1 entry at index 1, then runs Awake to register fresh
 * hooks.
 */
using BepInEx.Bootstrap;
using RiskOfOptions;
using RoR2;
using UnityEngine.Networking;
using Xunit;

public class PluginTests
{
    DontCareAboutLunarCoins.DontCareAboutLunarCoinsPlugin plugin = new();
    NetworkUser user = new() { NetworknetLunarCoins = 5, localUser = new() { userProfile = { coins = 5 } } };

    public PluginTests()
    {
        Run.onRunStartGlobal = null;
        On.RoR2.NetworkUser.DeductLunarCoins = null;
        PickupDropletController.onDropletHitGroundServer = null;
        Chainloader.PluginInfos = new();
        ModSettingsManager.options = [];
        NetworkServer.active = true;
        NetworkServer.spawned = [];
        NetworkUser.readOnlyInstancesList = [user];
        PickupCatalog.entries = [new() { itemTier = ItemTier.Lunar }, new()];
        RoR2.Artifacts.CommandArtifactManager.commandCubePrefab = new() { components = { new PickupIndexNetworker(), new PickupPickerController() } };
        plugin.Awake();
    }

    [Fact]
    public void LoadBindsDefaults()
    {
        Assert.Equal((int.MaxValue, true, true), (plugin.setLunarCoins.Value, plugin.noLunarCoinDeduction.Value, plugin.lunarCommandEssences.Value));
    }

    /// <summary>
    /// On a server, 9 sets both counters to 9, while -1 leaves the starting 5; with no active
    /// server, the 5 also stays.
    /// </summary>
    [Theory, InlineData(9, true, 9), InlineData(-1, true, 5), InlineData(9, false, 5)]
    public void RunStartSetsCoinsOnServer(int value, bool server, uint coins)
    {
        plugin.setLunarCoins.Value = value;
        NetworkServer.active = server;
        Run.onRunStartGlobal(null);
        Assert.Equal((coins, coins), (user.NetworknetLunarCoins, user.localUser.userProfile.coins));
    }

    /// <summary>
    /// With deduction switched off the 5 coins stay; with it on, 5 − 3 leaves 2.
    /// </summary>
    [Theory, InlineData(true, 5), InlineData(false, 2)]
    public void PurchaseTakesCoinsWhenAllowed(bool toggle, uint coins)
    {
        plugin.noLunarCoinDeduction.Value = toggle;
        user.DeductLunarCoins(3);
        Assert.Equal(coins, user.NetworknetLunarCoins);
    }

    /// <summary>
    /// Only index 0 is lunar and gives one cube in place of the droplet. Tier1 index 1, index 9
    /// past the catalog end, or the toggle off all leave the droplet to spawn.
    /// </summary>
    [Theory, InlineData(0, true, 1), InlineData(1, true, 0), InlineData(9, true, 0), InlineData(0, false, 0)]
    public void OnlyLunarDropsBecomeCommandCubes(int index, bool toggle, int cubes)
    {
        plugin.lunarCommandEssences.Value = toggle;
        GenericPickupController.CreatePickupInfo info = new() { pickupIndex = new(index), position = new() { x = 1 } };
        bool shouldSpawn = true;
        PickupDropletController.onDropletHitGroundServer(ref info, ref shouldSpawn);
        Assert.Equal((cubes == 0, cubes), (shouldSpawn, NetworkServer.spawned.Count));
        foreach (var cube in NetworkServer.spawned)
        {
            // Each cube gets the droplet's position and pickup index, and its options hold only
            // the lunar entry.
            Assert.Equal((1f, 0), (cube.position.x, cube.GetComponent<PickupIndexNetworker>().NetworkpickupIndex.value));
            Assert.Equal([PickupCatalog.entries[0]], cube.GetComponent<PickupPickerController>().options);
        }
    }

    [Fact]
    public void SettingsPageOnlyWithRiskOfOptions()
    {
        // The constructor's Awake found no Risk of Options key and added nothing; with the key,
        // Awake adds three options and an icon 256 pixels high.
        Assert.Empty(ModSettingsManager.options);
        Chainloader.PluginInfos["com.rune580.riskofoptions"] = null;
        plugin.Awake();
        var slider = (RiskOfOptions.Options.IntSliderOption)ModSettingsManager.options[0];
        Assert.Equal((256, -1, int.MaxValue, 3), (ModSettingsManager.icon.texture.height, slider.config.min, slider.config.max, ModSettingsManager.options.Count));
    }
}
