/// <summary>
/// The buttons of the wonder panel (WorldMiralceUI). The first slot's fight info button is the
/// history button: both names are the same button.
/// </summary>
public enum MiracleBtnType
{
	Btn_History = 0,
	Btn_FightInfo = 0,
	Btn_Defense = 1,
	Btn_Attack = 2,
	Btn_Reward = 3,
	Btn_Honhor = 4,
	Btn_Explanation = 5,
	Btn_Warehouse = 6,
}
