/*
 * One row of the battle-history list for the PBAttackVideo in SelfInfo, which the list must set
 * before calling SetItemInfo. SetItemInfo shades alternate rows and colors the left (defender) and
 * right (attacker) names against the local alliance, the local role and
 * MiracleHistoryUI.Single.LastAttckVideo. It then writes the names with alliance tags and picks
 * the two result sprites from isWin. Clicking the row asks the list to move its play marker here.
 */
using UnityEngine;
using net_pb;

public class MiracleHistoryItem : MonoBehaviour {

	public PBAttackVideo SelfInfo;

    public UISprite liftIcon;
	public UISprite rightIcon;
	public UILabel liftText;
	public UILabel rightText;

	public UISprite titleSp;

	public void SetItemInfo(int IsShowNum)
	{
		SetTitleBg(IsShowNum);

		// With no latest video, the name colors are left untouched. blueColor marks the local
		// player, qingseColor a local alliance mate, redColor the opposing side and whiteColor
		// uninvolved names. The three branches below decide which side counts as opposing from the
		// local alliance's role in the latest video.
		if (MiracleHistoryUI.Single.LastAttckVideo != null)
		{
			// The local alliance defended in the latest video. On rows where it took part, the
			// other side is red; on rows without it, both names are red.
			if (MiracleHistoryUI.Single.LastAttckVideo.defendAllianceId == Game.AlliancesMgr.AllianceInfo.id)
			{
				if (Game.AlliancesMgr.AllianceInfo.id == SelfInfo.defendAllianceId)
				{
					if (SelfInfo.defenderId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
					{
						liftText.color = MiracleMgr.blueColor;
					}
					else
					{
						liftText.color = MiracleMgr.qingseColor;
					}

					rightText.color = MiracleMgr.redColor;
				}
				else if (Game.AlliancesMgr.AllianceInfo.id == SelfInfo.attackAllianceId)
				{
					if (SelfInfo.attackerId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
					{
						rightText.color = MiracleMgr.blueColor;
					}
					else
					{
						rightText.color = MiracleMgr.qingseColor;
					}

					liftText.color = MiracleMgr.redColor;

				}
				else
				{
					liftText.color = MiracleMgr.redColor;
					rightText.color = MiracleMgr.redColor;

				}
			}
			else
			{
				// The local alliance attacked in the latest video. Red goes only to the alliance
				// that defended there, and every other non-local name is white.
				if (MiracleHistoryUI.Single.LastAttckVideo.attackAllianceId == Game.AlliancesMgr.AllianceInfo.id)
				{
					if (Game.AlliancesMgr.AllianceInfo.id == SelfInfo.defendAllianceId)
					{
                           
						if (SelfInfo.defenderId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
						{
							liftText.color = MiracleMgr.blueColor;
						}
						else
						{
							liftText.color = MiracleMgr.qingseColor;
						}

						if (SelfInfo.attackAllianceId == MiracleHistoryUI.Single.LastAttckVideo.defendAllianceId)
						{
							rightText.color = MiracleMgr.redColor;
						}
						else
						{
							rightText.color = MiracleMgr.whiteColor;
						}

					}
					else if (Game.AlliancesMgr.AllianceInfo.id == SelfInfo.attackAllianceId)
					{
						if (SelfInfo.attackerId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
						{
							rightText.color = MiracleMgr.blueColor;
						}
						else
						{
							rightText.color = MiracleMgr.qingseColor;
						}

						if (SelfInfo.defendAllianceId == MiracleHistoryUI.Single.LastAttckVideo.defendAllianceId)
						{
							liftText.color = MiracleMgr.redColor;
						}
						else
						{
							liftText.color = MiracleMgr.whiteColor;
						}
					}
					else
					{
						if (SelfInfo.defendAllianceId == MiracleHistoryUI.Single.LastAttckVideo.defendAllianceId)
						{
							liftText.color = MiracleMgr.redColor;
						}
						else
						{
							liftText.color = MiracleMgr.whiteColor;
						}


							if (SelfInfo.attackAllianceId == MiracleHistoryUI.Single.LastAttckVideo.defendAllianceId)
							{
								rightText.color = MiracleMgr.redColor;
							}
							else
							{
								rightText.color = MiracleMgr.whiteColor;
							}

					}

				}
				else
				{
					// The local alliance is absent from the latest video. Each side is checked
					// first against that video's defending alliance for red, then for local
					// membership, and is otherwise white.
					if (SelfInfo.defendAllianceId == MiracleHistoryUI.Single.LastAttckVideo.defendAllianceId)
					{
						liftText.color = MiracleMgr.redColor;
					}
					else if (Game.AlliancesMgr.AllianceInfo.id == SelfInfo.defendAllianceId)
					{
						if (SelfInfo.defenderId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
						{
							liftText.color = MiracleMgr.blueColor;
						}
						else
						{
							liftText.color = MiracleMgr.qingseColor;
						}
					}
					else
					{
						liftText.color = MiracleMgr.whiteColor;
					}


					if (SelfInfo.attackAllianceId == MiracleHistoryUI.Single.LastAttckVideo.defendAllianceId)
					{
						rightText.color = MiracleMgr.redColor;
					}
					else if (Game.AlliancesMgr.AllianceInfo.id == SelfInfo.attackAllianceId)
					{
						if (SelfInfo.attackerId == Singleton<Game>.Instance.ClientRoleInfo.role_id)
						{
							rightText.color = MiracleMgr.blueColor;
						}
						else
						{
							rightText.color = MiracleMgr.qingseColor;
						}
					}
					else
					{
						rightText.color = MiracleMgr.whiteColor;
					}
				}
			}
		}

		// A tag prefixes the name in parentheses, so tag T1 and name P give (T1)P; a null tag
		// shows the name alone.
		if (SelfInfo.defenderTag!=null)
		{
			liftText.text = "("+SelfInfo.defenderTag+")"+ SelfInfo.defender;
		}
		else
		{
			liftText.text=SelfInfo.defender;
		}
		if (SelfInfo.attackerTag!=null)
		{
			rightText.text ="("+ SelfInfo.attackerTag +")"+SelfInfo.attacker;
		}
		else
		{
			rightText.text=SelfInfo.attacker;
		}

		SetActionIcon();

	}


	void SetActionIcon()
	{
		
		// isWin equal to 1 gives the right (attacker) side one sprite and the left side the other;
		// any other value swaps them.
		if (SelfInfo.isWin==1)
		{
			liftIcon.spriteName   = "QJZD-shibai";
			rightIcon.spriteName = "QJZD-shengli";
			
		}
		else
		{
			liftIcon.spriteName   = "QJZD-shengli";
			rightIcon.spriteName = "QJZD-shibai";
		}
		
	}


	void SetTitleBg(int _isShowNum)
	{
		if (titleSp!=null)
		{
			// Even positions show titleSp and odd positions hide it, so j values 0, 1 and 2 give
			// shown, hidden, shown.
			if (_isShowNum % 2 == 0)
			{
				if (!titleSp.gameObject.activeSelf)
				{
					titleSp.gameObject.SetActive(true);
				}
			}
			else
			{
				if (titleSp.gameObject.activeSelf)
				{
					titleSp.gameObject.SetActive(false);
				}
			}
		}
	}


	public void OnClicks()
	{
		// Moves the list's play marker onto this row and makes this video the one ClickPlayBt
		// requests.
		MiracleHistoryUI.Single.SetPlayPos(SelfInfo);

	}
}
