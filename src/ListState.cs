/// <summary>
/// Where CVList.Move slides a carrier card of the base screen: Original is the centre and
/// OriginalOne the waiting place off the right edge; Left and NessLeft bring the card to the
/// centre from the left and from the right; Right and NessRight send it off to the right and to
/// the left.
/// </summary>
public enum ListState
{
	Original,
	OriginalOne,
	Left,
	Right,
	NessLeft,
	NessRight,
}
