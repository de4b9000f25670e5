/*
 * A start-tag event carrying the tag name and an attribute table of lowercased names mapped to
 * string values.
 */
using System.Collections;

namespace Com.BeltaLix.Html
{
	public class StartEvent : ParseEvent
	{
		private Hashtable attr;
		
		public StartEvent(string text, Hashtable attr) : base(ParseType.Start, text)
		{
			this.attr = attr;
		}
		
		public virtual Hashtable Attributes
		{
			get
			{
				return attr;
			}
		}
	}
}
