using RoR2;
using UnityEngine.Networking;
using static System.Console;

BepInEx.Bootstrap.Chainloader.PluginInfos["com.rune580.riskofoptions"] = null;
PickupCatalog.entries = [new() { itemTier = ItemTier.Lunar }, new()];
RoR2.Artifacts.CommandArtifactManager.commandCubePrefab = new() { components = { new PickupIndexNetworker(), new PickupPickerController() } };
new DontCareAboutLunarCoins.DontCareAboutLunarCoinsPlugin().Awake();
WriteLine($"Options added: {RiskOfOptions.ModSettingsManager.options.Count}");
NetworkServer.active = true;
NetworkUser host = new() { localUser = new() }, guest = new();
NetworkUser.readOnlyInstancesList = [host, guest];
Run.onRunStartGlobal(new());
guest.DeductLunarCoins(3);
WriteLine($"Coins after a purchase of 3: {host.localUser.userProfile.coins}, {guest.NetworknetLunarCoins}");
// A default info has pickupIndex 0, which is the lunar catalog entry.
GenericPickupController.CreatePickupInfo info = new();
bool shouldSpawn = true;
PickupDropletController.onDropletHitGroundServer(ref info, ref shouldSpawn);
WriteLine($"Lunar drop: shouldSpawn {shouldSpawn}, command cubes {NetworkServer.spawned.Count}");
