/// <summary>
/// Animation states of a world boss; the State column of the BossAction table holds these values.
/// </summary>
public enum AnimationEnum
{
	Idle = 0,
	Crit = 2,
	Transmit = 3,
}
