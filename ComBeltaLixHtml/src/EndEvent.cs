/*
 * Holds a tag name from an explicit or an implied closing tag.
 */
namespace Com.BeltaLix.Html
{
	public class EndEvent : ParseEvent
	{
		public EndEvent(string text) : base(ParseType.End, text )
		{
		}
	}
}
