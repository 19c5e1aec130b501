/// <summary>
/// The moments at which the freshman guide checks whether a guide starts (FreshmanGuideMgr.judge):
/// the TouchType of the Guide table's rows. FINISH_QUEST is TouchType.finishQuest; 11 is the type
/// of the guides that start without leaving the screen they are on (UIGuideMgr).
/// </summary>
public enum GuideTouchTypeEnum
{
	ENTER_HALL = 1,         //进入主场景
	AFTER_GRADE = 2,        //建筑物升级后
	FINISH_QUEST = 3,       //任务完成
	ACCEPT_QUEST = 4,       //接受任务
	IS_UPGRADING = 5,       //建筑升级中
	FINISH_TRAIN = 6,       //训练完成
	VIP_Level = 7,          //VIP等级
	Fix = 8,                //修理
	GoToCVP = 9,            //前往航母
}
