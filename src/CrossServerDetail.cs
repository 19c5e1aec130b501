/*
 * Shows a paged cross-server ranking for one war zone, plus up to three fixed rows around the
 * viewer's own rank. InitCrossWorldRankDetailUI resets to page 1 and sends the first request. It
 * also fills the fixed rows from a ranking the caller already holds. Replies arrive through the
 * event subscribed in OnEnable, and GetRank draws them into pooled row items under the table. Page
 * turns change the page field before sending a request, and GetRank reads that field to number
 * rows, so the field must hold the requested page when its reply arrives.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using net_pb;

public class CrossServerDetail : ComponentBase {
    public UILabel Title;
    public UIScrollView SV;
    public SpringPanel Sp;

    public UITable table;
    /// <summary>
    /// Fixed rows: index 0 is the viewer, 1 and 2 the entries one and two ranks above. The array
    /// needs three elements whenever a ranking is passed to InitCrossWorldRankDetailUI.
    /// </summary>
    public WorldBossHistroyItem[] MyRanks;
    private GameObject ItemPrefab;
    private WorldBossHistroyItem TitleUI;
    /// <summary>
    /// Pool of row items reused across pages. It only grows, and rows beyond the current page are
    /// hidden rather than destroyed.
    /// </summary>
    List<WorldBossHistroyItem> ItemList = new List<WorldBossHistroyItem>();

    private int WarZone;
    private int page = 1;
    /// <summary>
    /// Rows of page 1, the length of every page but the last.
    /// </summary>
    private int pageSize;
    /// <summary>
    /// Viewer's rank from the ranking passed at init, or 0 when none was passed. GetRank highlights
    /// the row whose computed rank equals it, and computed ranks start at 1, so 0 highlights
    /// nothing.
    /// </summary>
    private int selfrank;

    List<PBRanker> RankList = new List<PBRanker>();
     
    void Awake() {
        ItemPrefab = GameAssetCache.LoadPrefab("Prefabs/WorldBoss/WorldBossHistroyItem", false, true, true) as GameObject;
    }
	
	/// <summary>
	/// Rows from an earlier showing are hidden first. The event is unsubscribed in OnDisable, so
	/// replies are only drawn while the window is shown.
	/// </summary>
	void OnEnable () {
        SetAllFalse();
        Title.text = ExlDataMgr.GetText(2000321);
        Game.Instance.OnS2CCrossServerRankEve += GetRank;
	}

    void OnDisable() {
        Game.Instance.OnS2CCrossServerRankEve -= GetRank;
    }

    void SetAllFalse() {
        for(int i = 0; i < ItemList.Count; i++) {
            ItemList[i].gameObject.SetActive(false);
        }
    }

    public void InitCrossWorldRankDetailUI(int WarZone,S2CCommonRanking ranks) {
        this.WarZone = WarZone;
        if(RankList.Count != 0) {
            RankList.Clear();
        }
        page = 1;
        // The request goes out before the fixed rows are filled, and its reply is drawn later by
        // GetRank.
        GameSendMsg.C2SUniverseRank(WarZone,page);

        // Every fixed row is hidden first, so a neighbor that cannot be found stays hidden.
        for(int i = 0; i < MyRanks.Length; i++) {
            MyRanks[i].gameObject.SetActive(false);
        }
        selfrank = ranks != null ? ranks.selfRank : 0;
        if(ranks != null) {
            SetMyRank(MyRanks[0], selfrank, ranks.selfData);
            // At rank 6 or better, neighbors are found by position from the start of
            // ranks.ranking. For example, selfrank 5 takes index 3 as rank 4 and index 2 as rank
            // 3. Selfrank 1 matches no index, so only the viewer's row shows.
            if(selfrank <= 6) {
                for(int i = 0;i <ranks.ranking.Count; i++) {
                    if(i +  1 == selfrank - 1) {
                        SetMyRank(MyRanks[1], selfrank - 1, ranks.ranking[i]);
                    }
                    if(i + 1 == selfrank - 2) {
                        SetMyRank(MyRanks[2], selfrank - 2, ranks.ranking[i]);
                    }
                }
            }else {
                // Past rank 6, the second-to-last and third-to-last entries are labelled one and
                // two ranks above. For example, 5 entries with selfrank 40 make index 3 rank 39
                // and index 2 rank 38.
                for(int i = ranks.ranking.Count - 1;i >= 0; i--) {
                    if(i == ranks.ranking.Count- 2) {
                        SetMyRank(MyRanks[1], selfrank - 1, ranks.ranking[i]);
                    }

                    if(i == ranks.ranking.Count - 3) {
                        SetMyRank(MyRanks[2], selfrank - 2,ranks.ranking[i]);
                    }
                }
            }


        }

    }

    /// <summary>
    /// A null entry returns before activating, so the row stays hidden. The display name is the tag
    /// in parentheses when non-empty, then the role name, then the WorldLandName suffix, e.g. tag
    /// "AB" gives "(AB)" in front of the name.
    /// </summary>
    void SetMyRank(WorldBossHistroyItem item,int rank, PBRanker rankinfo) {
        if(rankinfo == null) {
            return;
        }
        item.gameObject.SetActive(true);
        string AlianceTag = rankinfo.aliance_tag;
        if(AlianceTag.Length > 0) {
            AlianceTag = "(" + AlianceTag + ")";
        }
        string Who = AlianceTag + rankinfo.role_name + WorldLandName.GetFromServer(rankinfo.role_id);
        string value = rankinfo.value.ToString();

        item.InitCrossWorldItem(rank.ToString(),Who,value);
        item.SetRankSpr(rank);
    }

    /// <summary>
    /// Re-requests the page already held without moving it.
    /// </summary>
    public void GetCurrentPage() {
        GameSendMsg.C2SUniverseRank(WarZone, page);
    }

    /// <summary>
    /// A positive PlaceXY value turns back a page; zero or negative turns forward.
    /// </summary>
    public void getPages() {
        
        if(Sp.PlaceXY() > 0) {
            GetFrontPage();
        }else {
            GetNextPage();
        }
    }

    /// <summary>
    /// The page grows without a limit check, and a request is sent on each call.
    /// </summary>
    public void GetNextPage() {
        page++;
        GameSendMsg.C2SUniverseRank(WarZone, page);
    }

    /// <summary>
    /// On page 1 the page stays at 1 and no request is sent. A later next-page request then asks
    /// for page 2.
    /// </summary>
    public void GetFrontPage() {
        if(page <= 1) {
            return;
        }
        page--;
        GameSendMsg.C2SUniverseRank(WarZone, page);
    }

    /// <summary>
    /// Each reply replaces RankList with that page's entries and redraws every pooled row from it.
    /// </summary>
    void GetRank(S2CCommonRanking info) {
        if(RankList.Count != 0) {
            RankList.Clear();
        }
        RankList.AddRange(info.ranking);
        // Only a page-1 reply sets the stride. For example, if page 1 held 20 rows, index 4 of
        // page 3 is numbered (3 - 1) * 20 + 4 + 1 = 45.
        if(page == 1) {
            pageSize = RankList.Count;
        }
        SetAllFalse();


        // The header is created once, on the first reply, and is kept out of ItemList, so
        // SetAllFalse never hides it.
        if(TitleUI == null) {
            GameObject go = NGUITools.AddChild(table.gameObject, ItemPrefab);
            TitleUI = go.GetComponent<WorldBossHistroyItem>();
            TitleUI.InitCrossWorldHistroyItem(ExlDataMgr.GetText(2000038), ExlDataMgr.GetText(2000373), ExlDataMgr.GetText(2723), -1,false,false);
            TitleUI.Back.SetActive(true);
        }

        for(int i = 0; i < RankList.Count; i++) {
            string AlianceTag = RankList[i].aliance_tag;
            if(AlianceTag.Length > 0) {
                AlianceTag = "(" + AlianceTag + ")";
            }
            string Who = AlianceTag + RankList[i].role_name + WorldLandName.GetFromServer(RankList[i].role_id);
            string value = RankList[i].value.ToString();
            // The rank counts the rows of the pages before this one, and is what gets compared
            // with selfrank.
            int rank = (page - 1) * pageSize + i + 1;

            // Rows past this page's length were hidden above, so a shorter page shows only its
            // own rows.
            if(i < ItemList.Count) {
                if(ItemList[i].gameObject.activeSelf == false) {
                    ItemList[i].gameObject.SetActive(true);
                }
                // The viewer's row is drawn with both flags set. rank - 1 is passed as the row
                // index, e.g. rank 45 passes 44.
                if(rank == selfrank) {
                    ItemList[i].InitCrossWorldHistroyItem(rank.ToString(), Who, value,rank - 1,true,true);
                }else {
                    ItemList[i].InitCrossWorldHistroyItem(rank.ToString(),Who, value,rank - 1,false,false);
                }
            }else {
                // A page longer than any seen so far grows the pool with new children of the
                // table.
                GameObject go = NGUITools.AddChild(table.gameObject, ItemPrefab);
                WorldBossHistroyItem CrossWorldItem = go.GetComponent<WorldBossHistroyItem>();
                if(rank == selfrank) {
                    CrossWorldItem.InitCrossWorldHistroyItem(rank.ToString(), Who, value,rank - 1,true,true);
                }else {
                    CrossWorldItem.InitCrossWorldHistroyItem(rank.ToString(),Who, value,rank - 1,false,false);
                }

                ItemList.Add(CrossWorldItem);
            }
        }
        table.RepositionLate();
    }

    /// <summary>
    /// Fills the same header and pool with world boss history: the boss name from its id, the
    /// killer and the end time. The header gets history captions only if no header exists yet.
    /// Pooled rows past the boss count are left as they were.
    /// </summary>
    void ShowAllHistroy(PBAllWorldBoss info) {
        if(TitleUI == null) {
            GameObject go = NGUITools.AddChild(table.gameObject, ItemPrefab);
            TitleUI = go.GetComponent<WorldBossHistroyItem>();
            TitleUI.InitWorldBossHistroyItem(ExlDataMgr.GetText(2000368), ExlDataMgr.GetText(2000369), ExlDataMgr.GetText(2000370), -1);
        }
        int count = info.worldBosses.Count;
        for(int i = 0; i < count; i++) {
            int gdId = info.worldBosses[i].gdId;
            string name = ExlField_WorldBoss.GetWorldBossName(gdId);
            string killer = info.worldBosses[i].killerName;
            // An empty killer name is replaced by a fallback text.
            if(killer == string.Empty) {
                killer = ExlDataMgr.GetText(2000359);
            }
            string time = DateTimeExtend.ToTimeFormatString(info.worldBosses[i].endTime,3);

            if(i < ItemList.Count) {
                if(ItemList[i].gameObject.activeSelf == false) {
                    ItemList[i].gameObject.SetActive(true);
                }
                ItemList[i].InitWorldBossHistroyItem(name,killer,time,i);
            }else {
                GameObject go = NGUITools.AddChild(table.gameObject, ItemPrefab);
                WorldBossHistroyItem worldBossItem = go.GetComponent<WorldBossHistroyItem>();
                worldBossItem.InitWorldBossHistroyItem(name,killer,time,i);
                ItemList.Add(worldBossItem);
            }
        }

        table.RepositionLate();
    }

    public void CloseWindows() {
        WorldUIMain.Instance.CloseWindowsBase(null);
    }
}
