/*
 * Orders PortDescription objects by chassis, then card, then port, with null first; card and port
 * are compared by subtraction, so card 2 port 5 against card 2 port 3 gives 2.
 */
using System;
using System.Collections;

namespace valdelin.ct
{
	public class PortDescriptionComparer : IComparer
	{
		int IComparer.Compare(object a, object b)
		{
			PortDescription f = (PortDescription)a;
			PortDescription s = (PortDescription)b;

			if(f == null && s == null)
			{
				return 0;
			}
			else if(f == null)
			{
				return -1;
			}
			else if(s == null)
			{
				return 1;
			}

			int chassisCmp = f.chassis.CompareTo(s.chassis);

			if(chassisCmp == 0)
			{
				if(f.card == s.card)
				{
					return f.port - s.port;
				}
				else
				{
					return f.card - s.card;
				}
			}
			else
			{
				return chassisCmp;
			}
		}
	} // end of class PortDescriptionComparer
}
