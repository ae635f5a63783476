/*
 * Yields the integers 0 through 9 by giving each caller a fresh CountingEnumerator.
 */
using System.Collections;
using System.Collections.Generic;

class CountingEnumerable : IEnumerable<int>
{
	public IEnumerator<int> GetEnumerator()
	{
		return new CountingEnumerator();
	}

	/// <summary>
	/// The non-generic interface reuses the generic enumerator, so both enumeration paths count the
	/// same way.
	/// </summary>
	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
