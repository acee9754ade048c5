// Stand-in for the game and its hooks.
using UnityEngine;

namespace RoR2
{
    public class Run
    {
        /// <summary>
        /// A plain field here, not an event as in RoR2, so the example and tests can invoke or
        /// reset it directly.
        /// </summary>
        public static Action<Run> onRunStartGlobal;
    }

    public class UserProfile
    {
        public uint coins;
    }

    public class LocalUser
    {
        public UserProfile userProfile = new();
    }

    public class NetworkUser
    {
        public static List<NetworkUser> readOnlyInstancesList = [];
        public uint NetworknetLunarCoins;
        public LocalUser localUser;

        public void DeductLunarCoins(uint count) => (On.RoR2.NetworkUser.DeductLunarCoins ?? ((orig, self, n) => orig(self, n)))((self, n) => self.NetworknetLunarCoins -= Math.Min(n, self.NetworknetLunarCoins), this, count);
    }

    public enum ItemIndex { None = -1 }
    public enum EquipmentIndex { None = -1 }
    public enum ItemTier { Tier1, Lunar, NoTier }

    public struct PickupIndex(int value)
    {
        public int value = value;
    }

    public class PickupDef
    {
        public ItemIndex itemIndex;
        public EquipmentIndex equipmentIndex;
        public ItemTier itemTier;
    }

    public static class PickupCatalog
    {
        public static List<PickupDef> entries = [];

        public static PickupDef GetPickupDef(PickupIndex pickupIndex) => entries.ElementAtOrDefault(pickupIndex.value);
    }

    public class GenericPickupController
    {
        public struct CreatePickupInfo
        {
            public PickupIndex pickupIndex;
            public Vector3 position;
            public Quaternion rotation;
        }
    }

    public class PickupDropletController
    {
        public delegate void OnDropletHitGroundServer(ref GenericPickupController.CreatePickupInfo createPickupInfo, ref bool shouldSpawn);

        public static OnDropletHitGroundServer onDropletHitGroundServer;
    }

    public class PickupIndexNetworker : MonoBehaviour
    {
        public PickupIndex NetworkpickupIndex;
    }

    public class PickupPickerController : MonoBehaviour
    {
        public PickupDef[] options;

        public void SetOptionsFromPickupForCommandArtifact(PickupIndex pickupIndex) => options = PickupCatalog.entries.Where(def => def.itemTier == PickupCatalog.GetPickupDef(pickupIndex).itemTier).ToArray();
    }
}

namespace RoR2.Artifacts
{
    public static class CommandArtifactManager
    {
        public static GameObject commandCubePrefab;
    }
}

namespace On.RoR2
{
    public static class NetworkUser
    {
        public delegate void orig_DeductLunarCoins(global::RoR2.NetworkUser self, uint count);

        public delegate void hook_DeductLunarCoins(orig_DeductLunarCoins orig, global::RoR2.NetworkUser self, uint count);

        /// <summary>
        /// A single field rather than MonoMod's hook event, so a second += does not chain around
        /// the first.
        /// </summary>
        public static hook_DeductLunarCoins DeductLunarCoins;
    }
}
