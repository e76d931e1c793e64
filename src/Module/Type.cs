/*
 * Delegate types for plain work and for work yielding Asyncable steps.
 */
using System.Collections.Generic;

namespace Module
{
	public delegate void Work();
	public delegate IEnumerable<Asyncable> WorkAsync();
}
