// Stand-in for the game's server: the actions that take and give, computed from the request, the player's
// tables and the game's configs (src/Resources, as the game's build puts them beside this program). Each
// answer's changeObject holds only the tables' parts that changed.
using System.Text.Json.Nodes;

namespace GameServer
{
    internal static class Actions
    {
        static readonly string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly OrderConfigRoot Orders = OrderConfigRoot.Parser.ParseFrom(File.ReadAllBytes(Path.Combine(Folder, "order.bytes")));
        static readonly RewardConfigRoot Rewards = RewardConfigRoot.Parser.ParseFrom(File.ReadAllBytes(Path.Combine(Folder, "reward.bytes")));
        static readonly CostConfigRoot Costs = CostConfigRoot.Parser.ParseFrom(File.ReadAllBytes(Path.Combine(Folder, "cost.bytes")));
        static readonly Dictionary<string, string> ResourceIds = Json("resource.json")["config"].AsObject().ToDictionary(x => (string)x.Value["key"], x => x.Key);
        static readonly JsonNode GiftPacks = Json("giftPack.json")["config"], Products = Json("shop.json")["product"], Alliance = Json("alliance.json");

        static JsonNode Json(string file)
        {
            return JsonNode.Parse(File.ReadAllText(Path.Combine(Folder, file)));
        }

        static JsonObject Answer(ServerErrorCode code, JsonObject changes)
        {
            return Store.Result((int)code, code == ServerErrorCode.NO_ERROR ? "" : code.ToString(), changes == null ? null : new JsonObject { ["changeObject"] = changes });
        }

        /// <summary>
        /// The table's part (its "main" by default) in tables, made when missing.
        /// </summary>
        static JsonObject Main(JsonObject tables, string table, string part = "main")
        {
            if (tables[table] is not JsonObject t)
            {
                tables[table] = t = new JsonObject();
            }
            if (t[part] is not JsonObject main)
            {
                t[part] = main = new JsonObject();
            }
            return main;
        }

        /// <summary>
        /// Where the player's count of a key is kept: a resource of resource.json by its id, else an object by its key.
        /// </summary>
        static (string table, string id) Place(string key)
        {
            return ResourceIds.TryGetValue(key, out string id) ? ("resource", id) : ("object", key);
        }

        static long Count(Player player, string key)
        {
            var (table, id) = Place(key);
            return Store.ReadId(player.Tables[table]?["main"]?[id]);
        }

        static void Add(Player player, JsonObject changes, string key, long delta)
        {
            var (table, id) = Place(key);
            long count = Count(player, key) + delta;
            Main(player.Tables, table)[id] = count;
            Main(changes, table)[id] = count;
        }

        /// <summary>
        /// Takes every cost when the player has them all; else takes nothing and answers false.
        /// </summary>
        static bool Spend(Player player, JsonObject changes, IEnumerable<ObjectKeyCount> costs)
        {
            if (costs.Any(c => Count(player, c.Key) < c.Count))
            {
                return false;
            }
            foreach (var cost in costs.Where(c => c.Count > 0))
            {
                Add(player, changes, cost.Key, -cost.Count);
            }
            return true;
        }

        static IEnumerable<ObjectKeyCount> CostOf(JsonNode costId)
        {
            return Costs.Config.GetValueOrDefault((int)Store.ReadId(costId))?.Costs ?? Enumerable.Empty<ObjectKeyCount>();
        }

        static void Give(Player player, JsonObject changes, int rewardId)
        {
            foreach (var reward in Rewards.Config.GetValueOrDefault(rewardId)?.Rewards ?? Enumerable.Empty<ObjectKeyCount>())
            {
                Add(player, changes, reward.Key, reward.Count);
            }
        }

        /// <summary>
        /// Order/complete: takes the order's request times the batch (0: as many as the player covers, at least
        /// one), gives its ore's rewards (gold and experience scaled by the level's modulus, 1 for a level that the
        /// config lacks) and adds its points to the order chest.
        /// </summary>
        public static JsonObject CompleteOrder(Player player, JsonObject p)
        {
            OrderConfig order = Orders.Config.GetValueOrDefault((int)Store.ReadId(p["oreId"]));
            if (order == null)
            {
                return Answer(ServerErrorCode.ILLEGAL_TRADE_ID, null);
            }
            long count = Store.ReadId(p["completeCount"]);
            if (count == OrderDataHandler.AllSelectCount)
            {
                count = Math.Max(1, order.Request.Where(r => r.Count > 0).Select(r => Count(player, r.Key) / r.Count).DefaultIfEmpty(1).Min());
            }
            var changes = new JsonObject();
            if (!Spend(player, changes, order.Request.Select(r => new ObjectKeyCount { Key = r.Key, Count = r.Count * count }).ToList()))
            {
                return Answer(ServerErrorCode.OBJECT_NOT_ENOUGH, null);
            }
            UnitTradeRewardIdConfig unit = Orders.UnitTradeRewardId[order.OreId];
            UserLevelModulusConfig modulus = Orders.UserLevelModulus.GetValueOrDefault(player.Level) ?? new UserLevelModulusConfig { ResourceExp = 1, ResourceGold = 1, RewardPoint = 1 };
            foreach (var reward in Rewards.Config[unit.RewardId].Rewards)
            {
                double scale = reward.Key == "resourceExp" ? modulus.ResourceExp : reward.Key == "resourceGold" ? modulus.ResourceGold : 0;
                Add(player, changes, reward.Key, scale == 0 ? reward.Count : reward.Count * Mathl.CeilToLong(count * scale));
            }
            var box = Main(player.Tables, "order", "rewardBox");
            long point = Store.ReadId(box["point"]) + unit.RewardPoints * Mathl.CeilToLong(count * modulus.RewardPoint);
            box["point"] = point;
            Main(changes, "order", "rewardBox")["point"] = point;
            return Answer(ServerErrorCode.NO_ERROR, changes);
        }

