/*
 * Counts 0 through 9: current starts at -1, each MoveNext adds one, and false comes back once it
 * reaches 10.
 */
using System.Collections;
using System.Collections.Generic;

class CountingEnumerator : IEnumerator<int>
{
	int current = -1;

	public bool MoveNext()
	{
		current++;
		return current < 10;
	}
	
	/// <summary>
	/// Restores the start state, so the next MoveNext yields 0 again.
	/// </summary>
	public void Reset()
	{
	   current = -1;
	}
	
	public int Current
	{
		get
		{
			return current;
		}
	}

	object IEnumerator.Current
	{
		get
		{
			return Current;
		}
	}

	public void Dispose()
	{
		
	}
}
