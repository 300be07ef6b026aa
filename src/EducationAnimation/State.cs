namespace EducationAnimation
{
	/// <summary>
	/// One state of a StateMachine, known by its type ("npcIdle", "npcGuide", ...).
	/// </summary>
	public class State
	{
		public State(string type)
		{
			this.type = type;
		}

		public string type { get; private set; }
	}
}