        /// <summary>
        /// Order/openRewardBox: a chest whose points reach its cost gives its reward and keeps the points left over.
        /// </summary>
        public static JsonObject OpenRewardBox(Player player)
        {
            var box = player.Tables["order"]?["rewardBox"] as JsonObject;
            long point = Store.ReadId(box?["point"]), cost = Store.ReadId(box?["costPoints"]);
            if (cost <= 0 || point < cost)
            {
                return Answer(ServerErrorCode.OBJECT_NOT_ENOUGH, null);
            }
            var changes = new JsonObject();
            Give(player, changes, (int)Store.ReadId(box["rewardId"]));
            box["point"] = point - cost;
            Main(changes, "order", "rewardBox")["point"] = point - cost;
            return Answer(ServerErrorCode.NO_ERROR, changes);
        }

        /// <summary>
        /// Trade/complete: takes what the player's trade asks and gives what it gives; the player's next trade (from the
        /// seed's "nextTrades"), if any, takes the done trade's place.
        /// </summary>
        public static JsonObject CompleteTrade(Player player, JsonObject p)
        {
            string id = Store.ReadId(p["tradeId"]).ToString();
            var trade = player.Tables["trade"]?["main"]?[id] as JsonObject;
            if (trade == null || trade["canComplete"] != null && Store.ReadId(trade["canComplete"]) == 0)
            {
                return Answer(ServerErrorCode.ILLEGAL_TRADE_ID, null);
            }
            var changes = new JsonObject();
            var request = new ObjectKeyCount { Key = Store.Str(trade["requestKey"]), Count = Store.ReadId(trade["requestCount"]) };
            if (!Spend(player, changes, new[] { request }))
            {
                return Answer(ServerErrorCode.OBJECT_NOT_ENOUGH, null);
            }
            Add(player, changes, Store.Str(trade["rewardKey"]), Store.ReadId(trade["rewardCount"]));
            if (player.NextTrades.Count > 0)
            {
                var next = player.NextTrades[0].AsObject();
                player.NextTrades.RemoveAt(0);
                next["id"] = long.Parse(id);
                Main(player.Tables, "trade")[id] = next;
                Main(changes, "trade")[id] = next.DeepClone();
            }
            return Answer(ServerErrorCode.NO_ERROR, changes);
        }

        /// <summary>
        /// GiftPack/canBuy and GiftPack/buy: a pack below its buy limit; a buy takes its product's cost, gives the
        /// product's reward and counts the buy.
        /// </summary>
        public static JsonObject BuyPack(Player player, JsonObject p, bool buy)
        {
            string id = Store.ReadId(p["giftPackId"]).ToString();
            JsonNode pack = GiftPacks[id];
            var record = player.Tables["giftPack"]?["main"]?[id] as JsonObject;
            long buyCount = Store.ReadId(record?["buyCount"]);
            if (buyCount >= Store.ReadId(pack?["buyLimit"]))
            {
                return Answer(ServerErrorCode.GIFT_PACK_BUY_LIMIT, null);
            }
            var changes = new JsonObject();
            if (!buy)
            {
                return Answer(ServerErrorCode.NO_ERROR, changes);
            }
            JsonNode product = Products[Store.ReadId(pack["productId"]).ToString()];
            if (!Spend(player, changes, CostOf(product["costId"])))
            {
                return Answer(ServerErrorCode.OBJECT_NOT_ENOUGH, null);
            }
            Give(player, changes, (int)Store.ReadId(product["levelRewardId"]));
            if (record == null)
            {
                Main(player.Tables, "giftPack")[id] = record = new JsonObject { ["id"] = long.Parse(id) };
            }
            record["buyCount"] = buyCount + 1;
            Main(changes, "giftPack")[id] = new JsonObject { ["buyCount"] = buyCount + 1 };
            return Answer(ServerErrorCode.NO_ERROR, changes);
        }

        /// <summary>
        /// Takes the cost of creating an alliance (alliance.json's createCostId); false, taking nothing, when the player lacks it.
        /// </summary>
        public static bool SpendAllianceCost(Player player, JsonObject changes)
        {
            return Spend(player, changes, CostOf(Alliance["createCostId"]));
        }
    }
}
