/// <summary>
/// What sets off a guide step (TouchType column of the Guide table); a finishQuest step names the
/// quest in TouchParam_1.
/// </summary>
public enum TouchType
{
    finishQuest = 3,
}
