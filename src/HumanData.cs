/*
 * Integer ids for foreman and NPC humans, and a StateMachine carrying an untyped userInfo.
 */
using EducationAnimation;

public class HumanId
{
	public const int Foreman = 1;
	public const int NPC = 2;
}

public class HumanData : StateMachine
{
    public object userInfo { get; set; }
}
