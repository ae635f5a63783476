/*
 * Lists the three states the application can be in: paused, running, or in the background.
 */
using UnityEngine;

namespace PK2
{
	public enum ApplicationState
	{
		Pause,
		Running,
		InBackground
	}
}
