/*
 * Declares a single member: a RegionChanged event with the plain EventHandler signature.
 */
using System;

namespace Misc.Intellispec
{
	public interface IImageOverlay
	{
		event EventHandler RegionChanged;
	}
}
