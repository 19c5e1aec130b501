using UnityEngine;

/// <summary>
/// The battle display of one formation slot of the queue column (QueueTimeCPanel.battlePanel):
/// the screen object its march rows sit in.
/// </summary>
public class BattlePanelUI : MonoBehaviour
{
}
