using System.Collections.Generic;
using UnityEngine;

namespace EducationAnimation
{
	/// <summary>
	/// Holds the states of an animated figure and the one it is in.
	/// </summary>
	public class StateMachine
	{
		readonly Dictionary<string, State> _states = new Dictionary<string, State>();

		public State currentState { get; private set; }

		public void AddState(State state)
		{
			_states[state.type] = state;
		}

		/// <summary>
		/// Moves to the state of that type; an unknown type leaves the current state as it is.
		/// </summary>
		public void Enter(string type)
		{
			State state;
			if (!_states.TryGetValue(type, out state))
			{
				Debug.LogError("StateMachine: no state " + type);
				return;
			}
			currentState = state;
		}
	}
}
