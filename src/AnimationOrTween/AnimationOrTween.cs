namespace AnimationOrTween
{
public enum Direction
{
Reverse = -1,
Toggle = 0,
Forward = 1,
}

public enum EnableCondition
{
DoNothing = 0,
EnableThenPlay = 1,
}

/// <summary>
/// What to do if the object becomes disabled while the tween is still animating.
/// </summary>
public enum DisableCondition
{
/// <summary>
/// Uses the same -1 and 1 signs as Direction's Reverse and Forward.
/// </summary>
DisableAfterReverse = -1,
DoNotDisable = 0,
DisableAfterForward = 1,
}}
