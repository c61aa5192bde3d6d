// Stand-in for the UnbiasedTime plug-in, which guards against a changed device clock: here it
// answers the device clock itself.
using System;

public class UnbiasedTime
{
	public static readonly UnbiasedTime Instance = new UnbiasedTime();

	public DateTime Now() { return DateTime.Now; }
}
