/*
 * Gives every player a set Lunar Coin total at run start, can make Lunar purchases free, and can
 * turn Lunar item drops into command cubes so the player picks the Lunar item. Awake binds three
 * config entries and hooks three game events. If the optional settings mod is loaded, Awake also
 * exposes the entries in its menu. Each handler reads its entry's Value when it fires, so changes
 * made mid-game apply to the next event. Coin setting and drop replacement act only on the server.
 */
using BepInEx;
using BepInEx.Configuration;
using R2API.Utils;
using RoR2;
using RoR2.Artifacts;
using UnityEngine;
using UnityEngine.Networking;
using RiskOfOptions;
using RiskOfOptions.Options;
using RiskOfOptions.OptionConfigs;
using System.IO;
using System.Runtime.CompilerServices;

namespace DontCareAboutLunarCoins
{
    [BepInDependency("com.bepis.r2api")]
    [BepInDependency("com.rune580.riskofoptions", BepInDependency.DependencyFlags.SoftDependency)]
    [BepInPlugin(PluginGUID, PluginName, PluginVersion)]
    [NetworkCompatibility(CompatibilityLevel.NoNeedForSync, VersionStrictness.DifferentModVersionsAreOk)]
    public class DontCareAboutLunarCoinsPlugin : BaseUnityPlugin
    {
        public const string PluginGUID = "com.obteren.dontcareaboutlunarcoins";
        public const string PluginName = "Don't Care About Lunar Coins";
        public const string PluginVersion = "1.0.1";

        /// <summary>
        /// -1 is the only value that leaves coins untouched; any other value is cast to uint and
        /// written to every player.
        /// </summary>
        public ConfigEntry<int> setLunarCoins;
        public ConfigEntry<bool> noLunarCoinDeduction;
        public ConfigEntry<bool> lunarCommandEssences;

        public void Awake()
        {
            // The default int.MaxValue fits in a uint unchanged, so each player gets 2147483647
            // coins.
            setLunarCoins = Config.Bind<int>("Settings", "Set Lunar Coins To", int.MaxValue, "Sets your Lunar Coins to this value at the start of a run. If -1, Lunar Coins don't get changed");
            noLunarCoinDeduction = Config.Bind<bool>("Settings", "No Lunar Coin Deduction", true, "Prevents Lunar Coin purchases from reducing your coin count");
            lunarCommandEssences = Config.Bind<bool>("Settings", "Lunar Command Essences", true, "Turns all Lunar item drops into Blue Command Essences, allowing you to choose your Lunar item");

            // Is Risk of Options installed?
            if (BepInEx.Bootstrap.Chainloader.PluginInfos.ContainsKey("com.rune580.riskofoptions")) SetUpRiskOfOptionsSupport();

            Run.onRunStartGlobal += Run_onRunStartGlobal;

            // Hooks the game's own deduction method, so every coin purchase routed through it is
            // affected, whatever bought it.
            On.RoR2.NetworkUser.DeductLunarCoins += NetworkUser_DeductLunarCoins;

            PickupDropletController.onDropletHitGroundServer += PickupDropletController_onDropletHitGroundServer;
        }

        void Run_onRunStartGlobal(Run obj)
        {
            // Lunar Coins are server-side
            if (NetworkServer.active && setLunarCoins.Value != -1)
            {
                foreach (NetworkUser networkUser in NetworkUser.readOnlyInstancesList)
                {
                    // For example, 500 becomes 500u and is written to both the networked field and
                    // the local profile below.
                    uint _value = (uint)setLunarCoins.Value;
                    // Setting the networked property on the server marks the SyncVar dirty so
                    // clients receive the new count.
                    networkUser.NetworknetLunarCoins = _value;
                    
                    // We want the client user to see the coins, but the SyncVar doesn't run client-side
                    // so we'll just edit the value manually
                    if (networkUser.localUser != null)
                        networkUser.localUser.userProfile.coins = _value;
                }
            }
        }

        void NetworkUser_DeductLunarCoins(On.RoR2.NetworkUser.orig_DeductLunarCoins orig, NetworkUser self, uint count)
        {
            // The original is still called with zero, so the rest of its logic and any other hooks
            // on it still run.
            if (noLunarCoinDeduction.Value) count = 0;

            orig(self, count);
        }

        void PickupDropletController_onDropletHitGroundServer(ref GenericPickupController.CreatePickupInfo createPickupInfo, ref bool shouldSpawn)
        {
            if (lunarCommandEssences.Value)
            {
                PickupIndex _pickupIndex = createPickupInfo.pickupIndex;
                PickupDef _pickupDef = PickupCatalog.GetPickupDef(_pickupIndex);
                
                // Exclude non-item pickups and items that are not Lunar
                if (_pickupDef != null && (_pickupDef.itemIndex != ItemIndex.None || _pickupDef.equipmentIndex != EquipmentIndex.None || _pickupDef.itemTier != ItemTier.NoTier) && _pickupDef.itemTier == ItemTier.Lunar) 
                {
                    GameObject _commandPickup = Instantiate(CommandArtifactManager.commandCubePrefab, createPickupInfo.position, createPickupInfo.rotation);
                    // Setting the networked pickup index lets clients render the cube as the
                    // dropped Lunar item.
                    _commandPickup.GetComponent<PickupIndexNetworker>().NetworkpickupIndex = _pickupIndex;
                    // Fills the picker with the same choices the Command artifact would offer for
                    // that pickup.
                    _commandPickup.GetComponent<PickupPickerController>().SetOptionsFromPickupForCommandArtifact(_pickupIndex);
                    NetworkServer.Spawn(_commandPickup);
                    // The cube is spawned first, then the normal pickup is cancelled, so the drop
                    // is replaced rather than lost.
                    shouldSpawn = false;
                }
            }
        }

        /// <summary>
        /// Keeps calls into the optional settings library in their own method, so its types are
        /// only loaded when Awake finds the mod installed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        void SetUpRiskOfOptionsSupport()
        {
            RiskOfOptions.ModSettingsManager.SetModDescription("");

            // Get the image path 
            Texture2D tex = new Texture2D(2,2);
            // Loads the icon from the folder holding the plugin's assembly; LoadImage resizes the
            // 2x2 placeholder texture to the image's size.
            tex.LoadImage(File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(Info.Location), "icon.png")));
            Sprite iconSprite = Sprite.Create(tex, new Rect(0f, 0f, tex.width, tex.height), new Vector2(0, 0), 100.0f);
            RiskOfOptions.ModSettingsManager.SetModIcon(iconSprite);

            // The slider's lower bound of -1 lets the "leave coins unchanged" value be chosen from
            // the menu.
            ModSettingsManager.AddOption(new RiskOfOptions.Options.IntSliderOption(setLunarCoins, new RiskOfOptions.OptionConfigs.IntSliderConfig{min = -1, max = int.MaxValue}));
            ModSettingsManager.AddOption(new RiskOfOptions.Options.CheckBoxOption(noLunarCoinDeduction));
            ModSettingsManager.AddOption(new RiskOfOptions.Options.CheckBoxOption(lunarCommandEssences));
        }
    }
}
