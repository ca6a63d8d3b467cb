/*
 * Saves and restores the player as one JSON file. SaveAllData writes the Player's serializable
 * state, the client settings, unfitted equipment amounts and one RoleData per ship tagged with its
 * fleet; the JsonIgnore collections on Player travel only through those extra entries. LoadAllData
 * reverses this: it puts the settings in place, adds the equipment back through AddProperty,
 * regenerates each ship and files it by its tag through FleetOf. Without a save file it builds a
 * new player from newplayer.csv instead.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using ClientLogic;
using UnityEngine;

namespace Common
{
    /// <summary>
    /// Keeps the player and the settings in save.json under Application.persistentDataPath. A
    /// new game starts from newplayer.csv (Kind: Item, Equip, Main, Guard or Backup; Id; Num, a
    /// ship's level; Slots, a ship's equipment "slot:classId:amount").
    /// </summary>
    public class MyGameSaveD
    {
        public static MyGameSaveD Instance = new MyGameSaveD();

        /// <summary>
        /// SaveData and RoleData hold public fields, which System.Text.Json skips unless
        /// IncludeFields is on; without it their contents would not be written.
        /// </summary>
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string SavePath
        {
            get { return Path.Combine(Application.persistentDataPath, "save.json"); }
        }

        public void SaveAllData()
        {
            Player player = Global.MainMeManager.MainPlayer;
            SaveData data = new SaveData
            {
                Player = player,
                Settings = Singleton<DataManager>.getInstance().ClientSetting,
                Equips = player.myEquips.ToDictionary(e => e.Key, e => e.Value.Amount),
                Roles = player.myRoles.Select(r => SaveRole(r, "Main"))
                    .Concat(player.myGuardRoles.Select(r => SaveRole(r, "Guard")))
                    .Concat(player.myBackupRoles.Select(r => SaveRole(r, "Backup")))
                    .Concat(player.myRouteRoles.SelectMany(p => p.Value.Select(r => SaveRole(r, p.Key.ToString())))).ToList(),
            };
            Directory.CreateDirectory(Application.persistentDataPath);
            // Overwrites any earlier save as a whole.
            File.WriteAllText(SavePath, JsonSerializer.Serialize(data, options));
        }

        /// <summary>
        /// The saved player, with the saved settings put in place, or a new one.
        /// </summary>
        public Player LoadAllData()
        {
            if (!File.Exists(SavePath))
            {
                return NewPlayer();
            }
            SaveData data = JsonSerializer.Deserialize<SaveData>(File.ReadAllText(SavePath), options);
            Singleton<DataManager>.getInstance().ClientSetting = data.Settings;
            Player player = data.Player;
            // Going through AddProperty attaches each stack's EquipTemplate again, since myEquips
            // itself is not in the JSON.
            foreach (KeyValuePair<int, int> equip in data.Equips)
            {
                player.AddProperty(equip.Key, equip.Value);
            }
            foreach (RoleData saved in data.Roles)
            {
                // The ship is rebuilt from class, level and experience, so its template comes from
                // current data; slots and Hp are then set on top.
                Role role = Singleton<GameRoleManager>.getInstance().GenerateRole(false, new RoleCreateInfo(saved.ClassId.ToString(), saved.Level, saved.Exp));
                role.myPlayer = player;
                foreach (KeyValuePair<int, int[]> slot in saved.Slots)
                {
                    // The slot's saved pair is [class id, amount], as SaveRole writes it.
                    role.myEquipMents[slot.Key] = new EquipMent { Equip = new Equip(PropertyD.Instance.GetPropertyTemplate<EquipTemplate>(slot.Value[0]), slot.Value[1]) };
                }
                // Hp is set after the slots, as saved.
                role.Hp = saved.Hp;
                // FleetOf picks the list by the saved tag, creating a route's list on first use.
                FleetOf(player, saved.Fleet).Add(role);
            }
            return player;
        }

        public Player NewPlayer()
        {
            Player player = new Player();
            foreach (CsvRow row in CsvReader.Read("newplayer"))
            {
                string kind = row.Str("Kind");
                if (kind == "Item" || kind == "Equip")
                {
                    // For Item and Equip rows, Num is the amount to add.
                    player.AddProperty(row.Int("Id"), row.Int("Num"));
                    continue;
                }
                // Any other Kind is a ship: Id is its class, Num its level, experience 0; FleetOf
                // then needs Main, Guard, Backup or a route id number.
                Role role = Singleton<GameRoleManager>.getInstance().GenerateRole(false, new RoleCreateInfo(row.Str("Id"), row.Int("Num"), 0));
                role.SetSlots(row.IntLists("Slots"));
                role.myPlayer = player;
                FleetOf(player, kind).Add(role);
            }
            return player;
        }

        private static RoleData SaveRole(Role role, string fleet)
        {
            return new RoleData
            {
                ClassId = role.Id,
                Level = role.Level,
                Exp = role.Exp,
                Hp = role.Hp,
                Fleet = fleet,
                Slots = role.myEquipMents.ToDictionary(e => e.Key, e => new[] { e.Value.Equip.ClassId, e.Value.EquipNum }),
            };
        }

        /// <summary>
        /// Maps a fleet tag to the player's own list, so adding to the result changes the player.
        /// </summary>
        private static List<Role> FleetOf(Player player, string fleet)
        {
            switch (fleet)
            {
                case "Main":
                    return player.myRoles;
                case "Guard":
                    return player.myGuardRoles;
                case "Backup":
                    return player.myBackupRoles;
            }
            // Any tag other than the three names is parsed as a route id; int.Parse throws on text
            // that is not a number.
            int routeId = int.Parse(fleet);
            if (!player.myRouteRoles.ContainsKey(routeId))
            {
                player.myRouteRoles[routeId] = new List<Role>();
            }
            return player.myRouteRoles[routeId];
        }

        /// <summary>
        /// The JSON root; its fields are written only because of IncludeFields.
        /// </summary>
        private class SaveData
        {
            public Player Player;
            public ClientSetting Settings;
            public Dictionary<int, int> Equips;
            public List<RoleData> Roles;
        }

        private class RoleData
        {
            public int ClassId;
            public int Level;
            public int Exp;
            public int Hp;
            // Main, Guard, Backup or the id of the route the ship sails.
            public string Fleet;
            /// <summary>
            /// Slot index to [class id, amount].
            /// </summary>
            public Dictionary<int, int[]> Slots;
        }
    }
}
